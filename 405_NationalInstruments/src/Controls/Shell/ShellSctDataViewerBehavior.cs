using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The shell's behavior for the data viewer generation of the scalable configuration table
    /// (the counterpart of <see cref="ShellSctDataGridBehavior"/>): combo box cells are edited in a
    /// <see cref="ShellSctComboBoxCellPopup"/> and drag and drop is handled by a <see cref="ShellSctDragDropHandler"/>.
    /// </summary>
    public class ShellSctDataViewerBehavior : SctDataViewerBehavior
    {
        /// <summary>
        /// Creates a cell popup to show the extra UI for the specified cell.
        /// </summary>
        /// <param name="table">Table that contains the cell.</param>
        /// <param name="cell">Cell from the table.</param>
        /// <returns>The control that will be shown in a popup.</returns>
        public override ICellPopup CreateCellPopup(IScalableConfigurationTable table, ICell cell)
        {
            if (ComboBoxPopup.IsEditorFor(cell))
            {
                return new ShellSctComboBoxCellPopup(table, cell);
            }
            return base.CreateCellPopup(table, cell);
        }

        /// <summary>
        /// Creates a drag drop handler to manage drag and drop in the SCT.
        /// </summary>
        /// <returns>The drag drop handler.</returns>
        protected override IDragDropHandler CreateDragDropHandler()
        {
            return new ShellSctDragDropHandler(this);
        }
    }
}
