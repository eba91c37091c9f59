using Xunit;

// The programs' windows share Mono's one WinForms thread and font set: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
