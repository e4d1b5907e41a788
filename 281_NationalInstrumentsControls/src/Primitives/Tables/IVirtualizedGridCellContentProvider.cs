using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides the cells of a <see cref="VirtualizedGrid"/>: their visuals, data, brushes and sizes.
    /// </summary>
    public interface IVirtualizedGridCellContentProvider
    {
        /// <summary>Gets the number of rows.</summary>
        int Rows { get; }

        /// <summary>Gets the number of columns.</summary>
        int Columns { get; }

        /// <summary>Gets the heights of the rows.</summary>
        ICellLengthManager RowHeightManager { get; }

        /// <summary>Gets the widths of the columns.</summary>
        ICellLengthManager ColumnWidthManager { get; }

        /// <summary>Gets how the rows are sized.</summary>
        ICellLengthBehaviorManager RowHeightBehaviorManager { get; }

        /// <summary>Gets how the columns are sized.</summary>
        ICellLengthBehaviorManager ColumnWidthBehaviorManager { get; }

        /// <summary>Returns the loader of the visual of a cell.</summary>
        TabularCellLoader GetCellTemplate(int row, int column);

        /// <summary>Returns the data context of a cell.</summary>
        IProvideTabularCellDataKey GetCellDataContext(int row, int column);

        /// <summary>Returns the background of a cell.</summary>
        Brush GetCellBackground(int row, int column);

        /// <summary>Returns the border brush of a cell.</summary>
        Brush GetCellBorder(int row, int column);

        /// <summary>Returns the border thickness of a cell.</summary>
        double GetCellBorderThickness(int row, int column);
    }
}
