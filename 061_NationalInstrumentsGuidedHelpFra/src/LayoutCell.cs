namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A cell of a template layout grid: its column and row and how many of each it spans (written
    /// new from the template layouts that create and read it).
    /// </summary>
    public class LayoutCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutCell"/> class.
        /// </summary>
        public LayoutCell(int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            Column = column;
            Row = row;
            ColumnSpan = columnSpan;
            RowSpan = rowSpan;
        }

        /// <summary>
        /// Gets the column of the cell.
        /// </summary>
        public int Column { get; private set; }

        /// <summary>
        /// Gets the row of the cell.
        /// </summary>
        public int Row { get; private set; }

        /// <summary>
        /// Gets the number of columns the cell spans.
        /// </summary>
        public int ColumnSpan { get; private set; }

        /// <summary>
        /// Gets the number of rows the cell spans.
        /// </summary>
        public int RowSpan { get; private set; }
    }
}
