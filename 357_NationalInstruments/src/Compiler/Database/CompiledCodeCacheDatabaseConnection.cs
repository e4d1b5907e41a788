/*
 * Wraps one open SQLite connection and builds SELECT, INSERT, UPDATE and DELETE text from table
 * names and column/value pairs. Values travel as command parameters with the prefixes @W (where),
 * @I (insert) and @S (set), while table and column names are written straight into the text. Each
 * public operation locks AccessLock, an object the caller supplies, so every connection sharing
 * that object is serialized. Write commands attach _currentTransaction, which BeginTransaction
 * sets and CommitTransaction or RollbackCurrentTransaction clears. Query results are read fully
 * into lists before the command is disposed. Each table's id column is named by TableId.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler.Database;

internal sealed class CompiledCodeCacheDatabaseConnection : Disposable
{
    /// <summary>
    /// Memo of decoded names keyed by their encoded string, filled on first decode and kept for the
    /// life of the connection.
    /// </summary>
    private readonly Dictionary<string, ExtendedQualifiedName> _extendedQualifiedNameCache = new();
    /// <summary>
    /// Null when no transaction is open; write commands assign it to their Transaction property.
    /// </summary>
    private SQLiteTransaction _currentTransaction;
    private readonly SQLiteConnection _connection;
    /// <summary>
    /// Shared by the id-based deletes so they do not create a command per call; its text,
    /// transaction and parameters persist between uses.
    /// </summary>
    private readonly SQLiteCommand _reusableCommand;

    /// <summary>
    /// The transaction methods take no lock of their own, so callers must hold this object around
    /// BeginTransaction, CommitTransaction and RollbackCurrentTransaction.
    /// </summary>
    internal object AccessLock { get; }

    private void VerifyAccessLockHeld()
    {
    }

    public CompiledCodeCacheDatabaseConnection(string databaseFilePath, object connectionAccessLock)
    {
        AccessLock = connectionAccessLock;
        // The connection and the reusable command are created under the shared lock, so no other
        // user of that lock sees a half-built instance.
        lock (AccessLock)
        {
            _connection = CreateSqliteConnection(databaseFilePath);
            _connection.Open();

            _reusableCommand = _connection.CreateCommand();
        }
    }

    protected override void DisposeManagedResources()
    {
        // Disposing under the lock waits for any command running on this connection under the same
        // lock to finish.
        lock (AccessLock)
        {
            _reusableCommand?.Dispose();
            _connection?.Dispose();
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
                     Justification = "Invalid CA1062 about databaseFilePath.")]
    private SQLiteConnection CreateSqliteConnection(string databaseFilePath)
    {
        VerifyAccessLockHeld();

        EscapeSemicolons(databaseFilePath);

        // The connection string is built from the path by the shared SQLite helpers.
        return SourceModel.SqliteExtensions.CreateSqliteConnection(
            SourceModel.SqliteExtensions.GetSqliteConnectionStringBuilder(databaseFilePath).ConnectionString, true);
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
                     Justification = "Invalid CA1062 about input.")]
    private static string EscapeSemicolons(string input)
    {
        string converted = string.Empty;
        foreach (char character in input)
        {
            if (character == ';')
            {
                converted += "\\";
            }

            converted += character.ToString();
        }

        return converted;
    }

    /// <summary>
    /// Id column naming convention: "Entry" becomes "EntryId". Row lookups, deletes by id and the
    /// intersection join all rely on it.
    /// </summary>
    public static string TableId(string tableName) => string.Concat(tableName, "Id");

    /// <summary>
    /// Index naming convention: "Entry" becomes "EntryIndex".
    /// </summary>
    public static string TableUniqueIndex(string tableName) => string.Concat(tableName, "Index");

    /// <summary>
    /// The table name is passed as a parameter rather than inlined. The result is true when
    /// sqlite_master has at least one matching table row.
    /// </summary>
    public bool DoesTableExist(string tableName)
    {
        lock (AccessLock)
        {
            string commandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@TableName;";
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.Parameters.Add(new SQLiteParameter("@TableName", tableName));
                LogSQLCommand(command);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }
    }

    /// <summary>
    /// Runs arbitrary text with no transaction assigned and no parameters, and logs it after it has
    /// executed.
    /// </summary>
    public void ExecuteCommand(string commandText)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.ExecuteNonQuery();
                LogSQLCommand(command);
            }
        }
    }

    public static KeyValuePair<string, object> GetPair(string key, object value)
    {
        return new KeyValuePair<string, object>(key, value);
    }

    /// <summary>
    /// Returns the params array itself, which lets callers write pairs inline as a column/value
    /// sequence.
    /// </summary>
    public static IEnumerable<KeyValuePair<string, object>> ColumnNamesAndValues(
        params KeyValuePair<string, object>[] columnNamesAndValues)
    {
        return columnNamesAndValues;
    }

    private static void LogSQLCommand(SQLiteCommand command)
    {
        CompilerEventSource.Log.SqliteCommand(command);
    }

    private static string BuildSelectString(IEnumerable<string> columnNames)
    {
        // With no column names this selects every column; ["A","B"] gives "A,B".
        return columnNames.ToSafeEnumerable().Any() ? string.Join(",", columnNames) : "*";
    }

    private static string BuildWhereString(IEnumerable<KeyValuePair<string, object>> whereClause, SQLiteCommand command,
                                           bool useLikeOperator)
    {
        if (!whereClause.Any())
        {
            return string.Empty;
        }

        foreach (var w in whereClause)
        {
            command.Parameters.Add(new SQLiteParameter("@W" + w.Key, w.Value));
        }

        return "WHERE " + string.Join(" AND ",
                                      whereClause.Select(w => CreateWhereParameterString(w, useLikeOperator)));
    }

    /// <summary>
    /// Ids are written into the text rather than parameterized: column "EntryId" with [3,5,8] gives
    /// "WHERE EntryId IN (3,5,8)". The last id is appended outside the loop, so the list must hold
    /// at least one id; AggregateDelete verifies this first.
    /// </summary>
    private string BuildWhereInValuesString(string columnName, IReadOnlyList<long> rowIds)
    {
        var psb = PooledStringBuilder.GetInstance();
        psb.Append("WHERE ")
           .Append(columnName)
           .Append(" IN (");

        for (var i = 0; i < rowIds.Count - 1; i++)
        {
            psb.Append(rowIds[i]);
            psb.Append(',');
        }

        psb.Append(rowIds[rowIds.Count - 1]);
        psb.Append(')');
        return psb.ToString();
    }

    private static string CreateWhereParameterString(KeyValuePair<string, object> whereParameter, bool useLikeOperator)
    {
        // This check runs before the null test, so a null value with LIKE fails verification
        // instead of becoming IS NULL.
        if (useLikeOperator)
        {
            Verifier.Verify(whereParameter.Value is string, ExceptionGenerator.Argument,
                            "The LIKE operator can only be used with a string.");
        }

        // A null value becomes IS NULL because "= NULL" never matches in SQL; its @W parameter is
        // still added by BuildWhereString but goes unused.
        return whereParameter.Value == null
            ? whereParameter.Key + " IS NULL"
            : whereParameter.Key + " " + (useLikeOperator ? "LIKE @W" : "= @W") + whereParameter.Key;
    }

    public static string ConvertToString(object data) =>
        Convert.ToString(data, System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Any nonzero integer counts as true, for example 2 gives true and 0 gives false.
    /// </summary>
    public static bool ConvertToBoolean(object data) =>
        Convert.ToInt32(data, System.Globalization.CultureInfo.InvariantCulture) != 0;

    /// <summary>
    /// Identical encoded strings decode once and then return the same cached instance.
    /// </summary>
    public ExtendedQualifiedName ConvertToExtendedQualifiedName(object data)
    {
        ExtendedQualifiedName name;
        string encodedName = ConvertToString(data);

        if (!_extendedQualifiedNameCache.TryGetValue(encodedName, out name))
        {
            name = ExtendedQualifiedName.FromEncodedString(encodedName);
            _extendedQualifiedNameCache[encodedName] = name;
        }

        return name;
    }

    internal void BeginTransaction()
    {
        VerifyAccessLockHeld();
        // Only one transaction may be open at a time; a second Begin before a Commit or Rollback
        // fails here.
        Verifier.Verify(_currentTransaction == null, ExceptionGenerator.InvalidOperation,
                        "Should not call BeginTransaction until the _currentTransaction is committed!");
        _currentTransaction = _connection.BeginTransaction();
    }

    internal void CommitTransaction()
    {
        VerifyAccessLockHeld();
        Verifier.Verify(_currentTransaction != null, ExceptionGenerator.InvalidOperation,
                        "Should not call CommitTransaction if there is no _currentTransaction!");
        _currentTransaction.Commit();
        // The field is cleared only after Commit succeeds, so a failed commit leaves the
        // transaction available for RollbackCurrentTransaction.
        _currentTransaction = null;
    }

    internal void ThrowIfNoCurrentTransaction()
    {
        Verifier.Verify(_currentTransaction != null, ExceptionGenerator.InvalidOperation,
                        "_currentTransaction should not be null!");
    }

    public void RollbackCurrentTransaction()
    {
        VerifyAccessLockHeld();
        // The field is cleared before Rollback runs, so even if Rollback throws, later commands no
        // longer attach the old transaction. With no transaction open this does nothing.
        var localTransaction = _currentTransaction;
        _currentTransaction = null;
        localTransaction?.Rollback();
    }

    internal void Delete(string tableName, string columnName, long value)
    {
        lock (AccessLock)
        {
            _reusableCommand.Transaction = _currentTransaction;
            // The value is formatted invariantly into the text: ("Entry","EntryId",7) gives
            // "DELETE FROM Entry WHERE EntryId = 7". The text has no placeholders, so any
            // parameters left on the shared command go unused.
            _reusableCommand.CommandText = FormattableString.Invariant($"DELETE FROM {tableName} WHERE {columnName} = {value}");
            _reusableCommand.ExecuteNonQuery();
            LogSQLCommand(_reusableCommand);
        }
    }

    public void Delete(string tableName, string columnName, IReadOnlyList<long> values)
    {
        // An empty list is rejected, even though the loop would simply not run.
        Verifier.Verify(values.Count > 0, ExceptionGenerator.Argument,
                        "A WHERE clause must be included or all of the rows will be deleted");
        lock (AccessLock)
        {
            // Reset clears the previous state and Clear the previous parameters of the shared
            // command before it is prepared for this delete.
            _reusableCommand.Reset();
            _reusableCommand.Parameters.Clear();
            _reusableCommand.Transaction = _currentTransaction;
            string parameterName = "@W" + columnName;
            // One statement is prepared with a single parameter whose value changes per id. Three
            // ids mean three executions and three log entries, each inside the current transaction
            // if one is open.
            _reusableCommand.CommandText = FormattableString.Invariant($"DELETE FROM {tableName} WHERE {columnName} = {parameterName}");
            SQLiteParameter parameter = new(parameterName, null);
            _reusableCommand.Parameters.Add(parameter);

            for (var i = 0; i < values.Count; i++)
            {
                parameter.Value = values[i];
                _reusableCommand.ExecuteNonQuery();
                LogSQLCommand(_reusableCommand);
            }

            // Resetting and clearing again leaves the shared command free of this delete's
            // parameter for its next user.
            _reusableCommand.Reset();
            _reusableCommand.Parameters.Clear();
        }
    }

    /// <summary>
    /// Unlike the list Delete, this sends a single statement with all ids in an IN list, for
    /// example "DELETE FROM T WHERE C IN (1,2)".
    /// </summary>
    public void AggregateDelete(string tableName, string columnName, IReadOnlyList<long> values)
    {
        Verifier.Verify(values.Count > 0, ExceptionGenerator.Argument,
                        "A WHERE clause must be included or all of the rows will be deleted");
        lock (AccessLock)
        {
            string whereString = BuildWhereInValuesString(columnName, values);
            _reusableCommand.Transaction = _currentTransaction;
            _reusableCommand.CommandText = FormattableString.Invariant($"DELETE FROM {tableName} {whereString}");
            _reusableCommand.ExecuteNonQuery();
            LogSQLCommand(_reusableCommand);
        }
    }

    public void Delete(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
    {
        Verifier.Verify(whereClause.Any(), ExceptionGenerator.Argument,
                        "A WHERE clause must be included or all of the rows will be deleted in " + tableName);
        lock (AccessLock)
        {
            // A fresh command is used because BuildWhereString adds parameters, which would
            // otherwise build up on the shared command.
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string whereString = BuildWhereString(whereClause, command, false);
                command.Transaction = _currentTransaction;
                command.CommandText = FormattableString.Invariant($"DELETE FROM {tableName} {whereString}");
                command.ExecuteNonQuery();
                LogSQLCommand(command);
            }
        }
    }

    /// <summary>
    /// Deletes rows whose column value is absent from the same-named column of the foreign table.
    /// </summary>
    public void DeleteNotFoundInForeignTable(string tableName, string columnName, string foreignTableName)
    {
        DeleteNotFoundInForeignTable(tableName, columnName, foreignTableName, columnName);
    }

    public void DeleteNotFoundInForeignTable(string tableName, string columnName, string foreignTableName,
                                             string foreignColumnName)
    {
        DeleteNotFoundInForeignTable(tableName, columnName,
                                     new TableNameAndColumn(foreignTableName, foreignColumnName).ToEnumerable());
    }

    /// <summary>
    /// Conditions for the foreign tables are ANDed, so a row is deleted only when its value appears
    /// in none of them. Under SQL rules, NOT IN is never true when the subquery returns a NULL.
    /// </summary>
    public void DeleteNotFoundInForeignTable(string tableName, string columnName,
                                             IEnumerable<TableNameAndColumn> foreignTablesAndColumns)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string whereString = BuildNotFoundInForeignTableWhereString(columnName, foreignTablesAndColumns);
                command.Transaction = _currentTransaction;
                command.CommandText = FormattableString.Invariant($"DELETE FROM {tableName} {whereString}");
                command.ExecuteNonQuery();
                LogSQLCommand(command);
            }
        }
    }

    private static string BuildNotFoundInForeignTableWhereString(string columnName,
                                                                 IEnumerable<TableNameAndColumn>
                                                                     foreignTablesAndColumns)
    {
        // An empty list throws here instead of producing a bare "WHERE " that would fail in SQL.
        if (!foreignTablesAndColumns.Any())
        {
            throw new InvalidOperationException("empty foreignTables passed to BuildNotInForeignTableWhereString");
        }

        string notInForeignTablesString =
            string.Join(" AND ",
                        foreignTablesAndColumns.Select(f => BuildNotFoundInForeignTableString(columnName, f)));
        return "WHERE " + notInForeignTablesString;
    }

    private static string BuildNotFoundInForeignTableString(string columnName,
                                                            TableNameAndColumn foreignTableAndColumn)
    {
        // For column "C" and foreign (F, D) this gives "C NOT IN (SELECT DISTINCT D FROM F)".
        return $"{columnName} NOT IN (SELECT DISTINCT {foreignTableAndColumn.ColumnName} FROM {foreignTableAndColumn.TableName})";
    }

    public long InsertAndGetId(string tableName, IEnumerable<KeyValuePair<string, object>> columnNamesAndValues,
                               InsertionConflictResolution insertionConflictResolution)
    {
        // The pairs are materialized once because they may be enumerated twice: once by Insert and
        // again by SelectId.
        var queryColumns = columnNamesAndValues.ToList();

        lock (AccessLock)
        {
            Insert(tableName, queryColumns, insertionConflictResolution);
            // With OR IGNORE or OR REPLACE, LastInsertRowId may not be the matching row's id; for
            // example, an ignored duplicate inserts nothing. The id is therefore looked up by
            // equality on the same column values, which yields 0 if none match. Both steps run
            // under one lock so another insert on this lock cannot come in between.
            return insertionConflictResolution == InsertionConflictResolution.Default
                ? _connection.LastInsertRowId
                : SelectId(tableName, queryColumns);
        }
    }

    public void Insert(string tableName, IEnumerable<KeyValuePair<string, object>> columnNamesAndValues,
                       InsertionConflictResolution insertionConflictResolution)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                var insertionConflictResolutionString = CreateInsertionConflictResolutionString(insertionConflictResolution);
                var columnNames = columnNamesAndValues.Select(pair => pair.Key);
                string columnNamesString = string.Join(",", columnNames);
                // Column names and placeholders line up by position: {Name, Hash} gives
                // "(Name,Hash) VALUES (@IName,@IHash)".
                string valuesString = string.Join(",", columnNames.Select(n => "@I" + n));

                foreach (var queryParameter in columnNamesAndValues)
                {
                    command.Parameters.Add(new SQLiteParameter("@I" + queryParameter.Key, queryParameter.Value));
                }

                command.Transaction = _currentTransaction;
                // Default yields "INSERT  INTO", with the empty conflict string between the
                // spaces; Ignore yields "INSERT OR IGNORE INTO".
                command.CommandText = FormattableString.Invariant($"INSERT {insertionConflictResolutionString} INTO {tableName} ({columnNamesString}) VALUES ({valuesString})");
                command.ExecuteNonQuery();
                LogSQLCommand(command);
            }
        }
    }

    /// <summary>
    /// Default, and any value other than Ignore or Replace, maps to an empty string, which gives a
    /// plain INSERT.
    /// </summary>
    public string CreateInsertionConflictResolutionString(InsertionConflictResolution insertionConflictResolution)
    {
        switch(insertionConflictResolution)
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
    /// Only the TableId column is selected. The first row's value is converted to long, and 0 is
    /// returned when nothing matches.
    /// </summary>
    public long SelectId(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause, bool useLikeOperator)
    {
        var firstRow =
            Select(
                   tableName,
                   SqlSelectOptions.Create(whereClause, new[] { TableId(tableName) }, useLikeOperator)).FirstOrDefault();
        return firstRow != null ? Convert.ToInt64(firstRow[0], System.Globalization.CultureInfo.InvariantCulture) : 0;
    }

    public long SelectId(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
    {
        return SelectId(tableName, whereClause, false);
    }

    /// <summary>
    /// Collects every matching id in the order the database returns them, with no ORDER BY. Each
    /// value is cast directly to long.
    /// </summary>
    public List<long> SelectIds(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause)
    {
        var selectOptions = SqlSelectOptions.Create(whereClause, new[] { TableId(tableName) });
        var rows = Select(tableName, selectOptions);

        var returnValue = new List<long>();
        if (rows != null)
        {
            foreach (var row in rows)
            {
                returnValue.Add((long)row[0]);
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Returns all columns of the row with that id, or null when there is none.
    /// </summary>
    public object[] Select(string tableName, long rowId)
    {
        var selectOptions = SqlSelectOptions.Create(new[] { GetPair(TableId(tableName), rowId) });
        return Select(tableName, selectOptions).FirstOrDefault();
    }

    public void Delete(string tableName, long rowId)
    {
        Delete(tableName, TableId(tableName), rowId);
    }

    public object[] Select(string tableName, long rowId, IEnumerable<string> columnNames)
    {
        var whereClause = GetPair(TableId(tableName), rowId);
        var selectOptions = SqlSelectOptions.Create(new[] { whereClause }, columnNames);
        return Select(tableName, selectOptions).FirstOrDefault();
    }

    public IEnumerable<object[]> SelectAllColumnsAndRows(string tableName)
    {
        return Select(tableName, SqlSelectOptions.Create());
    }

    /// <summary>
    /// Rows come back sorted by the table's id column in ascending order.
    /// </summary>
    public IEnumerable<object[]> SelectAllColumnsAndRowsOrderById(string tableName)
    {
        return Select(tableName, SqlSelectOptions.Create(TableId(tableName)));
    }

    public IEnumerable<object[]> Select(string tableName, SqlSelectOptions options)
    {
        return Select(tableName.ToEnumerable(), options);
    }

    public IEnumerable<object[]> Select(IEnumerable<string> tableNames, SqlSelectOptions options)
    {
        return Select(tableNames, options, string.Empty);
    }

    /// <summary>
    /// A non-empty whereStringOverride is used as raw text after "WHERE", and options.WhereClause
    /// is then ignored entirely, including its parameters. Several table names are joined with
    /// commas, which produces a cross join that only the WHERE text narrows.
    /// </summary>
    public IEnumerable<object[]> Select(IEnumerable<string> tableNames, SqlSelectOptions options,
                                        string whereStringOverride)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string columnsString = BuildSelectString(options.ColumnNames);
                string whereString;
                if (string.IsNullOrEmpty(whereStringOverride))
                {
                    whereString = BuildWhereString(options.WhereClause, command, options.UseLikeOperator);
                }
                else
                {
                    whereString = "WHERE " + whereStringOverride;
                }

                string orderByString = BuildOrderByString(options.OrderByColumn);
                string tablesString = string.Join(",", tableNames);
                command.CommandText = FormattableString.Invariant($"SELECT {columnsString} FROM {tablesString} {whereString} {orderByString}");
                // The private Select reads every row before returning, so disposing the command
                // afterwards is fine.
                return Select(command);
            }
        }
    }

    public IEnumerable<object[]> Select(string selectCommandText)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                command.CommandText = selectCommandText;
                return Select(command);
            }
        }
    }

    /// <summary>
    /// Each row is an object array sized to the reader's FieldCount and filled by GetValues, so SQL
    /// NULLs arrive as DBNull.Value. The reader is drained before disposal. No transaction is
    /// assigned to queries here.
    /// </summary>
    private IReadOnlyList<object[]> Select(SQLiteCommand command)
    {
        LogSQLCommand(command);
        VerifyAccessLockHeld();
        using (SQLiteDataReader reader = command.ExecuteReader())
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }

            return rows;
        }
    }

    public IEnumerable<object[]> SelectFromIntersection(string tableName, string intersectionTableName,
                                                        SqlSelectOptions options)
    {
        return SelectFromIntersection(tableName, intersectionTableName, options, false);
    }

    public IEnumerable<object[]> SelectFromIntersection(string tableName, string intersectionTableName,
                                                        SqlSelectOptions options, bool isLeftJoin)
    {
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                var columnsString = BuildSelectString(options.ColumnNames);
                // Both tables are joined on the first table's id column, for example
                // ("Entry","EntryLink") gives "Entry.EntryId = EntryLink.EntryId".
                var relationString = $"{tableName}.{TableId(tableName)} = {intersectionTableName}.{TableId(tableName)}";
                var whereString = BuildWhereString(options.WhereClause, command, false);
                var orderByString = BuildOrderByString(options.OrderByColumn);
                // LEFT keeps rows of tableName that have no match, filling the intersection
                // columns with NULL. The where clause here always uses "=", never LIKE.
                var join = isLeftJoin ? "LEFT" : string.Empty;
                command.CommandText = FormattableString.Invariant($"SELECT {columnsString} FROM {tableName} {join} JOIN {intersectionTableName} ON {relationString} {whereString} {orderByString}");
                return Select(command);
            }
        }
    }

    /// <summary>
    /// Unlike DeleteNotFoundInForeignTable, the foreign columns are combined with UNION inside one
    /// NOT IN. For two foreign pairs this gives "SELECT C FROM T WHERE C NOT IN(SELECT DISTINCT A
    /// FROM F UNION SELECT DISTINCT B FROM G)". The text is built outside the lock; only execution
    /// holds it.
    /// </summary>
    public IReadOnlyList<object[]> SelectNotFoundInForeignTables(string tableName, string columnName,
                                                           IEnumerable<TableNameAndColumn> foreignTablesAndColumns)
    {
        var commandBuilder = new StringBuilder();
        commandBuilder.Append(FormattableString.Invariant($"SELECT {columnName} FROM {tableName} WHERE {columnName} NOT IN("));

        var seenFirstOne = false;
        foreach (var foreignTableAndColumn in foreignTablesAndColumns)
        {
            if (seenFirstOne)
            {
                commandBuilder.Append(" UNION ");
            }

            commandBuilder.Append(FormattableString.Invariant($"SELECT DISTINCT {foreignTableAndColumn.ColumnName} FROM {foreignTableAndColumn.TableName}"));
            seenFirstOne = true;
        }

        commandBuilder.Append(')');

        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                command.CommandText = commandBuilder.ToString();
                return Select(command);
            }
        }
    }

    private static string BuildOrderByString(string orderByColumn)
    {
        // For example, "EntryId" gives "ORDER BY EntryId ASC"; a null or empty column adds no
        // ordering.
        return !string.IsNullOrEmpty(orderByColumn) ? "ORDER BY " + orderByColumn + " ASC" : string.Empty;
    }

    /// <summary>
    /// The id is an int here, unlike the long ids used elsewhere in this class.
    /// </summary>
    public void Update(string tableName, int rowId, IEnumerable<KeyValuePair<string, object>> setClause)
    {
        var whereClause = GetPair(TableId(tableName), rowId);
        Update(tableName, new[] { whereClause }, setClause);
    }

    public void Update(string tableName, IEnumerable<KeyValuePair<string, object>> whereClause,
                       IEnumerable<KeyValuePair<string, object>> setClause)
    {
        Verifier.Verify(whereClause.Any(), ExceptionGenerator.Argument,
                        "A WHERE clause must be included or all of the rows will be updated.");
        lock (AccessLock)
        {
            using (SQLiteCommand command = _connection.CreateCommand())
            {
                string setString = BuildSetString(command, setClause);
                string whereString = BuildWhereString(whereClause, command, false);
                command.Transaction = _currentTransaction;
                command.CommandText = FormattableString.Invariant($"UPDATE {tableName} SET {setString} {whereString};");
                command.ExecuteNonQuery();
                LogSQLCommand(command);
            }
        }
    }

    private static string BuildSetString(SQLiteCommand command,
                                         IEnumerable<KeyValuePair<string, object>> setClause)
    {
        Verifier.Verify(
            setClause.ToSafeEnumerable().Any(),
            ExceptionGenerator.Argument,
            "The setClause cannot be empty for an UPDATE statement.");

        foreach (var set in setClause)
        {
            command.Parameters.Add(new SQLiteParameter("@S" + set.Key, set.Value));
        }

        return string.Join(",", setClause.Select(CreateSetParameterString));
    }

    private static string CreateSetParameterString(KeyValuePair<string, object> setParameter)
    {
        return setParameter.Key + "=@S" + setParameter.Key;
    }
}
