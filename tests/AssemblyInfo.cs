// The engine scene, Global and the InterClientEvent slots are static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
