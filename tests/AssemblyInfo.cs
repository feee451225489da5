// The forms under test share one Mono WinForms thread and the parts keep static state: run test classes one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
