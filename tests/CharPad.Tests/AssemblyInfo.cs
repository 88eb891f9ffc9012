using Xunit;

// The forms and the project model are not made for use from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
