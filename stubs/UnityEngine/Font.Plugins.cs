// Stand-in for the Unity engine's Font: only held (UILabel.trueTypeFont, NGUIText.dynamicFont); nothing is read from it.
namespace UnityEngine
{
    public partial class Font : Object
    {
    }
}
