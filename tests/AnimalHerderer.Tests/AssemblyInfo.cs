// The in-process runs share the game's static state and the console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
