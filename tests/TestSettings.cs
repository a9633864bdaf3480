using Xunit;

// The forms' tests depend on window focus under one X display: run the test classes one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
