using Xunit;

// Mono's Windows Forms is not safe for controls created on several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
