using System.Collections.Generic;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// How a template lays out its parts: the ratios of its column widths and row heights, and the
    /// cells in template part order (written new from the template layouts that create and read it).
    /// </summary>
    public class TemplateGridLayoutData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateGridLayoutData"/> class.
        /// </summary>
        public TemplateGridLayoutData(List<double> rowHeights, List<double> columnWidths, List<LayoutCell> cells)
        {
            ColumnWidths = columnWidths;
            RowHeights = rowHeights;
            Cells = cells;
        }

        /// <summary>
        /// Gets the ratios of the column widths.
        /// </summary>
        public List<double> ColumnWidths { get; private set; }

        /// <summary>
        /// Gets the ratios of the row heights.
        /// </summary>
        public List<double> RowHeights { get; private set; }

        /// <summary>
        /// Gets the cells, in template part order.
        /// </summary>
        public List<LayoutCell> Cells { get; private set; }
    }
}
