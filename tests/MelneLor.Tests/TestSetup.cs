using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xunit;

// The game's state is static (CLog, the engine's frame loop, the singletons), so the tests run one at a time, and
// CLog takes over the engine's logger once for the whole run, as the start does: a second AutoInit would recurse.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    /// <summary>The installed package, as the player's settings give it.</summary>
    internal static readonly Dictionary<string, string> Package = new Dictionary<string, string> {
        { "Name", "com.example.game" }, { "Version", "2.1" }, { "Label", "Game" }, { "Signature", "abc" } };

    [ModuleInitializer]
    internal static void Init()
    {
        CLog.AutoInit();
        // The activity the player makes from its settings, before the game reads it (SDKPackage keeps what it read).
        AndroidHost.UnityPlayer.currentActivity = new AndroidHost.Context(Package);
    }
}
