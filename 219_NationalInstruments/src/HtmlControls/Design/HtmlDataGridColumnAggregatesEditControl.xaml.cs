/*
 * A WPF editor that lists a grid column's aggregates and lets the user add, delete, reorder and
 * configure them, handing each model change to HtmlDataGridColumnAggregatesDataModel. Attach must
 * run first: it builds that data model for the selected column and makes it the DataContext, and
 * Detach destroys it again. Drag states reported by DataGridDragBehavior become StartDrag,
 * DragOver and EndDrag calls, so one drag is one interactive transaction. After an add, the new
 * row's cell is focused in a later background dispatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Interaction logic for HtmlDataGridColumnAggregatesEditControl.xaml
    /// </summary>
    public partial class HtmlDataGridColumnAggregatesEditControl : ISelectionChangedObserver
    {
        /// <summary>
        /// Index into _dataGrid.Columns of the cell that BeginEdit selects and focuses, so the grid
        /// needs at least four columns.
        /// </summary>
        private const int FirstNameColumnIndex = 3;

        private DataGridDragBehavior _dragHelper;
        private HtmlDataGridColumnViewModel _columnViewModel;
        private ICommand _addCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnAggregatesEditControl"/> class.
        /// </summary>
        public HtmlDataGridColumnAggregatesEditControl()
        {
            InitializeComponent();

            // The delete-row command acts on the row that is selected in the grid.
            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete));

            _dragHelper = new DataGridDragBehavior(_dataGrid);
            _dragHelper.StateChanged += DragBehaviorOnStateChanged;
            _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // The data model removes the row from its collection and then removes the aggregate
            // from the model in one user transaction.
            ViewModel.DeleteAggregate((HtmlDataGridColumnAggregateDataModel)_dataGrid.SelectedItem);
        }

        private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            // StartDrag opens the interactive transaction and asserts that none is open, so
            // DragStarted must come before any DragOver and DragEnded must close it.
            if (args.State == DataGridDragState.DragEnded)
            {
                ViewModel.EndDrag();
            }
            else if (args.State == DataGridDragState.DragStarted)
            {
                ViewModel.StartDrag((HtmlDataGridColumnAggregateDataModel)args.DraggingRow.Item);
            }
            else if (args.OverRow != null)
            {
                // GetIndex gives -1 for a row the grid does not hold; such rows are ignored.
                int overIndex = args.OverRow.GetIndex();
                if (overIndex >= 0)
                {
                    ViewModel.DragOver(overIndex);
                }
            }
        }

        private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            var newCell = args.NewFocus as DataGridCell;
            // Read-only cells keep focus; an editable cell passes focus on to the next element in
            // traversal order.
            if (newCell != null && !newCell.IsReadOnly)
            {
                newCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Return)
            {
                // Clearing keyboard focus on Return takes focus away from whatever editor holds
                // it.
                Keyboard.Focus(null);
            }
        }

        /// <summary>
        /// Gets or sets the data model
        /// </summary>
        public HtmlDataGridColumnAggregatesDataModel ViewModel { get; set; }

        /// <summary>
        /// Gets the add command.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                if (_addCommand == null)
                {
                    // Created once; the command stays disabled until HandleCanAdd returns true.
                    _addCommand = new RelayCommand(HandleAdd, HandleCanAdd);
                }

                return _addCommand;
            }
        }

        private bool HandleCanAdd(object arg)
        {
            if (ViewModel != null)
            {
                // Adding is blocked while any aggregate has type None, or once there are as many
                // aggregates as aggregate types; for example, with five types and five aggregates
                // the method returns false.
                var noneExists = ViewModel.Aggregates.Where(a => a.AggregateType == HtmlDataGridColumnAggregateType.None).Any();
                return !noneExists && ViewModel.Aggregates.Count < HtmlDataGridColumnAggregateTypes.AllAggregateTypes.Count();
            }
            return false;
        }

        private void HandleAdd(object arg)
        {
            ViewModel.AddAggregate();
            // AddAggregate appends the new item to Aggregates, so Last() is that item.
            var item = ViewModel.Aggregates.Last();
            BeginEdit(item);
        }

        private void BeginEdit(HtmlDataGridColumnAggregateDataModel item)
        {
            _dataGrid.ScrollIntoView(item);
            _dataGrid.SelectedItem = item;

            // At background priority the grid has generated a row for the new item, so
            // ContainerFromItem can find it; if the selection was cleared in the meantime, the
            // added item is used instead.
            PlatformSupport.BeginInvokeBackground(Dispatcher, delegate
            {
                object selectedItem = _dataGrid.SelectedItem ?? item;
                _dataGrid.CurrentCell = new DataGridCellInfo(selectedItem, _dataGrid.Columns[FirstNameColumnIndex]);
                DataGridRow row = _dataGrid.ItemContainerGenerator.ContainerFromItem(selectedItem) as DataGridRow;
                DataGridCell cell = NationalInstruments.Controls.Shell.DataGrid.GetCell(_dataGrid, row, FirstNameColumnIndex);
                if (cell != null)
                {
                    cell.Focus();
                }
            });
        }

        /// <summary>
        /// Attaches this instance.
        /// </summary>
        /// <param name="selectedItems">The selected items.</param>
        /// <param name="host"></param>
        /// /// <param name="site"></param>
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first grid in the selection is used; with no grid, no selected column, or a
            // column of another type, ViewModel and DataContext keep their earlier values.
            HtmlDataGridViewModel gridElement = selectedItems.OfType<HtmlDataGridViewModel>().FirstOrDefault();

            if (gridElement != null && gridElement.SelectedColumn != null)
            {
                HtmlDataGridColumnModel column = gridElement.SelectedColumn as HtmlDataGridColumnModel;
                if (column != null)
                {
                    // OnConfigureClicked uses this view model to reach the edit site and the edit
                    // control.
                    _columnViewModel = (HtmlDataGridColumnViewModel)gridElement.EditControl.TryGetViewModelForModel(column);
                    ViewModel = new HtmlDataGridColumnAggregatesDataModel(column);
                    DataContext = ViewModel;
                }
            }
        }

        /// <summary>
        /// Detaches this instance.
        /// </summary>
        public void Detach()
        {
            if (ViewModel != null)
            {
                // Destroy unregisters the data model from the column's and the aggregates'
                // notification managers, so it stops receiving model changes.
                ViewModel.Destroy();
                ViewModel = null;
            }
            _columnViewModel = null;
            DataContext = null;
        }

        private void OnConfigureClicked(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            HtmlDataGridColumnAggregateDataModel model = (HtmlDataGridColumnAggregateDataModel)button.DataContext;
            // Shows the configuration pane tool window; if it holds a ConfigurationPaneControl, a
            // popup pane opens at the clicked button for the view model of that row's aggregate.
            PlatformVisual configurationPaneRoot = _columnViewModel.EditSite.RootEditSite.ShowToolWindow(SelectionConfigurationPaneWindowType.WindowId, true);
            if (!configurationPaneRoot.IsEmpty)
            {
                ConfigurationPaneControl control = configurationPaneRoot.AsType<ConfigurationPaneControl>();
                if (control != null)
                {
                    control.ViewModel.ShowPopupConfigurationPane(button, _columnViewModel.EditControl.TryGetViewModelForModel(model.AggregateModel));
                }
            }
        }
    }
}
