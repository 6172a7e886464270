
namespace MelneLor
{
    /// <summary>
    /// A drawn part that the left hero panel shows or hides with its owner hero's selection.
    /// </summary>
    public interface ISelectableHeroObj
    {
    }
}
