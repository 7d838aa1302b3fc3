using Xunit;

// The program's state (AppGlobals, licence files, user settings, windows) is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
