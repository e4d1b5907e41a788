using System.Data.SQLite;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (the compiled-code cache database names it; no part holds it): opens the SQLite databases of the
    /// model's caches.
    /// </summary>
    public static class SqliteExtensions
    {
        /// <summary>Gets the connection settings of the database file at a path.</summary>
        /// <param name="databaseFilePath">The file's path.</param>
        /// <returns>The settings.</returns>
        public static SQLiteConnectionStringBuilder GetSqliteConnectionStringBuilder(string databaseFilePath)
        {
            return new SQLiteConnectionStringBuilder { DataSource = databaseFilePath };
        }

        /// <summary>Creates a connection (not yet open) to a database.</summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="parseViaFramework">Whether the connection string is parsed by the framework's parser (which
        /// keeps the backslashes of a file path as they are).</param>
        /// <returns>The connection.</returns>
        public static SQLiteConnection CreateSqliteConnection(string connectionString, bool parseViaFramework)
        {
            return new SQLiteConnection(connectionString, parseViaFramework);
        }
    }
}
