using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides the cells and headers of a <see cref="TabularView"/>; its row and column counts are those of the data it
    /// provides (the data grid implements them once, as <see cref="ITabularDataProvider"/>'s).
    /// </summary>
    public interface ITabularCellContentProvider : ITabularDataProvider
    {
        /// <summary>Occurs when the cells changed so that the rendered viewport is no longer valid.</summary>
        event System.EventHandler InvalidateViewportRender;

        /// <summary>Gets whether navigation and selection stop at the last row or column of the data.</summary>
        TrimToDataModes TrimToData { get; }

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

        /// <summary>Returns the loader of the visual of a row header.</summary>
        TabularCellLoader GetRowHeaderTemplate(int row);

        /// <summary>Returns the data context of a row header.</summary>
        IProvideTabularCellDataKey GetRowHeaderDataContext(int row);

        /// <summary>Returns the loader of the visual of a column header.</summary>
        TabularCellLoader GetColumnHeaderTemplate(int column);

        /// <summary>Returns the data context of a column header.</summary>
        IProvideTabularCellDataKey GetColumnHeaderDataContext(int column);
    }
}
