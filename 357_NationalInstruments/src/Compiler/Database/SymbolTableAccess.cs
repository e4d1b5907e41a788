/*
 * Stores and reads compiler symbols as rows of key, value and type text in one SQL table, with
 * each row known by an autoincrement id. A symbol is written by turning it into three column-value
 * pairs. It is read back by walking a row's columns in the fixed key, value, type order and
 * parsing the type text into the SymbolType enum. Intersection loads join this table with another
 * table through the connection, giving either a symbol table keyed by name or pairs of the joined
 * id and the symbol. Rows are removed by id, by a full three-column match, or when no foreign
 * table references them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using static NationalInstruments.Compiler.Database.CompiledCodeCacheDatabaseConnection;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Interacts with a SQLLite database set up via <see cref="CompiledCodeCacheDatabaseSchema"/>.
    /// </summary>
    internal sealed class SymbolTableAccess
    {
        #region Fields
        public const string TableName = "Symbol";
        /// <summary>
        /// Used both as the primary key column in the CREATE TABLE statement and as the id column
        /// for deletes by id.
        /// </summary>
        public static readonly string TableId = CompiledCodeCacheDatabaseConnection.TableId(TableName);

        private const string SymbolKey = "SymbolKey";
        private const string SymbolValue = "SymbolValue";
        private const string SymbolType = "SymbolType";
        private readonly CompiledCodeCacheDatabaseConnection _connection;
        private readonly ForeignReferenceManager _referenceManager;

        /// <summary>
        /// The UNIQUE constraint spans all three columns, so only a symbol identical in key, value
        /// and type counts as a duplicate; the unique index covers the same columns in the same
        /// order.
        /// </summary>
        internal static readonly string TableCreationSql =

// SQLDB
#pragma warning disable format
$@"
CREATE TABLE IF NOT EXISTS {TableName} (
    {TableId} INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    {SymbolKey} TEXT NOT NULL,
    {SymbolValue} TEXT NOT NULL,
    {SymbolType} TEXT NOT NULL,
    UNIQUE ({SymbolKey}, {SymbolValue}, {SymbolType})
);
CREATE UNIQUE INDEX IF NOT EXISTS SymbolIndex on {TableName} ({SymbolKey} ASC, {SymbolValue} ASC, {SymbolType} ASC);";
#pragma warning restore format
        #endregion

        // SQLDB
        private IReadOnlyList<string> ColumnNames { get; } = new string[] { SymbolKey, SymbolValue, SymbolType };

        #region Construction
        /// <summary>
        /// The reference manager is used only by DeleteUnused.
        /// </summary>
        public SymbolTableAccess(CompiledCodeCacheDatabaseConnection connection, ForeignReferenceManager referenceManager)
        {
            _connection = connection;
            _referenceManager = referenceManager;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Matches on all three columns, so two symbols that differ only in type have different
        /// ids.
        /// </summary>
        public long GetSymbolId(Symbol symbol)
        {
            return _connection.SelectId(TableName, GetNameValuePairsForSymbol(symbol));
        }

        public Symbol? LoadSymbol(long symbolId)
        {
            // Columns come back in ColumnNames order, which is the key, value, type order that the
            // row overload of LoadSymbol consumes.
            var symbolRow = _connection.Select(TableName, symbolId, ColumnNames);

            if (symbolRow is null)
            {
                return null;
            }

            return LoadSymbol(symbolRow);
        }
        
        /// <summary>
        /// Rows are joined with the intersection table and filtered by the single wherePair. When
        /// two rows share a name, the later row overwrites the earlier one in the table. With no
        /// rows, the shared empty read-only table is returned and no new table is built.
        /// </summary>
        public IReadOnlySymbolTable LoadSymbolsFromIntersection(string intersectionTableName, KeyValuePair<string,object?>  wherePair)
        {
            var options = SqlSelectOptions.Create(new[] { wherePair }, ColumnNames);
            var allMatchingSymbols = _connection.SelectFromIntersection(TableName, intersectionTableName, options);
            if (!allMatchingSymbols.Any())
                return ReadOnlySymbolTable.Empty;

            var symbolTable = SymbolTable.Create();
            foreach (var row in allMatchingSymbols)
            {
                var currentSymbol = LoadSymbol(row);
                symbolTable[currentSymbol.Name] = currentSymbol;
            }

            return symbolTable;
        }

        /// <summary>
        /// This is a lazy iterator: the query runs only when enumeration starts. The referring
        /// column is prepended so that it lands at index 0, ahead of key, value and type.
        /// </summary>
        public IEnumerable<KeyValuePair<long, Symbol>> LoadAllSymbolsFromIntersection(string intersectionTableName, string referTableColumnName)
        {
            var options = SqlSelectOptions.Create(ColumnNames.Prepend(referTableColumnName));

            var allMatchingSymbols = _connection.SelectFromIntersection(TableName, intersectionTableName, options);
            foreach (var row in allMatchingSymbols)
            {
                // The cast throws if the first column is not a long; Skip(1) leaves the three
                // symbol columns.
                var joinedId = (long)row[0];
                var symbol = LoadSymbol(row.Skip(1));

                yield return new KeyValuePair<long, Symbol>(joinedId, symbol);
            }
        }

        /// <summary>
        /// Consumes exactly three values in key, value, type order and ignores any after them. For
        /// example, a joined row (7, "a", "b", typeText) reaches here as ("a", "b", typeText),
        /// giving key "a", value "b" and a type parsed from typeText.
        /// </summary>
        private static Symbol LoadSymbol(IEnumerable<object> row)
        {
            using var enumerator = row.GetEnumerator();

            var key = ReadStringAndAdvance(enumerator);
            var value = ReadStringAndAdvance(enumerator);
            var type = ReadCompilerSymbolTypeAndAdvance(enumerator);
            
            return new Symbol(key, value, type);
        }


        /// <param name="symbol">
        /// The symbol to save to the database.
        /// </param>
        /// <returns>
        /// The symbol ID for the given symbol, whether newly added or not.
        /// </returns>
        public long SaveSymbol(Symbol symbol)
        {
            // There is a uniqueness constraint in the database schema; the database will take care
            // of not adding a duplicate symbol
            return _connection.InsertAndGetId(TableName, GetNameValuePairsForSymbol(symbol), InsertionConflictResolution.Ignore);
        }

        /// <summary>
        /// Delete a symbol based on its id.
        /// </summary>
        /// <param name="symbolId">The id of the symbol of interest.</param>
        public void DeleteSymbol(long symbolId)
        {
            // Deletes by primary key; SQLite AUTOINCREMENT does not hand a deleted id to a later
            // insert.
            _connection.Delete(TableName, TableId, symbolId);
        }

        /// <summary>
        /// Delete a symbol based on its name.
        /// </summary>
        /// <param name="symbol">The symbol of interest.</param>
        public void DeleteSymbol(Symbol symbol)
        {
            // Uses the same three pairs as saving and id lookup, so it removes only the row that
            // matches exactly.
            _connection.Delete(TableName, GetNameValuePairsForSymbol(symbol));
        }

        public void DeleteUnused()
        {
            // Removes symbol rows that the reference manager finds unreferenced by any foreign
            // table.
            _referenceManager.DeleteNotReferencedInForeignTables(TableName);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Pairs are built in key, value, type order. The type is passed as the SymbolType value
        /// itself, and reading parses the stored text with Enum.Parse, which accepts a member name
        /// or a numeric string.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object?>> GetNameValuePairsForSymbol(Symbol symbol)
        {
            var keyPair = GetPair(SymbolKey, symbol.Name);
            var valuePair = GetPair(SymbolValue, symbol.Value);
            var typePair = GetPair(SymbolType, symbol.SymbolType);
            return new KeyValuePair<string, object?>[] { keyPair, valuePair, typePair };
        }

        private static SymbolType ReadCompilerSymbolTypeAndAdvance(IEnumerator<object?> enumerator)
        {
            return ConvertStringToCompilerSymbolType(ReadStringAndAdvance(enumerator));
        }

        private static SymbolType ReadCompilerSymbolType(object? data)
        {
            return ConvertStringToCompilerSymbolType(ConvertToString(data));
        }

        private static SymbolType ConvertStringToCompilerSymbolType(string data)
        {
            // Letter case is ignored; text that matches no member name and is not numeric throws
            // an ArgumentException.
            return (SymbolType)Enum.Parse(typeof(SymbolType), data, true);
        }

        private static string ConvertToString(object? data)
        {
            return CompiledCodeCacheDatabaseConnection.ConvertToString(data);
        }

        private static string ReadStringAndAdvance(IEnumerator<object?> enumerator)
        {
            // A new enumerator starts before the first element, so the code moves before reading;
            // each call consumes one column.
            enumerator.MoveNext();
            return ConvertToString(enumerator.Current);
        }

        private static KeyValuePair<string, object?> GetPair(string key, object? value)
        {
            return CompiledCodeCacheDatabaseConnection.GetPair(key, value);
        }
        #endregion
    }
}
