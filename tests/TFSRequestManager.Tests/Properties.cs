// Forms, the clipboard and the settings are shared by the whole process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
