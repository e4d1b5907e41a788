using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Defines how to work with the default edit control of a data grid. 
    /// </summary>
    public class DataGridEditControlInteractor
    {
        private readonly IDataGridEditControlInteractorTarget _target;
        private readonly ShellDataGrid _dataGrid;
        private IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Creates an interactor for a data grid's default edit control.
        /// </summary>
        public DataGridEditControlInteractor(IDataGridEditControlInteractorTarget target)
        {
            _target = target;
            _dataGrid = target.DataGrid;
        }

        /// <summary>
        /// Gets the scheduled activity manager associated with the data grid context.
        /// </summary>
        private IScheduledActivityManager ScheduledActivityManager => _scheduledActivityManager ??=
                            _dataGrid.GetHost()?.GetSharedExportedValue<IScheduledActivityManager>();

        /// <summary>
        /// Performs a default interaction based on the given key down event data.
        /// </summary>
        public void ExecuteKeyDownInteraction(KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                var shiftModifier = KeyboardHelpers.IsShiftKeyDown();
                // Enter on the last editable row, without Shift, asks the target for a new
                // editable item and starts editing it instead of moving the selection.
                if (_dataGrid.SelectedItem == _target.EditableItems.Last() && !shiftModifier)
                {
                    // Focus is cleared first so the cell being edited commits before the new item
                    // is created.
                    Keyboard.Focus(null);
                    var newItem = _target.GetEditableItem();
                    BeginEdit(newItem.Item1, newItem.Item2);
                }
                else if (_dataGrid.CurrentColumn != null)
                {
                    var newColumn = _dataGrid.Columns.IndexOf(_dataGrid.CurrentColumn);

                    // Shift+Enter moves up and stops at row 0; plain Enter moves down one row, and
                    // the column stays the same.
                    _dataGrid.SelectedIndex = shiftModifier
                        ? Math.Max(_dataGrid.SelectedIndex - 1, 0)
                        : _dataGrid.SelectedIndex + 1;

                    BeginEdit(_dataGrid.SelectedItem, newColumn);
                }
                else
                {
                    // Without a current column there is no cell to move to, so the key is left
                    // unhandled for other handlers.
                    return;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Performs a default interaction based on the given key up event data.
        /// </summary>
        public void ExecuteKeyUpInteraction(KeyEventArgs e)
        {
            // Enter key-up is always swallowed to match the key-down handling, so the grid does
            // not act on the release as well.
            e.Handled = (e.Key == Key.Enter || e.Key == Key.Return);
        }

        /// <summary>
        /// Sets focus and selection state of the DataGrid item and begins editing of column cell.
        /// </summary>
        public void BeginEdit(object item, int column)
        {
            _dataGrid.ScrollIntoView(item);
            _dataGrid.SelectedItem = item;

            // The cell lookup is deferred to the UI activity queue because the row container for a
            // newly selected or scrolled item may not be generated yet.
            AsyncHelpers.IgnoreAwait(ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriority.Normal, "Start edit in new cell.", () =>
            {
                if (_dataGrid == null)
                {
                    return;
                }
                var row = _dataGrid.ItemContainerGenerator.ContainerFromItem(_dataGrid.SelectedItem) as DataGridRow;
                var cell = _dataGrid.GetCell(row, column);
                if (cell != null)
                {
                    cell.Focus();

                    // Moving focus down from the cell passes it into the cell's content, which
                    // starts the edit there.
                    cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
                }
            }));
        }
    }
}
