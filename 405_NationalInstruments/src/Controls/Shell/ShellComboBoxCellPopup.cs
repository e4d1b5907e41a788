using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Creates a popup control that replicates a ComboBox for a table cell
    /// </summary>
    public class ShellComboBoxCellPopup : ComboBoxPopup
    {
        /// <summary>
        /// Creates a ShellComboBoxCellPopup
        /// </summary>
        /// <param name="table">Table Containing the cell</param>
        /// <param name="cell">Cell containing the extra control</param>
        public ShellComboBoxCellPopup(ITable table, ICell cell) : base(table, cell)
        {
        }

        /// <summary>
        /// Only the control type changes. Everything else about popup behavior is inherited from
        /// ComboBoxPopup.
        /// </summary>
        override protected System.Windows.Controls.ComboBox ConstructComboBox()
        {
            return new ShellComboBox();
        }
    }
}
