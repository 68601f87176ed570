using Xunit;

// The engine stand-in is one player with static state, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
