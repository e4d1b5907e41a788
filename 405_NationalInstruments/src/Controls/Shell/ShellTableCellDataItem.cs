/*
 * Carries a cell's starting column, accumulated indent, definition and row header content to the
 * presenter.
 */
namespace NationalInstruments.Controls.Shell
{
    internal class ShellTableCellDataItem
    {
        public int ColumnIndex { get; set; }
        public double CellIndent { get; set; }
        public ShellTableCellDefinition CellDefinition { get; set; }
        public object Content { get; set; }
    }
}
