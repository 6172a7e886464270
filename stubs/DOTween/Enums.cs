// Stand-in for DOTween's Ease and RotateMode enums: the eases the game names, and the rotate mode the game casts
// from Lua numbers (every rotation here takes the shortest way).
namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, OutQuart, OutExpo }

    public enum RotateMode { Fast }

    public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct QuaternionOptions { }
}
