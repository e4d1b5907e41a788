using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for DataGridColumnsEditControl.xaml.
    /// </summary>
    public partial class DataGridColumnsEditControl : UserControl,
        ISelectionChangedObserver
    {
        private readonly DataGridDragBehavior _dragHelper;
        private IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnsEditControl"/> class.
        /// </summary>
        public DataGridColumnsEditControl()
        {
            // InitializeComponent must run first so that _dataGrid exists before the drag helper
            // and focus handler are wired to it.
            InitializeComponent();
            // Delete is enabled only while more than one column remains, so the table never
            // reaches zero columns.
            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));
            _dragHelper = new DataGridDragBehavior(_dataGrid);
            _dragHelper.StateChanged += DragBehaviorOnStateChanged;
            _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// Gets or sets the column information to construct the columns of the table from.
        /// </summary>
        public IReadOnlyList<DataGridColumnType> ColumnTypes { get; set; }

        /// <summary>
        /// Resolved lazily on first use because the host is reachable only once the control sits in
        /// the visual tree; stays null if no host is found.
        /// </summary>
        private IScheduledActivityManager ScheduledActivityManager
        {
            get
            {
                if (_scheduledActivityManager == null)
                {
                    _scheduledActivityManager = this.GetHost()?.GetSharedExportedValue<IScheduledActivityManager>();
                }
                return _scheduledActivityManager;
            }
        }

        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                // With no view model, CanExecute keeps its default, so delete is unavailable
                // before Attach or after Detach.
                e.CanExecute = ViewModel.Columns.Count > 1;
            }
        }

        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // Deleting needs a selected row; with nothing selected the command does nothing.
            if (_dataGrid.SelectedItem != null)
            {
                ViewModel.DeleteColumnCommand.Execute(_dataGrid.SelectedItem);
            }
        }

        /// <summary>
        /// Stop ends the drag, Start records the dragged column, and any other state reorders to
        /// the row under the pointer.
        /// </summary>
        private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            if (args.State == DataGridDragState.DragEnded)
            {
                ViewModel.EndDrag();
            }
            else if (args.State == DataGridDragState.DragStarted)
            {
                ViewModel.StartDrag((DataGridColumnDataModel)args.DraggingRow.Item);
            }
            else if (args.OverRow != null)
            {
                var index = args.OverRow.GetIndex();
                // GetIndex returns -1 for a row no longer bound to an item, so such positions are
                // ignored.
                if (index >= 0)
                {
                    ViewModel.DragOver(index);
                }
            }
        }

        private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            // Only move the focus when the new focus is a cell. This avoids problems with drop down controls.
            if (args.NewFocus is DataGridCell cell && !cell.IsReadOnly)
            {
                cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Runs on the preview pass so Return is seen before the editing cell consumes it.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // If done on KeyDown the control
            // will get an empty value and will be unusable
            if (e.Key == Key.Return)
            {
                // Clearing focus commits the pending cell edit before the header is refreshed from
                // the selected row.
                Keyboard.Focus(null);
                ViewModel.UpdateHeader(_dataGrid.SelectedItem);
            }
        }

        /// <summary>
        /// Gets the data model for the editor control.
        /// </summary>
        public DataGridColumnsEditorDataModel ViewModel { get; set; }

        /// <summary>
        /// Handles button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void HandleAdd(object sender, RoutedEventArgs e)
        {
            // The added column is assumed to be appended, so the last entry is the one to edit.
            AddItem();
            var item = ViewModel.Columns.Last();
            BeginEdit(item);
        }

        private void BeginEdit(DataGridColumnDataModel item)
        {
            _dataGrid.ScrollIntoView(item);
            _dataGrid.SelectedItem = item;
            // Deferred so that the row container for the new item has been generated before the
            // cell is looked up; the control may already be gone when it runs.
            ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriority.Normal, "Start edit in new cell.", () =>
            {
                if (_dataGrid == null)
                {
                    return;
                }
                // workaround for CDR591968
                // Start editing on cell at the end
                _dataGrid.CurrentCell = new System.Windows.Controls.DataGridCellInfo(_dataGrid.SelectedItem, _dataGrid.Columns[2]);
                // Start edit in cell
                var draggingRow = _dataGrid.ItemContainerGenerator.ContainerFromItem(_dataGrid.SelectedItem) as DataGridRow;
                // The cell may not exist yet, so focusing is skipped when it is null.
                var cell = NationalInstruments.Controls.Shell.DataGrid.GetCell(_dataGrid, draggingRow, 2);
                cell?.Focus();
            });
        }

        private void AddItem()
        {
            // can be executed because we have always more then one row (display can't do 0 columns)
            // this avoids doubled creation of create identifiers
            ViewModel.AddColumnCommand.Execute(null);
        }

        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first matching data grid view model is edited; with none, the previous view
            // model and DataContext are kept.
            var viewmodel = selectedItems.OfType<LVDataGridViewModelBase>().FirstOrDefault();
            if (viewmodel != null)
            {
                // ImmediateUpdate is set so edits reach the model as they are typed.
                ViewModel = new DataGridColumnsEditorDataModel(viewmodel.Model, ColumnTypes)
                {
                    ImmediateUpdate = true
                };
                DataContext = ViewModel;
            }
        }

        /// <inheritdoc />
        public void Detach()
        {
            if (ViewModel != null)
            {
                // Unhooks the view model's observers so a detached editor stops reacting to model
                // changes.
                ViewModel.RemoveObservers();
            }
            ViewModel = null;
            DataContext = null;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Fixes the viewport size to consider scrollbars when calculating column widths.
            _dataGrid.Width = arrangeBounds.Width;

            return base.ArrangeOverride(arrangeBounds);
        }
    }
}
