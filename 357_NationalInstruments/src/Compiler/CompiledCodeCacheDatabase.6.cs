/*
 * Reads and writes the compile cache, a SQLite database, through one shared connection and an
 * optional current transaction that every modifying command joins. Generic helpers build INSERT,
 * SELECT, UPDATE and DELETE text by splicing table and column names into the SQL, while values are
 * bound as command parameters. The select helpers are lazy iterators: each creates its command
 * when enumeration starts and streams rows through one shared reader loop. When a modification
 * fails, the error handler rolls back and clears the transaction, and rebuilds the database file
 * if SQLite reports corruption. Nested caller-finder classes join each dependency table to
 * CacheEntry through its intersection table and group the rows into dependency-to-callers pairs.
 */
using Antlr.Runtime;
using ICSharpCode.SharpZipLib.GZip;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using NIFormattableText = NationalInstruments.Core.ResourceStrings.NIFormattableText;
using SRCore = NationalInstruments.Core.ResourceStrings.Core;
using SRSR = NationalInstruments.Compiler.ResourceStrings;

#pragma warning disable 618

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A class for reading and writing to a compile cache database.
    /// </summary>
    internal sealed partial class CompiledCodeCacheDatabase : IDisposable
    {
        /// <summary>
        /// Trace source for this class, created as a named child of the global log.
        /// </summary>
        private static readonly ThreadLabeledTrace _databaseLog = new ThreadLabeledTrace(Log.Global.AddChildLog("CompiledCodeCacheDatabase"));
        private static readonly QualifiedName _databaseNameForLogging = new QualifiedName("CompiledCodeCacheDatabase");

        private static readonly string[] _tableNames = new[]
            {
                "CacheEntry",
                "CodeDependency",
                "RunnableExistenceDependency",
                "ExistenceDependency",
                "SignatureDependency",
                "BuildSpecHierarchy",
                "AllDependencies",
                "SemanticCacheEntry",
                "SemanticSignatureDependency"
            };

        /// <summary>
        /// Starts the single transaction that Insert, Update and the Delete helpers attach to their
        /// commands; a second call before Commit fails the verification instead of nesting.
        /// </summary>
        internal void BeginTransaction()
        {
            Verifier.Verify(_currentTransaction == null, ExceptionGenerator.InvalidOperation, "Should not call BeginTransaction until the _currentTransaction is committed!");
            _currentTransaction = _connection.BeginTransaction();
        }

        /// <summary>
        /// Commits and clears the transaction so BeginTransaction can be called again; calling it
        /// with no open transaction fails verification.
        /// </summary>
        internal void CommitTransaction()
        {
            Verifier.Verify(_currentTransaction != null, ExceptionGenerator.InvalidOperation, "Should not call CommitTransaction if there is no _currentTransaction!");
            _currentTransaction.Commit();
            _currentTransaction = null;
        }

        /// <summary>
        /// Guard for callers that must only run inside a BeginTransaction/CommitTransaction pair.
        /// </summary>
        internal void ThrowIfNoCurrentTransaction()
        {
            Verifier.Verify(_currentTransaction != null, ExceptionGenerator.InvalidOperation, "_currentTransaction should not be null!");
        }

        /// <summary>
        /// Only the Corrupt result code is acted on, by HandleExceptionWhileModifyingDatabase.
        /// </summary>
        private SQLiteErrorCode GetSqliteErrorCode(SQLiteException exception)
        {
            return exception.ResultCode;
        }

        /// <summary>
        /// Callers pass any exception thrown during a modification; the caller's member name is
        /// filled in by the compiler and reported to the event source.
        /// </summary>
        internal void HandleExceptionWhileModifyingDatabase(Exception exception, [CallerMemberName]string callerMemberName = "")
        {
            // we don't want to pop up errors for these exceptions as they'll be too common.
            // they'll at least be logged if the Error/ExceptionCaught TraceSource tracing is enabled, and will still be
            // available via the exception parameter on this method in crash dump files too.
            CompileHelper.LogException(exception, "Exception while modifying compile cache database");

            CompilerEventSource.Log.ExceptionWhileModifiyingDatabase(callerMemberName, exception);

            // Rollback can itself throw, for example when the failure happened while creating
            // tables, so such exceptions are swallowed here and the handler carries on.
            try
            {
                _currentTransaction?.Rollback();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // there will be exceptions while rolling back during steps like creating tables
            }

            // Cleared even when the rollback threw, so the next BeginTransaction passes its null
            // check.
            _currentTransaction = null;

            SQLiteException sqliteException = exception as SQLiteException;
            if (sqliteException != null)
            {
                // A corrupt file cannot be repaired by rolling back, so the database file is
                // recreated; every other SQLite error leaves the file in place.
                if (GetSqliteErrorCode(sqliteException) == SQLiteErrorCode.Corrupt)
                {
                    RecreateDatabaseFile(exception);
                }
            }
        }

        #region CRUD Generics

        /// <summary>
        /// Delete by Row ID
        /// </summary>
        private void Delete(string tableName, long rowId)
        {
            // Matches on the table's id column as named by TableId, so exactly one row is removed
            // when that id exists and none otherwise.
            Delete(tableName, new[] { GetPair(TableId(tableName), rowId) });
        }

        /// <summary>
        /// Generically delete from some table based on the WHERE clause.  The WHERE clause must contain
        /// at least one defined column-value expression.
        /// </summary>
        private void Delete(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
        {
            // An empty WHERE clause would produce a bare "DELETE FROM table" and empty it, so it
            // is rejected before any command is built.
            Verifier.Verify(whereClause.Any(), ExceptionGenerator.Argument, string.Format(CultureInfo.InvariantCulture, "A WHERE clause must be included or all of the rows will be deleted in {0}", tableName));

            using (SQLiteCommand deleteCommand = _connection.CreateCommand())
            {
                // The WHERE text is built against this same command, so whatever it binds goes
                // with the statement that runs.
                string whereString = BuildWhereString(whereClause, deleteCommand);
                deleteCommand.Transaction = _currentTransaction;
                deleteCommand.CommandText = FormattableString.Invariant($@"DELETE FROM {tableName} {whereString}");

                deleteCommand.ExecuteNonQuery();

                LogSQLCommand(deleteCommand);
            }
        }
        #endregion

        /// <summary>
        /// Class representing a table and a column name in that table.
        /// </summary>
        private struct TableNameAndColumn
        {
            internal string TableName { get; }
            internal string ColumnName { get; }

            internal TableNameAndColumn(string tableName, string columnName)
            {
                TableName = tableName;
                ColumnName = columnName;
            }
        }

        /// <summary>
        /// Delete entries from a source table whose values in a given column don't exist in a table column.
        /// </summary>
        private void DeleteNotFoundInForeignTable(string tableName, string columnName, string foreignTableName)
        {
            // Same column name on both sides, e.g. deleting CodeDependency rows whose id column
            // value no longer appears in the intersection table's column of that name.
            DeleteNotFoundInForeignTable(tableName, columnName, foreignTableName, columnName);
        }

        /// <summary>
        /// Delete entries from a source table whose values in a given column don't exist in a foreign table column.
        /// </summary>
        private void DeleteNotFoundInForeignTable(string tableName, string columnName, string foreignTableName, string foreignColumnName)
        {
            // Wraps the single foreign table and column in a one-element sequence for the general
            // overload.
            DeleteNotFoundInForeignTable(tableName, columnName, EnumerableHelper.ToEnumerable(new TableNameAndColumn(foreignTableName, foreignColumnName)));
        }
        
        /// <summary>
        /// Delete entries from a source table whose values in a given column don't exist in foreign table columns.
        /// </summary>
        /// <param name="tableName">The name of the table from which to delete.</param>
        /// <param name="columnName">The name of the column containing values to check against foreign tables.</param>
        /// <param name="foreignTablesAndColumns">All the tables and columns which may or may not contain the value in the source column.</param>
        private void DeleteNotFoundInForeignTable(string tableName, string columnName, IEnumerable<TableNameAndColumn> foreignTablesAndColumns)
        {
            // A row is deleted only when its value is missing from every listed foreign column,
            // because the NOT IN tests are joined with AND.
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string whereString = BuildNotFoundInForeignTableWhereString(columnName, foreignTablesAndColumns);
                command.Transaction = _currentTransaction;
                command.CommandText = FormattableString.Invariant($@"DELETE FROM {tableName} {whereString}");
                
                command.ExecuteNonQuery();

                LogSQLCommand(command);
            }
        }

        /// <summary>
        /// With foreign columns A.X and B.Y and source column C, this produces "WHERE C NOT IN
        /// (SELECT DISTINCT X FROM A) AND C NOT IN (SELECT DISTINCT Y FROM B)". An empty list
        /// throws, since "WHERE " with nothing after it is not valid SQL.
        /// </summary>
        private string BuildNotFoundInForeignTableWhereString(string columnName, IEnumerable<TableNameAndColumn> foreignTablesAndColumns)
        {
            if (!foreignTablesAndColumns.Any())
            {
                throw new InvalidOperationException("empty foreignTables passed to BuildNotInForeignTableWhereString");
            }

            var whereStrings = foreignTablesAndColumns.Select(f => BuildNotFoundInForeignTableString(columnName, f));

            var whereString = string.Join(" AND ", whereStrings);

            return string.Format(CultureInfo.InvariantCulture, "WHERE {0}", whereString);
        }

        private string BuildNotFoundInForeignTableString(string columnName, TableNameAndColumn foreignTableAndColumn)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} NOT IN (SELECT DISTINCT {1} FROM {2})", columnName, foreignTableAndColumn.ColumnName, foreignTableAndColumn.TableName);
        }

        #region System.Data.SQLite CRUD Methods

        /// <summary>
        /// Generically inserts values to the input table. Returns the row Id that the data was inserted at.
        /// </summary>
        private long InsertAndGetId(string tableName, IEnumerable<KeyValuePair<string, object>> columnNamesAndValues, InsertionConflictResolution insertionConflictResolution)
        {
            // Materialized once because the pairs are enumerated by Insert and, for the conflict
            // cases, again by SelectId.
            var list = columnNamesAndValues.ToList();
            Insert(tableName, list, insertionConflictResolution);
            // With no conflict clause, a successful insert always creates a row, so SQLite's last
            // inserted row id is that row. With OR IGNORE, a skipped insert leaves that value
            // unchanged, so the id is looked up by matching all the inserted values instead.
            if (insertionConflictResolution == InsertionConflictResolution.None)
            {
                return _connection.LastInsertRowId;
            }

            // Returns 0 when no row matches the inserted values.
            return SelectId(tableName, list);
        }

        private void Insert(string tableName, IEnumerable<KeyValuePair<string, object>> columnNamesAndValues, InsertionConflictResolution insertionConflictResolution)
        {
            using (SQLiteCommand insertCommand = _connection.CreateCommand())
            {
                string insertionConflictResolutionString = CreateInsertionConflictResolutionString(insertionConflictResolution);

                IEnumerable<string> columnNames = columnNamesAndValues.Select(pair => pair.Key);
                var columnNamesString = string.Join(",", columnNames);

                var parameterNamesString = string.Join(",", columnNames.Select(n => string.Format(CultureInfo.InvariantCulture, "@I{0}", n)));

                foreach (var pair in columnNamesAndValues)
                {
                    insertCommand.Parameters.Add(new SQLiteParameter("@I" + pair.Key, pair.Value));
                }

                insertCommand.Transaction = _currentTransaction;
                
                insertCommand.CommandText = FormattableString.Invariant($@"INSERT {insertionConflictResolutionString} INTO {tableName} ({columnNamesString}) VALUES ({parameterNamesString})");

                insertCommand.ExecuteNonQuery();

                LogSQLCommand(insertCommand);
            }
        }

        /// <summary>
        /// None, and any other value, yields an empty string, so a conflict makes the plain INSERT
        /// throw.
        /// </summary>
        private string CreateInsertionConflictResolutionString(InsertionConflictResolution insertionConflictResolution)
        {
            switch (insertionConflictResolution)
            {
                case InsertionConflictResolution.Ignore:
                    return "OR IGNORE";
                case InsertionConflictResolution.Replace:
                    return "OR REPLACE";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Generically selects a Row ID from a table based on WHERE expressions.
        /// </summary>
        /// <returns>0 if nothing matches</returns>
        private long SelectId(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause, bool useLikeOperator)
        {
            // Selects only the id column; FirstOrDefault stops the lazy Select after the first
            // row, which disposes its reader and command.
            var id = Select(tableName, SelectOptions.Create(whereClause, new[] { TableId(tableName) }, useLikeOperator)).FirstOrDefault();
            if (id != null)
            {
                // The id comes back boxed as the reader supplied it, so it is converted rather
                // than cast.
                return Convert.ToInt64(id[0], CultureInfo.InvariantCulture);
            }

            return 0;
        }

        private long SelectId(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
        {
            return SelectId(tableName, whereClause, false);
        }
        
        /// <summary>
        /// Generically select Row IDs from a table based on WHERE expressions.
        /// </summary>
        private List<long> SelectIds(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
        {
            var options = SelectOptions.Create(whereClause, new[] { TableId(tableName) });
            // Every row returned by the query is read. The id column of each row is converted
            // to a long.
            var idsFromDatabase = Select(tableName, options).ToList();
            // An empty result gives an empty list, never null.
            var ids = new List<long>();

            if (idsFromDatabase != null)
            {
                for (int index = 0; index < idsFromDatabase.Count(); index++)
                {
                    ids.Add(Convert.ToInt64(idsFromDatabase[index][0], CultureInfo.InvariantCulture));
                }
            }

            return ids;
        }

        /// <summary>
        /// Generically select Row ID from a table based on the a specific Row ID
        /// </summary>
        private object[] Select(string tableName, long rowId, IEnumerable<string> columnNames)
        {
            // Returns the requested columns of the row with this id, or null when no such row
            // exists.
            var whereClause = GetPair(TableId(tableName), rowId);
            var selectOptions = SelectOptions.Create(new[] { whereClause }, columnNames);
            return Select(tableName, selectOptions).FirstOrDefault();
        }

        /// <summary>
        /// Generically select all columns and rows from a table.
        /// </summary>
        private IEnumerable<object[]> SelectAllColumnsAndRows(string tableName)
        {
            return Select(tableName, SelectOptions.Create());
        }

        /// <summary>
        /// Generically select all columns and rows from a table ordered by Id.
        /// </summary>
        private IEnumerable<object[]> SelectAllColumnsAndRowsOrderById(string tableName)
        {
            // Rows come back in ascending id order, i.e. insertion order for rows that kept their
            // rowid.
            return Select(tableName, SelectOptions.Create(TableId(tableName)));
        }

        /// <summary>
        /// Generically select from a table based on a WHERE expression. The method uses the columnName parameter to determine which columns are selected.
        /// </summary>
        private IEnumerable<object[]> Select(string tableName, SelectOptions options)
        {
            // Being inside an iterator, the command is created only when enumeration begins and is
            // disposed when it ends or the enumerator is disposed. No transaction is assigned to
            // the command here, unlike the modifying helpers.
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string selectString = BuildSelectString(options.ColumnNames);
                string whereString = BuildWhereString(options.WhereClause, command, options.UseLikeOperator);
                string orderByString = BuildOrderByString(options.OrderByColumn);
                command.CommandText = FormattableString.Invariant($@"SELECT {selectString} FROM {tableName} {whereString} {orderByString}");

                foreach (var row in Select(command))
                {
                    yield return row;
                }
            }
        }
        #endregion

        /// <summary>
        /// Performs the table querying logic for all Select methods.
        /// Acquires rows from a SQLite database.
        /// </summary>
        IEnumerable<object[]> Select(SQLiteCommand command)
        {
            // Logged before execution, unlike the modifying helpers, which log after
            // ExecuteNonQuery succeeds.
            LogSQLCommand(command);

            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A fresh array per row, so callers may keep rows after enumeration moves on;
                    // values are in the order of the selected columns.
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    yield return values;
                }
            }
        }

        #region SelectFromMultipleTables

        private IEnumerable<object[]> SelectFromMultipleTables(IEnumerable<string> tableNames, IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames, bool useLikeOperator)
        {
            // Each UNION branch must select the same columns, so an explicit non-empty column list
            // is required.
            Verifier.Verify(EnumerableHelper.ToSafeEnumerable(columnNames).Any(), ExceptionGenerator.Argument, string.Format(CultureInfo.InvariantCulture, "{0} cannot be left empty", "columnNames"));

            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string selectString = BuildSelectString(columnNames);
                // The same WHERE text, and whatever it binds on this command, is reused in every
                // branch, so its columns must exist in all listed tables.
                string whereString = BuildWhereString(whereClause, command, useLikeOperator);

                var commandStringBuilder = new StringBuilder();

                // Despite its name, the flag is false only before the first table is written;
                // after that each further table is preceded by " UNION ".
                var atFirstTable = false;
                foreach (var tablename in tableNames)
                {
                    if (atFirstTable)
                    {
                        commandStringBuilder.Append(" UNION ");
                    }
                    
                    // For tables A and B this yields "SELECT DISTINCT cols FROM A where UNION
                    // SELECT DISTINCT cols FROM B where". UNION also removes rows duplicated
                    // across tables.
                    commandStringBuilder.Append($@"SELECT DISTINCT {selectString} FROM {tablename} {whereString}");
                    atFirstTable = true;
                }

                command.CommandText = commandStringBuilder.ToString();

                foreach (var item in Select(command))
                {
                    yield return item;
                }
            }
        }
        #endregion

        #region Select From Intersection

        private IEnumerable<object[]> SelectFromIntersection(string tableName, string intersectionTableName, SelectOptions options)
        {
            return SelectFromIntersection(tableName, intersectionTableName, options, false);
        }

        private IEnumerable<object[]> SelectFromIntersection(string tableName, string intersectionTableName, SelectOptions options, bool isLeftJoin)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string selectString = BuildSelectString(options.ColumnNames);
                // Both tables are joined on the column TableId gives for the main table, so the
                // intersection table must carry a column of that same name.
                string joinString = FormattableString.Invariant($@"{tableName}.{TableId(tableName)} = {intersectionTableName}.{TableId(tableName)}");
                string whereString = BuildWhereString(options.WhereClause, command);
                string orderByString = BuildOrderByString(options.OrderByColumn);
                // With a LEFT join, rows of the main table with no intersection match are still
                // returned, with nulls in the intersection columns.
                string leftJoinIfNecessary = isLeftJoin ? "LEFT" : string.Empty;
                // The WHERE and ORDER BY column names are used as given, so they may need a table
                // prefix when both tables have a column of that name.
                command.CommandText = FormattableString.Invariant($@"SELECT {selectString} FROM {tableName} {leftJoinIfNecessary} JOIN {intersectionTableName} ON {joinString} {whereString} {orderByString}");
                
                foreach (var item in Select(command))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns rows in the given table name for which the values in the given column at those rows don't exist in a column in the list of foreign tables.
        /// </summary>
        private IEnumerable<object[]> SelectNotFoundInForeignTables(string tableName, string columnName, IEnumerable<string> foreignTableNames, string foreignColumnName)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                var commandStringBuilder = new StringBuilder();
                // Builds "SELECT col FROM table WHERE col NOT IN(SELECT DISTINCT f FROM T1 UNION
                // SELECT DISTINCT f FROM T2)". A value is returned only when none of the foreign
                // tables has it in the foreign column.
                commandStringBuilder.Append($@"SELECT {columnName} FROM {tableName} WHERE {columnName} NOT IN(");

                var first = true;
                foreach (var foreignTableName in foreignTableNames)
                {
                    if (!first)
                    {
                        commandStringBuilder.Append(" UNION ");
                    }

                    commandStringBuilder.Append($@"SELECT DISTINCT {foreignColumnName} FROM {foreignTableName}");

                    first = false;
                }

                commandStringBuilder.Append(")");

                command.CommandText = commandStringBuilder.ToString();

                foreach (var item in Select(command))
                {
                    yield return item;
                }
            }
        }
        #endregion

        /// <summary>
        /// Build an order by string
        /// </summary>
        /// <param name="orderByColumn">The column to sort by. If this is an empty string, no orderby string is generated.</param>
        private string BuildOrderByString(string orderByColumn)
        {
            // Null and empty both mean no sorting; otherwise the order is always ascending.
            if (!string.IsNullOrEmpty(orderByColumn))
            {
                return string.Format(CultureInfo.InvariantCulture, "ORDER BY {0} ASC", orderByColumn);
            }

            return string.Empty;
        }


        #region Generic Update Methods

        /// <summary>
        /// Generically update a row by Row ID.
        /// </summary>
        private void Update(string tableName, int rowId, IEnumerable<KeyValuePair<string, object>> setClause)
        {
            // The id is an int here, unlike the long row ids used by Delete and Select.
            KeyValuePair<string, object> whereClause = GetPair(TableId(tableName), rowId);
            Update(tableName, new[] { whereClause }, setClause);
        }

        /// <summary>
        /// Generically update data in a table based on WHERE expressions. WHERE expressions are mandatory.
        /// </summary>
        private void Update(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<KeyValuePair<string, object>> setClause)
        {
            // Without a WHERE clause the UPDATE would change every row, so an empty one is
            // rejected.
            Verifier.Verify(whereClause.Any(), ExceptionGenerator.Argument, "A WHERE clause must be included or all of the rows will be updated.");

            using (SQLiteCommand command = _connection.CreateCommand())
            {
                // The SET and WHERE parameters are both added to this one command before it runs.
                string setString = BuildSetString(command, setClause);
                string whereString = BuildWhereString(whereClause, command);
                command.Transaction = _currentTransaction;
                command.CommandText = FormattableString.Invariant($@"UPDATE {tableName} SET {setString} {whereString};");

                command.ExecuteNonQuery();

                LogSQLCommand(command);
            }
        }

        private string BuildSetString(SQLiteCommand command, IEnumerable<KeyValuePair<string, object>> setClause)
        {
            Verifier.Verify(EnumerableHelper.ToSafeEnumerable(setClause).Any(), ExceptionGenerator.Argument, string.Format(CultureInfo.InvariantCulture, "The {0} cannot be empty for an UPDATE statement.", "setClause"));

            foreach (var column in setClause)
            {
                command.Parameters.Add(new SQLiteParameter("@S" + column.Key, column.Value));
            }
            
            return string.Join(",", setClause.Select(CreateSetParameterString));
        }

        private string CreateSetParameterString(KeyValuePair<string, object> setParameter)
        {
            return $@"{setParameter.Key}=@S{setParameter.Key}";
        }
        #endregion

        private partial struct SelectOptions
        {
            /// <summary>
            /// Column-value pairs handed to BuildWhereString; UseLikeOperator is passed along with
            /// them.
            /// </summary>
            public IEnumerable<KeyValuePair<string, object>> WhereClause { get; private set; }

            /// <summary>
            /// Columns to select, in the order they will appear in each returned row.
            /// </summary>
            public IEnumerable<string> ColumnNames { get; private set; }

            public bool UseLikeOperator { get; private set; }

            /// <summary>
            /// Empty string means no ORDER BY clause.
            /// </summary>
            public string OrderByColumn { get; private set; }

            public static SelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames, bool useLikeOperator, string orderByColumn)
            {
                return new SelectOptions
                {
                    WhereClause = whereClause,
                    ColumnNames = columnNames,
                    UseLikeOperator = useLikeOperator,
                    OrderByColumn = orderByColumn
                };
            }

            public static SelectOptions Create(IEnumerable<KeyValuePair<string, object>> whereClause, IEnumerable<string> columnNames, bool useLikeOperator)
            {
                // Leaves ordering off by passing an empty string, which BuildOrderByString turns
                // into no clause.
                return Create(whereClause, columnNames, useLikeOperator, string.Empty);
            }
        }

        /// <summary>
        /// Exposes one object through IQueryService. A query for T returns it only when it is a T,
        /// otherwise an empty result, and after Dispose every query returns an empty result.
        /// </summary>
        private class ObjectHolder : IQueryService, IDisposable
        {
            private object _object;

            public ObjectHolder(object objectIn)
            {
                _object = objectIn;
            }

            public QueryResult<T> QueryService<T>() where T : class
            {
                return new QueryResult<T>(_object as T);
            }

            public void Dispose()
            {
                _object = null;
            }
        }

        // No need to "non-pure" serialize this type: just convert it to a string and deserialize to/from that.
        private sealed class SolvaNiaerializer : ISerializationSurrogate
        {
            #region ISerializationSurrogate Members

            /// <summary>
            /// Replaces the object's normal field-by-field serialization with one string from the
            /// helper.
            /// </summary>
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                // The ValriTor is stored as a single string under the key "ValriTor". SetObjectData
                // reads the same key back.
                info.AddValue("ValriTor", CompileCacheSolvaNiaerializationHelpers.GetSerializedType((ValriTor)obj, context));
            }

            /// <summary>
            /// The incoming obj is ignored; the formatter uses the returned object, which the
            /// helper rebuilds from the stored string.
            /// </summary>
            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                return CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(info.GetString("ValriTor"), context);
            }

            #endregion
        }
        
        internal struct ProjectInfo
        {
            public Project Project { get; private set; }
            public string ProjectFilePath { get; private set; }
            public bool IsSingleFile { get; private set; }
            public bool IsSingleDirectoryProject { get; private set; }

            /// <summary>
            /// Chaining to the default constructor initializes the auto-property backing fields,
            /// which a struct must do before calling their setters. IsSingleFile is always false
            /// for values made here.
            /// </summary>
            internal ProjectInfo(Project project, string projectPath, bool isSingleDirectoryProject)
                : this()
            {
                Project = project;
                ProjectFilePath = projectPath;
                IsSingleFile = false;
                IsSingleDirectoryProject = isSingleDirectoryProject;
            }
        }

        #region Deserialization Ability

        #region Find Caller Classes

        /// <summary>
        /// Base for the finders that rebuild, for one dependency table, each dependency and the
        /// cached entries that depend on it. Subclasses supply the table names, any extra columns
        /// and how a row becomes a dependency.
        /// </summary>
        private abstract class CallerFinder<TDependencyType>
        {
            protected CompiledCodeCacheDatabase Database { get; }
            /// <summary>
            /// Columns read from the dependency table after the three fixed ones: row[3] is the
            /// dependency's name and row[4] its build spec id. Subclasses that append a column find
            /// it at row[5].
            /// </summary>
            protected virtual IEnumerable<string> DependencyTableColumns { get; } = new[] { "ExtendedQualifiedName", TableId("BuildSpec") };
            protected abstract string DependencyTableName { get; }
            protected abstract string DependencyIntersectionTableName { get; }

            protected CallerFinder(CompiledCodeCacheDatabase database)
            {
                Verifier.VerifyArgumentIsNotNull(database, nameof(database));

                Database = database;
            }

            /// <summary>
            /// Finds all dependency types in the CodeCache paired with a collection of <see cref="SpecAndQName" />s representing the BuildSpecs and caller paths.
            /// </summary>
            public IEnumerable<KeyValuePair<TDependencyType, IEnumerable<SpecAndQName>>> FindCallersOfDependencyType()
            {
                var rows = new List<object[]>();

                using (SQLiteCommand command = Database._connection.CreateCommand())
                {
                    command.CommandText = CreateCommandText();

                    // All rows are read into a list, and the command disposed, before any pair is
                    // yielded, so nothing downstream runs while the reader is open.
                    rows = Database.Select(command).ToList();
                }

                using (var enumerator = rows.GetEnumerator())
                {
                    // -1 marks that the rows are used up; every later read of the next id uses the
                    // same convention.
                    var dependencyId = enumerator.MoveNext() ? (long)enumerator.Current[0] : -1;

                    // Grouping relies on the query's ORDER BY on the dependency id, so all callers
                    // of one dependency are adjacent. For example, rows (7,A),(7,B),(9,C) yield 7
                    // with callers A and B, then 9 with caller C.
                    while (dependencyId != -1)
                    {
                        var currentDependencyId = dependencyId;
                        // The dependency is built only from the first row of its group, since
                        // later rows repeat the same dependency columns.
                        var dependency = CreateDependencyFromRow(enumerator.Current);

                        var firstSpecAndQName = CreateCallerSpecAndQNameFromRow(enumerator.Current);

                        dependencyId = enumerator.MoveNext() ? (long)enumerator.Current[0] : -1;

                        // A one-row group is yielded at once, without allocating a list.
                        if (dependencyId != currentDependencyId)
                        {
                            yield return new KeyValuePair<TDependencyType, IEnumerable<SpecAndQName>>(dependency, firstSpecAndQName.ToEnumerable());
                        }
                        else
                        {
                            var specAndQNames = new List<SpecAndQName>() { firstSpecAndQName };

                            // On entry the enumerator already sits on the second row of the group,
                            // so the loop reads that row before advancing, and it stops on the
                            // first row of the next group or at the end.
                            do
                            {
                                var specAndQName = CreateCallerSpecAndQNameFromRow(enumerator.Current);
                                specAndQNames.Add(specAndQName);

                                dependencyId = enumerator.MoveNext() ? (long)enumerator.Current[0] : -1;
                            }
                            while (dependencyId == currentDependencyId);

                            yield return new KeyValuePair<TDependencyType, IEnumerable<SpecAndQName>>(dependency, specAndQNames);
                        }
                    }
                }
            }

            private SpecAndQName CreateCallerSpecAndQNameFromRow(object[] row)
            { 
                // The caller's qualified name and build spec id follow the dependency id in the row.
                var buildSpecId = row[2];
                var callerQNameString = row[1];

                return CreateSpecAndQNameFromRowEntries(buildSpecId, callerQNameString);
            }

            protected SpecAndQName CreateSpecAndQNameFromRowEntries(object buildSpecId, object name)
            {
                // A build spec is loaded from the database for every row, including repeated ids.
                BuildSpec callerBuildSpec = Database.LoadBuildSpec((long)buildSpecId);
                var callerQName = ExtendedQualifiedName.FromEncodedString(ConvertToString(name));
                return new SpecAndQName(callerBuildSpec, callerQName);
            }

            /// <summary>
            /// Each row holds the dependency id, the caller's encoded name, the caller's build spec
            /// id, and then the dependency columns prefixed with "d.". String.Format only receives
            /// the already interpolated text, which has no braces left to format.
            /// </summary>
            private string CreateCommandText()
            {
                var dependencyTableColumnStrings = new List<string>();

                foreach (var column in DependencyTableColumns)
                {
                    dependencyTableColumnStrings.Add($@"d.{column}");
                }

                var selectString = string.Join(", ", dependencyTableColumnStrings);

                return string.Format(CultureInfo.InvariantCulture, $@"
SELECT d.{TableId(DependencyTableName)}, ce.ExtendedQualifiedName, ce.{TableId(BuildSpecTableName)}, {selectString}
FROM {DependencyIntersectionTableName} i
INNER JOIN {CacheEntryTableName} ce ON ce.{TableId(CacheEntryTableName)} == i.{TableId(CacheEntryTableName)}
INNER JOIN {DependencyTableName} d ON i.{TableId(DependencyTableName)} = d.{TableId(DependencyTableName)}
ORDER BY d.{TableId(DependencyTableName)};
");
            }

            protected abstract TDependencyType CreateDependencyFromRow(object[] row);
        }

        private sealed class SignatureDependencyCallerFinder : CallerFinder<SignatureDependency>
        {
            /// <summary>
            /// Adds CompileSignature as row[5], a serialized blob read back by
            /// CreateDependencyFromRow.
            /// </summary>
            protected override IEnumerable<string> DependencyTableColumns { get; } = new[] { "ExtendedQualifiedName", TableId("BuildSpec"), "CompileSignature" };
            protected override string DependencyTableName { get { return SignatureDependencyTableName; } }
            protected override string DependencyIntersectionTableName { get { return CacheEntrySignatureDependencyIntersectionTableName; } }

            public SignatureDependencyCallerFinder(CompiledCodeCacheDatabase database) : base(database)
            {
            }

            protected override SignatureDependency CreateDependencyFromRow(object[] row)
            {
                // A null or DBNull signature column gives a null signature; otherwise the byte
                // array is deserialized and cast.
                CompileSignature compileSignature = row[5] == null || row[5] == DBNull.Value ? null : (CompileSignature)Database.DeserializeObjectFromByteArray((byte[])row[5], false);
                return new SignatureDependency(CreateSpecAndQNameFromRowEntries(row[4], row[3]), compileSignature.GetValriTor());
            }
        }

        private sealed class ExistenceDependencyCallerFinder : CallerFinder<ExistenceDependency>
        {
            protected override string DependencyTableName { get { return ExistenceDependencyTableName; } }
            protected override string DependencyIntersectionTableName { get { return CacheEntryExistenceDependencyIntersectionTableName; } }

            public ExistenceDependencyCallerFinder(CompiledCodeCacheDatabase database) : base(database)
            {
            }

            /// <summary>
            /// Uses only the inherited name and build spec columns, row[3] and row[4].
            /// </summary>
            protected override ExistenceDependency CreateDependencyFromRow(object[] row)
            {
                return new ExistenceDependency(CreateSpecAndQNameFromRowEntries(row[4], row[3]));
            }
        }

        private sealed class RunnableExistenceDependencyCallerFinder : CallerFinder<RunnableExistenceDependency>
        {
            protected override string DependencyTableName { get { return RunnableExistenceDependencyTableName; } }
            protected override string DependencyIntersectionTableName { get { return CacheEntryRunnableExistenceDependencyIntersectionTableName; } }

            public RunnableExistenceDependencyCallerFinder(CompiledCodeCacheDatabase database) : base(database)
            {
            }

            protected override RunnableExistenceDependency CreateDependencyFromRow(object[] row)
            {
                return new RunnableExistenceDependency(CreateSpecAndQNameFromRowEntries(row[4], row[3]));
            }
        }

        private sealed class CodeDependencyCallerFinder : CallerFinder<CodeDependency>
        {
            /// <summary>
            /// Adds IsDependencyNeededAtRuntime as row[5].
            /// </summary>
            protected override IEnumerable<string> DependencyTableColumns { get; } = new[] { "ExtendedQualifiedName", TableId("BuildSpec"), "IsDependencyNeededAtRuntime" };
            protected override string DependencyTableName { get { return CodeDependencyTableName; } }
            protected override string DependencyIntersectionTableName { get { return CacheEntryCodeDependencyIntersectionTableName; } }

            public CodeDependencyCallerFinder(CompiledCodeCacheDatabase database) : base(database)
            {
            }

            protected override CodeDependency CreateDependencyFromRow(object[] row)
            {
                // The revision id is always the initial value, since the query does not read one;
                // the runtime flag comes from row[5].
                return new CodeDependency(CreateSpecAndQNameFromRowEntries(row[4], row[3]), SemanticRevisionId.InitialValue, ConvertToBool(row[5]));
            }
        }

        #endregion

        #endregion
    }
}
