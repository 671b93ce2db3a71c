// Windows Forms and libgdiplus under Mono crash now and then when several test classes draw at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
