/*
 * Supplies shortcut factories for SelectOptions plus two private enums used inside the cache
 * database. Every Create overload forwards to a fuller Create, substituting empty sequences for an
 * omitted where clause or column list and always passing false for the boolean argument. An
 * omitted order-by column becomes string.Empty in three overloads, while two call the
 * three-argument form and leave it to that form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        #region Classes
        private partial struct SelectOptions
        {
            public static SelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames)
            {
                return Create(whereClause, columnNames, false, string.Empty);
            }

            public static SelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause)
            {
                return Create(whereClause, Enumerable.Empty<string>(), false, string.Empty);
            }

            public static SelectOptions Create(IEnumerable<string> columnNames, string orderByColumn)
            {
                // An empty where-clause sequence is passed, so only the listed columns and the
                // ordering column reach the fuller form.
                return Create(Enumerable.Empty<KeyValuePair<string, object>>(), columnNames, false, orderByColumn);
            }

            public static SelectOptions Create(IEnumerable<string> columnNames)
            {
                // This overload and the parameterless one call the three-argument Create, so their
                // order-by value is whatever that form supplies.
                return Create(Enumerable.Empty<KeyValuePair<string, object>>(), columnNames, false);
            }

            public static SelectOptions Create(string orderByColumn)
            {
                return Create(Enumerable.Empty<KeyValuePair<string, object>>(), Enumerable.Empty<string>(), false, orderByColumn);
            }

            public static SelectOptions Create()
            {
                return Create(Enumerable.Empty<KeyValuePair<string, object>>(), Enumerable.Empty<string>(), false);
            }
        }

        private enum DatabaseFileState
        {
            DoesNotExist,
            ExistsReadOnly,
            ExistsWritable
        }

        /// <summary>
        /// Three alternatives; the enum itself fixes no behaviour, only the code that reads it
        /// does.
        /// </summary>
        private enum InsertionConflictResolution
        {
            Default,
            Ignore,
            Replace
        }
        #endregion
    }
}
