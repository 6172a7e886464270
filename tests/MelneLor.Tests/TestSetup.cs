using System.Runtime.CompilerServices;
using Xunit;

// The game's state is static (CLog, the engine's frame loop, the singletons), so the tests run one at a time, and
// CLog takes over the engine's logger once for the whole run, as the start does: a second AutoInit would recurse.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    [ModuleInitializer]
    internal static void Init()
    {
        CLog.AutoInit();
    }
}
