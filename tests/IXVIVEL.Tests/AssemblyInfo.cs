using Xunit;

// The static-state fixture changes the working folder, which other tests' relative paths rest on.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
