using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Class used for save and load from the dependency type table.
    /// </summary>
    internal sealed class DependencyTypeTableAccess
    {        
        /// <summary>
        /// Construct dependency type table access given the database connection
        /// </summary>
        /// <param name="connection">database connection</param>
        public DependencyTypeTableAccess(CompiledCodeCacheDatabaseConnection connection)
        {
            m_connection = connection;
        }

        /// <summary>
        /// Load the dependency type string for a given identifier.
        /// </summary>
        /// <param name="dependencyTypeId">id to load dependency type for.</param>
        /// <returns>dependency type</returns>
        public string LoadDependencyType(long dependencyTypeId)
        {
            // Results are cached per id for the life of this object, so a row changed or deleted
            // in the database after the first load is still returned from memory.
            return m_loadedTypes.GetOrAdd(dependencyTypeId, LoadDependencyTypeFromConnection);
        }

        /// <summary>
        /// Load all the dependency types in a single query and store them internally.
        /// </summary>
        public void PreLoadAllDependencyTypes()
        {
            // Fills the id-to-string cache in one query, so later LoadDependencyType calls for
            // existing rows never touch the connection. Entries already cached are overwritten
            // with the database value.
            foreach (var row in m_connection.SelectAllColumnsAndRows(DependencyType))
            {
                m_loadedTypes[(long)row[0]] = CompiledCodeCacheDatabaseConnection.ConvertToString(row[1]);
            }
        }

        /// <summary>
        /// Load the type using the connection instead of the internal cache.
        /// </summary>
        /// <param name="dependencyTypeId">Dependency type.</param>
        /// <returns>Dependency type string</returns>
        private string LoadDependencyTypeFromConnection(long dependencyTypeId)
        {
            return CompiledCodeCacheDatabaseConnection.ConvertToString(m_connection.Select(DependencyType, dependencyTypeId, EnumerableHelper.ToEnumerable(DependencyType))[0]);
        }

        /// <summary>
        /// Save Save Dependency Type into table and return its id.
        /// </summary>
        /// <param name="dependencyType">Dependency type to save in the table if it doesn't exist already.</param>
        /// <returns>Dependency type's id.</returns>
        public long SaveDependencyType(string dependencyType)
        {
            // Each distinct string reaches the database at most once per instance, unless
            // concurrent callers race. ConcurrentDictionary.GetOrAdd may run the factory more than
            // once for the same key, and the catch below covers the duplicate insert that can
            // cause.
            return m_savedTypes.GetOrAdd(dependencyType, InsertDependencyTypeIntoDatabase);
        }

        /// <summary>
        /// Inserts the dependency type into the database and returns the id.
        /// </summary>
        /// <param name="type">Dependency type.</param>
        /// <returns>Dependency type's id</returns>
        private long InsertDependencyTypeIntoDatabase(string type)
        {
            // The same column/value pair serves as the insert payload and as the lookup key if the
            // insert fails.
            KeyValuePair<string, object> pair = GetPair(DependencyType, type);
            try
            {
                return m_connection.InsertAndGetId(DependencyType, EnumerableHelper.ToEnumerable(pair), InsertionConflictResolution.Default);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // A failed insert is taken to mean the UNIQUE constraint on the type string
                // already holds this value, so the existing row's id is read back instead.
                return m_connection.SelectId(DependencyType, EnumerableHelper.ToEnumerable(pair));
            }
        }

        private static string TableUniqueIndex(string tableName) { return CompiledCodeCacheDatabaseConnection.TableUniqueIndex(tableName); }
        private static KeyValuePair<string, object> GetPair(string key, object value) => CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        private readonly CompiledCodeCacheDatabaseConnection m_connection;

        /// <summary>
        /// Initialize at declare time to avoid cctor implicit race with other table cctor.
        /// </summary>
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(DependencyType);

        public const string TableName = "DependencyType";
        private const string DependencyType = "DependencyType";
        /// <summary>
        /// The UNIQUE constraint on the type string is what lets SaveDependencyType fall back to
        /// SelectId after a failed insert.
        /// </summary>
        internal static readonly string TableCreationSql = $@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, 
    {DependencyType} TEXT NOT NULL,
    UNIQUE({DependencyType})
);

CREATE UNIQUE INDEX IF NOT EXISTS {TableUniqueIndex(TableName)} on {DependencyType} ({DependencyType} ASC);";
        private readonly ConcurrentDictionary<long, string> m_loadedTypes = new ConcurrentDictionary<long, string>();
        private readonly ConcurrentDictionary<string, long> m_savedTypes = new ConcurrentDictionary<string, long>();
    }
}
