namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides the values of the cells of a table.
    /// </summary>
    public interface ITabularDataProvider
    {
        /// <summary>Gets the number of rows.</summary>
        int Rows { get; }

        /// <summary>Gets the number of columns.</summary>
        int Columns { get; }

        /// <summary>Returns the value of a cell.</summary>
        object GetCellValue(int row, int column);

        /// <summary>Sets the value of a cell.</summary>
        void SetCellValue(int row, int column, object value);
    }
}
