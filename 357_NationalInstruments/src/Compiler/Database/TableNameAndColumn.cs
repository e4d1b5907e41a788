/*
 * Pairs a table name with one of its columns, naming the foreign columns for the NOT IN queries.
 */
namespace NationalInstruments.Compiler.Database;

internal struct TableNameAndColumn
{
    public TableNameAndColumn(string tableName, string columnName)
    {
        TableName = tableName;
        ColumnName = columnName;
    }

    public string TableName { get; }

    public string ColumnName { get; }
}
