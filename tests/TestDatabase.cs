using Xunit;

// The tests share one database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The test database that scripts/setup.sh creates, never the program's own.
    /// </summary>
    static class TestDatabase
    {
        public const string ConnectionString =
            "Driver={MariaDB Unicode};Server=localhost;Database=calciowinner_test;User=calcio;Password=calcio;";
    }
}
