using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Makes the data context of a cell or a header of a <see cref="DataGrid"/> column.
    /// </summary>
    public interface ICellDataContextProvider
    {
        /// <summary>Gets the property that holds a cell's value, or null when the provider has none.</summary>
        PropertyDescriptor ValueProperty { get; }

        /// <summary>
        /// Returns the data context of the cell at <paramref name="cellIndex"/>: <paramref name="item"/> is the row's item,
        /// or the column itself for a column header (row index -1).
        /// </summary>
        IProvideTabularCellDataKey GetCellDataContext(object item, TableIndex cellIndex, DataGrid sourceDataGrid);
    }
}
