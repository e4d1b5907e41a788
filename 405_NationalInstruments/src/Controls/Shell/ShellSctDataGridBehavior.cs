using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Annotations;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.View.Commands;
using NationalInstruments.Controls.Tables.ViewModel;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.DesignSupport;
using NationalInstruments.Core;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Pray this only serves temporarily as a mechanism to get the proper
    /// combo box cell popup that we want.
    /// </summary>
    public class ShellSctDataGridBehavior : SctDataGridBehavior
    {
        /// <summary>
        /// Creates a cell popup to show the extra UI for the specified cell.
        /// </summary>
        /// <param name="table">Table that contains the cell.</param>
        /// <param name="cell">Cell from the table.</param>
        /// <returns>The control that will be shown in a popup.</returns>
        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Only cells that ComboBoxPopup edits get the shell popup. Every other editor comes
            // from the base behavior.
            if (ComboBoxPopup.IsEditorFor(cell))
                return new ShellComboBoxCellPopup(table, cell);

            return base.CreateCellPopup(table, cell);
        }

        /// <summary>
        /// Creates cell adorners to show on the cells.
        /// </summary>
        /// <param name="table">Table that contains the adorned cell.</param>
        /// <param name="adornedElement">Cell element that will be shown.</param>
        public override IEnumerable<CellAdorner> CreateCellAdorners(ITable table, UIElement adornedElement)
        {
            // The active-cell adorner is yielded first, then the combo box adorner, for every
            // cell.
            yield return new ActiveCellsAdorner(table, adornedElement);
            yield return new ShellComboBoxCellAdorner(table, adornedElement);
        }

        /// <summary>
        /// Creates a drag drop handler to manage drag and drop in the SCT.
        /// </summary>
        /// <returns>The drag drop handler.</returns>
        protected override IDragDropHandler CreateDragDropHandler()
        {
            return new ShellSctDragDropHandler(this);
        }

        /// <summary>
        /// Find first cell control in row. If not found return null.
        /// </summary>
        /// <param name="rowIndex">Local row index.</param>
        private DefaultCellControl FindFirstDefaultCellControl(int rowIndex)
        {
            // Only visible cell controls are matched, and the first one whose row view model has
            // the requested local index wins. The result is null if none is realized.
            return DataGrid.FindVisualChildren<DefaultCellControl>().FirstOrDefault(cellControl =>
            {
                if (!cellControl.IsVisible)
                {
                    return false;
                }

                // Controls whose data context is not a PropertyDescriptorDataContext with a row
                // view model are skipped.
                if ((cellControl.DataContext as PropertyDescriptorDataContext)?[nameof(DefaultCellControl.RowViewModel)] is ITableRowViewModel rowViewModel)
                {
                    return rowViewModel.GetLocalIndex() == rowIndex;
                }
                return false;
            });
        }

        /// <summary>
        /// Highlights a cell by flashing it's background
        /// </summary>
        /// <param name="rowIndex">The row in the table</param>
        /// <param name="columnIndex">The column in the table</param>
        public void FlashHighlightCell(int rowIndex, int columnIndex)
        {
            // The focused element is captured before the focus moves, so that it can be restored
            // after the flash.
            var previouslyFocusedElement = System.Windows.Input.Keyboard.FocusedElement;

            // The incoming row index is local and must be converted to the tree-local index before
            // focus is set.
            var treeLocalRowIndex = TableGroupViewModel.LocalToLocalTreebleIndex(rowIndex);
            TableGroupViewModel.SetKeyboardFocus(treeLocalRowIndex, columnIndex);
            // Setting focus here scrolls or realizes the cell; clearing focus right afterwards
            // keeps it from staying on the table.
            System.Windows.Input.Keyboard.ClearFocus();

            // We need to return focus to the previously focused element after the animation completes.
            // Using Dispatcher.BeginInvoke (even with DispatcherPriority.ApplicationIdle or DispatcherPriority.SystemIdle)
            // fails intermittently in unit tests. Dispatcher.Invoke is not reliable even with synchronous priority.
            DataGrid.GetHost().GetSharedExportedValue<ScheduledActivityManager>()
                    .RunUIActivityAsync("Highlight row in table",
                                         () =>
                                         {
                                             // The cell control is looked up inside the scheduled
                                             // activity, after the focus change has had time to
                                             // realize it.
                                             var cellControl = FindFirstDefaultCellControl(rowIndex);
                                             System.Windows.Input.Keyboard.Focus(previouslyFocusedElement);

                                             // If the row is still not visible or realized, the
                                             // focus is restored but no flash happens.
                                             if (cellControl != null)
                                             {
                                                 cellControl.FlashFrameworkElement();
                                             }
                                         })
                    .IgnoreAwait();
        }
    }
}
