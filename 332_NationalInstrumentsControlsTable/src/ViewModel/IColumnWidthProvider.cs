using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Provides a method for getting column widths.
    /// </summary>
    public interface IColumnWidthProvider
    {
        /// <summary>
        /// Gets the width of the given column.
        /// </summary>
        /// <param name="column">The column index.</param>
        /// <returns>The width of the column.</returns>
        double GetColumnWidth(int column);
    }
}
