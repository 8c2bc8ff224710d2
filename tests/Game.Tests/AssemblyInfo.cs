using Xunit;

// The engine stand-in keeps one player loop, PlayerPrefs and client in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
