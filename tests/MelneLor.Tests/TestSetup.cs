using Xunit;

// The game's state is static (CLog, the engine's frame loop, the singletons that Boot makes), so the tests run one
// at a time, in the one world that Game.Boot starts.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
