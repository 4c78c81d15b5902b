using Xunit;

// Split tests, toggles and seasonal switches are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
