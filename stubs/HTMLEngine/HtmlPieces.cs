// Stand-in for the pieces of the HTMLEngine rich-text library that the tree names but does not hold: the element and
// chunk types its delegates take, and the size, rectangle, colour and text-effect types of HtmlFont's signatures (their
// names stay as the tree gives them). Nothing in the tree reads a member of them. Compiled into the game
// (003_MelneLor/MelneLor.csproj includes stubs/HTMLEngine) because the pooled-object base T29B9 has internal abstract
// members that PooledStringBuilder overrides, which only works inside one assembly.
namespace HTMLEngine
{
    public class HtmlElement
    {
    }

    public class T878A
    {
    }

    public class T8767
    {
    }

    public class T146E0E8
    {
    }

    /// The base of pooled objects: OnAcquire runs when one is taken from the pool, OnRelease when it goes back.
    internal abstract class T29B9
    {
        internal abstract void OnAcquire();
        internal abstract void OnRelease();
    }
}

namespace HTMLEngine.Core
{
    public class HtmlChunk
    {
    }

    public enum T5529
    {
    }
}
