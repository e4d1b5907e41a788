using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// This class manages unused rows in the database
    /// </summary>
    internal sealed class ForeignReferenceManager
    {
        /// <summary>
        /// Construct with the Compile Code Cache Connection
        /// </summary>
        /// <param name="connection">Connection with DB</param>
        public ForeignReferenceManager(CompiledCodeCacheDatabaseConnection connection)
        {
            // Holds no references until AddForeignReference is called. Every table passed to the
            // delete/select methods must have been registered first, or they throw.
            m_connection = connection;
        }

        /// <summary>
        /// This method adds the given foreign reference to the list.
        /// </summary>
        /// <param name="referTableAndColumn">Referencing table and column.</param>
        /// <param name="referencedTable">Referenced table.</param>
        public void AddForeignReference(TableNameAndColumn referTableAndColumn, string referencedTable)
        {
            lock (m_foreignReferences)
            {
                // Keyed by the referenced table. One referenced table can collect many referencing
                // table/column pairs, and adding a duplicate pair has no effect.
                if (!m_foreignReferences.TryGetValue(referencedTable, out HashSet<TableNameAndColumn> references))
                {
                    references = new HashSet<TableNameAndColumn>();
                    m_foreignReferences[referencedTable] = references;
                }

                references.Add(referTableAndColumn);
            }
        }

        /// <summary>
        /// This method adds the given foreign reference to the list.
        /// </summary>
        ///<param name="referencingTable">The referencing table.</param>
        /// <param name="referencedTable">The referenced table.</param>
        public void AddForeignReference(string referencingTable, string referencedTable)
        {
            // With no column given, the referencing column is taken to share its name with the
            // referenced table's id column.
            string referTableColumn = TableId(referencedTable);
            AddForeignReference(new TableNameAndColumn(referencingTable, referTableColumn), referencedTable);
        }

        /// <summary>
        /// This method deletes all the values which are not referenced from other tables.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        public void DeleteNotReferencedInForeignTables(string tableName)
        {
            HashSet<TableNameAndColumn> referencesCopy;

            lock (m_foreignReferences)
            {
                // Throws InvalidOperationException when the table has no registered references, so
                // an untracked table is never emptied by accident.
                VerifyHasTrackedForeignReferences(tableName);
                // A copy of the set is taken under the lock, so a concurrent
                // AddForeignReference for this table cannot change it while the connection is
                // iterating it.
                referencesCopy = new HashSet<TableNameAndColumn>(m_foreignReferences[tableName]);
            }

            // Will be called only if referenced, otherwise callers should be handling it.
            m_connection.DeleteNotFoundInForeignTable(tableName, TableId(tableName), referencesCopy);
        }

        /// <summary>
        /// This method returns all the ids not found in the foreign tables.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        public IReadOnlyList<long> SelectIdsNotFoundInForeignTables(string tableName)
        {
            HashSet<TableNameAndColumn> referencesCopy;

            lock (m_foreignReferences)
            {
                VerifyHasTrackedForeignReferences(tableName);
                referencesCopy = new HashSet<TableNameAndColumn>(m_foreignReferences[tableName]);
            }

            // Will be called only if referenced, otherwise callers should be handling it.

            IReadOnlyList<object[]> idsInRows = m_connection.SelectNotFoundInForeignTables(tableName, TableId(tableName), referencesCopy);
            // Each row holds just the id column, so column 0 is unboxed to long.
            long[] ids = new long[idsInRows.Count];
            for (int i = 0; i < idsInRows.Count; ++i)
            {
                ids[i] = (long)idsInRows[i][0];
            }

            return ids;
        }

        private void VerifyHasTrackedForeignReferences(string tableName, [CallerMemberName] string callerName = "")
        {
            // Only logs when the lock is not held; the check still runs afterwards.
            VerifyDictionaryLockHeld(nameof(VerifyHasTrackedForeignReferences));

            if (!m_foreignReferences.ContainsKey(tableName))
            {
                // callerName comes from CallerMemberName, so the message names the public method
                // that was misused.
                throw new InvalidOperationException($"Called {callerName} with no tracked foreign key references.");
            }
        }

        private void VerifyDictionaryLockHeld([CallerMemberName] string callerName = "")
        {
            // Monitor.IsEntered is true only for the current thread, so this checks that the
            // caller itself holds the lock.
            if (!Monitor.IsEntered(m_foreignReferences))
            {
                Log.ReportError(326872278u, callerName + " requires _foreignReferences to be locked.");
            }
        }

        private static string TableId(string tableName) { return CompiledCodeCacheDatabaseConnection.TableId(tableName); }

        private readonly CompiledCodeCacheDatabaseConnection m_connection;
        private readonly Dictionary<string, HashSet<TableNameAndColumn>> m_foreignReferences = new Dictionary<string, HashSet<TableNameAndColumn>>(); //dictionary of referenced table and all referencing table
    }
}
