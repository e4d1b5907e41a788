// ReSharper disable once CheckNamespace
namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Class to store postgres utility constants.
    /// </summary>
    public static class PostgresConstants
    {
        /// <summary>
        /// Gets the name of the Postgres Service
        /// </summary>
        public const string PostgresServiceName = "PostgreSQLDatabase";
    }
}
