using Xunit;

// The tests show Windows Forms dialogs and share the process's registry, servers file and
// engine stand-in, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
