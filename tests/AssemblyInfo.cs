// Windows Forms and the mod's stand-in statics are shared by the process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
