using Xunit;

// The program's classes keep their state in statics (settings, flags, ports): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
