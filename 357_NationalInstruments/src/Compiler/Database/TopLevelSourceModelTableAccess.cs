/*
 * Maps ExtendedQualifiedName values to integer row ids in the TopLevelSourceModel table of the
 * compiled code cache database, storing each name as its encoded string. Saves, lookups and
 * deletions by name build a single column/value pair and pass it to the shared
 * CompiledCodeCacheDatabaseConnection. Loads decode the stored text back through
 * ExtendedQualifiedName.FromEncodedString. Intersection loads join this table with another table
 * the caller names, and the ForeignReferenceManager is used only to purge rows that no foreign
 * table references.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// This class acts as the TopLevelSourceModel table interface for the CompiledCodeCacheDatabase class.
    /// This class is responsible for all TopLevelSourceModel operations available within the CompiledCodeCache.
    /// </summary>
    internal class TopLevelSourceModelTableAccess
    {
        public const string TableName = "TopLevelSourceModel";
        private const string ExtendedQualifiedNameColumn = "ExtendedQualifiedName";
        /// <summary>
        /// The connection derives this from the table name, and it names the integer primary key
        /// column in TableCreationSql.
        /// </summary>
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);
        /// <summary>
        /// The script makes an autoincrementing integer id column and a text column whose UNIQUE
        /// constraint, together with the unique index, lets an encoded name appear in at most one
        /// row; both statements use IF NOT EXISTS, so running the script against an existing table
        /// does not recreate it.
        /// </summary>
        internal static readonly string TableCreationSql = string.Format(System.Globalization.CultureInfo.CurrentCulture, @"
CREATE TABLE IF NOT EXISTS {0} (
    {1} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {2} TEXT UNIQUE NOT NULL
);
CREATE UNIQUE INDEX IF NOT EXISTS TopLevelSourceModelIndex on {3} ({4} ASC);",
            TableName,
            TableId,
            ExtendedQualifiedNameColumn,
            TableName,
            ExtendedQualifiedNameColumn);
        private readonly CompiledCodeCacheDatabaseConnection _connection;
        private readonly ForeignReferenceManager _referenceManager;

        public TopLevelSourceModelTableAccess(CompiledCodeCacheDatabaseConnection connection, ForeignReferenceManager referenceManager)
        {
            _connection = connection;
            _referenceManager = referenceManager;
        }

        public long GetTopLevelSourceModelId(ExtendedQualifiedName extendedQualifiedName)
        {
            var pair = GetPair(ExtendedQualifiedNameColumn, extendedQualifiedName.ToEncodedString());
            return _connection.SelectId(TableName, new[] { pair });
        }

        public ExtendedQualifiedName LoadTopLevelSourceModel(long topLevelSourceModelId)
        {
            // The name is read from index 1, the second column of TableCreationSql after the id;
            // an id with no row gives ExtendedQualifiedName.Empty rather than failing.
            object[] row = _connection.Select(TableName, topLevelSourceModelId, null);
            if (row == null)
            {
                return ExtendedQualifiedName.Empty;
            }

            return ConvertToExtendedQualifiedName(row[1]);
        }

        /// <summary>
        /// Loads TopLevelSourceModels from the database using table reference
        /// </summary>
        /// <param name="intersectionTableName">intersection table name in database</param>
        /// <param name="wherePair">key in where clause and the value</param>
        /// <returns>1-ary array of TopLevelSourceModel values</returns>
        public ExtendedQualifiedName[] LoadTopLevelSourceModelsFromIntersection(string intersectionTableName, KeyValuePair<string, object> wherePair)
        {
            // Only the name column is requested, so each returned row holds the encoded name at
            // index 0, and the where pair filters the joined rows.
            var options = SqlSelectOptions.Create(wherePair.ToEnumerable(), new[] { ExtendedQualifiedNameColumn });
            return _connection.SelectFromIntersection(TableName, intersectionTableName, options)
                .Select(row => ConvertToExtendedQualifiedName(row[0]))
                .ToArray();
        }

        /// <summary>
        /// Loads all single row from the intersection table
        /// </summary>
        /// <param name="intersectionTableName">intersection table name in database</param>
        /// <param name="referTableColumnName">refer column name</param>
        /// <returns>collection pair row key and extended qualified names</returns>
        public IEnumerable<KeyValuePair<long, ExtendedQualifiedName>> LoadAllTopLevelSourceModelsFromIntersection(string intersectionTableName, string referTableColumnName)
        {
            // Columns are requested as the caller's column first and the name second, which is why
            // row[0] is read as the key and row[1] as the name below; because this is an iterator,
            // the query runs only when the result is first enumerated.
            var options = SqlSelectOptions.Create(new[] { referTableColumnName, ExtendedQualifiedNameColumn });
            var data = _connection.SelectFromIntersection(TableName, intersectionTableName, options);

            foreach (var row in data)
            {
                // Unboxing to long assumes the caller's column holds 64-bit integer values; any
                // other stored type throws InvalidCastException here.
                long rowKey = (long)row[0];
                ExtendedQualifiedName extendedQualifiedName = ConvertToExtendedQualifiedName(row[1]);
                yield return new KeyValuePair<long, ExtendedQualifiedName>(rowKey, extendedQualifiedName);
            }
        }

        public long SaveTopLevelSourceModel(ExtendedQualifiedName extendedQualifiedName)
        {
            var pair = GetPair(ExtendedQualifiedNameColumn, extendedQualifiedName.ToEncodedString());
            // With InsertionConflictResolution.Ignore, saving a name that is already stored skips
            // the insert instead of failing on the UNIQUE column.
            return _connection.InsertAndGetId(TableName, new[] { pair }, InsertionConflictResolution.Ignore);
        }

        public void DeleteTopLevelSourceModel(long topLevelSourceModelId)
        {
            _connection.Delete(TableName, topLevelSourceModelId);
        }

        public void DeleteTopLevelSourceModel(ExtendedQualifiedName extendedQualifiedName)
        {
            var pair = GetPair(ExtendedQualifiedNameColumn, extendedQualifiedName.ToEncodedString());
            _connection.Delete(TableName, new[] { pair });
        }

        public void DeleteUnused()
        {
            // Removes each row of this table that is not referenced from a foreign table.
            _referenceManager.DeleteNotReferencedInForeignTables(TableName);
        }

        private ExtendedQualifiedName ConvertToExtendedQualifiedName(object data)
        {
            // ConvertToString turns the raw database value into text before decoding, the inverse
            // of the ToEncodedString used when saving and querying.
            return ExtendedQualifiedName.FromEncodedString(CompiledCodeCacheDatabaseConnection.ConvertToString(data));
        }

        private KeyValuePair<string, object> GetPair(string key, object value)
        {
            return CompiledCodeCacheDatabaseConnection.GetPair(key, value);
        }
    }
}
