/*
 * Reads and writes one intersection table that links ids of a left table to ids of a right table,
 * with column names derived from the two table names. Reads go through an IntersectionCache that
 * can be shared between instances. PreloadAllIntersections fills it from every row; otherwise
 * LoadIntersection queries one left id on a cache miss. Saves and removals update both the
 * database and the cache, so the cached lists follow the table.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Class used for save and load from the intersection tables.
    /// </summary>
    internal sealed class IntersectionTableAccess
    {
        internal string TableName { get; }
        internal string LeftTableName { get; }
        internal string RightTableName { get; }
        internal string LeftColumnName { get; }
        internal string RightColumnName { get; }

        /// <summary>
        /// The copy shares the same cache object as the original, so lists cached through one
        /// instance are seen by the other.
        /// </summary>
        internal IntersectionTableAccess(IntersectionTableAccess original)
        {
            TableName = original.TableName;
            LeftTableName = original.LeftTableName;
            LeftColumnName = original.LeftColumnName;
            RightTableName = original.RightTableName;
            RightColumnName = original.RightColumnName;
            m_intersectionCache = original.m_intersectionCache;
        }

        /// <summary>
        /// Initializes all the members.
        /// </summary>
        /// <param name="connection">Sqlite connection.</param>
        /// <param name="intersectionCache">Cache shared for this type of intersection.</param>
        /// <param name="tableName">TableName for IntersectionTableAccess</param>
        /// <param name="leftTableName">Left table name for IntersectionTableAccess.</param>
        /// <param name="rightTableName">Right table name for IntersectionTableAccess</param>
        internal IntersectionTableAccess(CompiledCodeCacheDatabaseConnection connection, IntersectionCache intersectionCache, string tableName, string leftTableName, string rightTableName)
        {
            TableName = tableName;
            LeftTableName = leftTableName;
            // Each column is named by the id column of the table it points to, as returned by
            // TableId.
            LeftColumnName = TableId(LeftTableName);
            RightTableName = rightTableName;
            RightColumnName = TableId(RightTableName);
            m_connection = connection;
            m_intersectionCache = intersectionCache;
        }

        internal void PreloadAllIntersections()
        {
            // Rows are read as (left id, right id) from the first two columns; the LINQ projection
            // is deferred, so the casts run while the cache enumerates it under its lock.
            IEnumerable<KeyValuePair<long, long>> intersections = m_connection.SelectAllColumnsAndRows(TableName).Select(row => new KeyValuePair<long, long>((long)row[0], (long)row[1]));
            m_intersectionCache.PreLoadAllIntersections(intersections);
        }

        internal IReadOnlyList<long> LoadIntersection(long leftEntryId)
        {
            // After a full preload, a left id missing from the cache has no rows, so an empty list
            // is cached instead of querying; before a preload, the database is asked and the
            // result is cached.
            return m_intersectionCache.GetOrAdd(leftEntryId,
                                      () => m_intersectionCache.HasPreLoaded
                                          ? new List<long>()
                                          : LoadIntersectionFromDatabase(leftEntryId));
        }

        private List<long> LoadIntersectionFromDatabase(long leftEntryId)
        {
            // Only the right column is selected, so each returned row holds a single value at
            // index 0.
            string sqlString = $"SELECT {RightColumnName} FROM {TableName} WHERE {LeftColumnName} = {leftEntryId}";
            IEnumerable<object[]> rightIds = m_connection.Select(sqlString);

            var list = new List<long>();

            // A null result is treated as no rows and gives an empty list.
            if (rightIds != null)
            {
                list.AddRange(rightIds.Select(row => (long)row[0]));
            }

            return list;
        }

        internal void RemoveIntersection(long leftEntryId)
        {
            // Both the cached list and every table row with this left id are dropped.
            m_intersectionCache.Remove(leftEntryId);
            m_connection.Delete(TableName, LeftColumnName, leftEntryId);
        }

        internal void RemoveIntersections(IReadOnlyList<long> leftEntryIds)
        {
            // Works like RemoveIntersection for many left ids; ids that have no cached list are
            // simply not found by the cache.
            m_intersectionCache.Remove(leftEntryIds);
            m_connection.Delete(TableName, LeftColumnName, leftEntryIds);
        }

        internal void SaveIntersection(long leftEntryId, long rightEntryId)
        {
            KeyValuePair<string, object> leftPair = GetPair(LeftColumnName, leftEntryId);
            KeyValuePair<string, object> rightPair = GetPair(RightColumnName, rightEntryId);
            // Ignore conflict resolution makes repeated saves of the same pair a no-op in the
            // database, and the cache skips a pair it already holds.
            m_connection.Insert(TableName, new[] { leftPair, rightPair }, InsertionConflictResolution.Ignore);

            // Keeps the cached list for this left id sorted; if no list is cached yet, a new list
            // holding only this right id is created.
            m_intersectionCache.InsertAndSort(leftEntryId, rightEntryId);
        }

        private static string TableId(string tableName) { return CompiledCodeCacheDatabaseConnection.TableId(tableName); }
        private static KeyValuePair<string, object> GetPair(string key, object value) => CompiledCodeCacheDatabaseConnection.GetPair(key, value);

        private readonly IntersectionCache m_intersectionCache;//cache for specific type of intersection. It can be shared across different instances.
        private readonly CompiledCodeCacheDatabaseConnection m_connection;
    }
}
