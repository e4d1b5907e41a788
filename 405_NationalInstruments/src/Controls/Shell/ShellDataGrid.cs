using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The data grid of the shell's editors (configuration tables, item lists with delete and reorder columns).
    /// </summary>
    public class ShellDataGrid : DataGrid
    {
        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellDataGrid));

        /// <summary>
        /// Gets or sets the command's parameter (338's load channel list binds its rows to it).
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets the cell of a row in a column, or null when the row or the column isn't there (a row not generated yet).
        /// </summary>
        /// <param name="row">The row's container.</param>
        /// <param name="column">The index of the column.</param>
        /// <returns>The cell, or null.</returns>
        public DataGridCell GetCell(DataGridRow row, int column)
        {
            if (row == null || column < 0 || column >= Columns.Count)
            {
                return null;
            }
            return Columns[column].GetCellContent(row)?.Parent as DataGridCell;
        }
    }
}
