/*
 * Code-behind for a data grid that edits a selector's list of items. Attach builds a view model
 * from the selected items through a factory and makes it the DataContext, and Detach releases it.
 * Drag events from a drag helper go to the view model as start, over and end calls, and a delete
 * command is allowed only while more than one item remains. Adding, from the add button or the key
 * interactor, picks a row with GetOrAddItem and then a column with GetColumnIndex. The column
 * choice depends on a flag that GetOrAddItem sets, so the two must be called in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using Button = System.Windows.Controls.Button;
using IViewModel = NationalInstruments.Core.IViewModel;
using ShellDataGrid = NationalInstruments.Controls.Shell.ShellDataGrid;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Interaction logic for SelectorItemsEditControl.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506: Avoid excessive class coupling", Justification = "Part of main odule - unable to refactor off of lumberjack.")]
    public partial class SelectorItemsEditControl : ISelectionChangedObserver, IDataGridEditControlInteractorTarget
    {
        private readonly DataGridDragBehavior _dragHelper;
        /// <summary>
        /// Set by GetOrAddItem when it picks a row whose display value override is empty, and read
        /// right after by GetColumnIndex to send editing to the override column.
        /// </summary>
        private bool _hasEmptyDisplayValueOverride;
        private readonly DataGridEditControlInteractor _dataGridInteractor;

        /// <summary>
        /// Indexes into _dataGrid.Columns; GetOrAddItem and GetColumnIndex read column visibility
        /// by these numbers, so they must match the grid's column order.
        /// </summary>
        internal const int DisplayValueOverrideColumn = 2;
        internal const int RadioButtonGroupValueColumn = 3;
        internal const int DisplayValueColumn = 4;
        internal const int ValueColumn = 5;
        internal const int DeleteColumn = 6;

        private SelectorDataModelFactory DataContextFactory { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorItemsEditControl"/> class.
        /// </summary>
        public SelectorItemsEditControl()
            : this(new SelectorDataModelFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorItemsEditControl"/> class.
        /// </summary>
        /// <param name="dataContextFactory">The data context factory for testing</param>
        public SelectorItemsEditControl(SelectorDataModelFactory dataContextFactory)
        {
            InitializeComponent();
            // The delete-row command from the delete column runs HandleDelete, and HandleCanDelete
            // decides whether it is enabled.
            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));

            _dragHelper = new DataGridDragBehavior(_dataGrid);
            _dragHelper.StateChanged += DragBehaviorOnStateChanged;

            // The interactor is given this control as its target and calls back through the
            // explicit interface members at the end of the class.
            _dataGridInteractor = new DataGridEditControlInteractor(this);

            DataContextFactory = dataContextFactory;
        }

        internal void ShowDisplayValueOverrideColumn(bool isVisible)
        {
            // The override column and the radio button group value column are always shown or
            // hidden together.
            _displayValueOverrideColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            _radioButtonGroupValueColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        internal void ShowDisplayValueColumn(bool isVisible)
        {
            _displayValueColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal void ShowValueColumn(bool isVisible)
        {
            _valueColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal void ShowDeleteColumn(bool isVisible)
        {
            _deleteColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal void ShowReorderColumn(bool isVisible)
        {
            _reorderColumn.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        internal void ValueColumnIsString(bool isString)
        {
            if (isString)
            {
                // Star widths are shares of the leftover width, so a string value column gets 1.5
                // shares and a numeric one 0.4.
                _valueColumn.Width = new DataGridLength(1.5, DataGridLengthUnitType.Star);
            }
            else
            {
                _valueColumn.Width = new DataGridLength(.4, DataGridLengthUnitType.Star);
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            _dataGridInteractor?.ExecuteKeyUpInteraction(e);
        }

        /// <inheritdoc />
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, then the interactor sees the key.
            base.OnPreviewKeyDown(e);
            _dataGridInteractor?.ExecuteKeyDownInteraction(e);
        }

        private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            // Any state other than ended or started is handled as a move over a row.
            if (args.State == DataGridDragState.DragEnded)
            {
                ViewModel.EndDrag();
            }
            else if (args.State == DataGridDragState.DragStarted)
            {
                ViewModel.StartDrag((SelectorInfoDataModel)args.DraggingRow.Item);
            }
            else
            {
                var overRowId = args.OverRow;
                if (overRowId != null)
                {
                    var index = overRowId.GetIndex();
                    // A negative index from GetIndex is ignored, so the view model only gets real
                    // row positions.
                    if (index >= 0)
                    {
                        ViewModel.DragOver(index); // The index we're dragging over.
                    }
                }
            }
        }

        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // With no view model, CanExecute keeps its default of false.
            if (ViewModel != null)
            {
                // Deleting is refused when one item is left, so the grid never becomes empty
                // through this command.
                e.CanExecute = ViewModel.EditableSelectorInfoItems.Count > 1;
            }
        }

        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // Only the selected row is deleted; with no selection the command does nothing.
            if (_dataGrid.SelectedItem != null) // don't delete nothing!
            {
                ViewModel.DeleteItem(_dataGrid.SelectedItem);
            }
        }

        public SelectorItemsEditControlDataModel? ViewModel { get; set; }
        private void HandleAdd(object sender, System.Windows.RoutedEventArgs e)
        {
            // The row must be chosen first, because it sets the flag that GetColumnIndex reads.
            SelectorInfoDataModel newItem = GetOrAddItem();
            var columnIndex = GetColumnIndex();
            _dataGridInteractor?.BeginEdit(newItem, columnIndex);
        }

        /// <summary>
        /// GetCellForTesting
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>DataGridCell</returns>
        internal DataGridCell? GetCellForTesting(int row, int column)
        {
            // A row or column outside the grid gives null; with 3 items, row 3 returns null.
            if (row < 0 || row > _dataGrid.Items.Count - 1)
            {
                return null;
            }

            if (column < 0 || column > _dataGrid.Columns.Count - 1)
            {
                return null;
            }

            var itemForRow = _dataGrid.Items[row];
            var containerForRow = _dataGrid.ItemContainerGenerator.ContainerFromIndex(row) as DataGridRow;
            // A virtualized row has no container until it is scrolled into view, so the lookup is
            // tried once more after scrolling.
            if (containerForRow == null)
            {
                _dataGrid.ScrollIntoView(itemForRow);
                containerForRow = _dataGrid.ItemContainerGenerator.ContainerFromIndex(row) as DataGridRow;
            }

            if (containerForRow != null)
            {
                return NationalInstruments.Controls.Shell.DataGrid.GetCell(_dataGrid, containerForRow, column);
            }

            return null;
        }

        /// <summary>
        /// Method attempts to return an empty row if one exists.
        /// If not it will add a new row and return that.
        /// </summary>
        private SelectorInfoDataModel GetOrAddItem()
        {
            // Reset on each call so a flag from an earlier row does not carry over.
            _hasEmptyDisplayValueOverride = false;
            var lastIndex = ViewModel.EditableSelectorInfoItems.Count - 1;
            SelectorInfoDataModel itemToEdit;
            // The order is: the first row with an empty display value, then the first row with an
            // empty override (searched only if there is no such row and the override column is
            // visible), then the last row if no more items are allowed, and otherwise a new row.
            // For display values "A" and "", row 1 is returned and nothing is added.
            var firstEmptyIndex = ViewModel.EditableSelectorInfoItems.IndexOf(infoItem => infoItem.DisplayValue.ToString().IsEmpty());
            var displayOverrideIndex = -1;
            if (firstEmptyIndex < 0 && _dataGrid.Columns[DisplayValueOverrideColumn].Visibility == System.Windows.Visibility.Visible)
            {
                displayOverrideIndex = ViewModel.EditableSelectorInfoItems.IndexOf(infoItem => infoItem.DisplayValueOverride.ToString().IsEmpty());
            }
            if (displayOverrideIndex >= 0)
            {
                _hasEmptyDisplayValueOverride = true;
            }

            if (firstEmptyIndex >= 0)
            {
                itemToEdit = ViewModel.EditableSelectorInfoItems[firstEmptyIndex];
            }
            else if (displayOverrideIndex >= 0)
            {
                itemToEdit = ViewModel.EditableSelectorInfoItems[displayOverrideIndex];
            }
            else if (!ViewModel.CanAddMoreItems(lastIndex))  // if enum type, limit the items to amount of items in type, enables the DataGrid rows to expand
            {
                itemToEdit = ViewModel.EditableSelectorInfoItems[lastIndex];
            }
            else
            {
                // The new item is validated at once, and Last() is taken as the item just added.
                ViewModel.AddItemCommand.Execute(null);
                ViewModel.ValidateData();
                itemToEdit = ViewModel.EditableSelectorInfoItems.Last();
            }

            return itemToEdit;
        }

        private int GetColumnIndex()
        {
            // If the display value column is visible, editing starts there. Otherwise it starts in
            // the radio button group value column when values can be edited and the row was not
            // chosen for an empty override. In all other cases it starts in the override column.
            if (_dataGrid.Columns[DisplayValueColumn].Visibility == System.Windows.Visibility.Visible)
            {
                return DisplayValueColumn;
            }
            else if (ViewModel.AllowValueEdits && !_hasEmptyDisplayValueOverride)
            {
                return RadioButtonGroupValueColumn;
            }

            return DisplayValueOverrideColumn;
        }

        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Each attach replaces the view model and rebinds the grid to the new one.
            ViewModel = DataContextFactory.CreateDataContext(selectedItems);
            DataContext = ViewModel;
        }

        /// <inheritdoc />
        public void Detach()
        {
            if (ViewModel != null)
            {
                // The view model's dependencies are released before the references are cleared, so
                // the bindings drop the old model.
                ViewModel.RemoveDependencies();
            }

            ViewModel = null;
            DataContext = null;
        }

        /// <inheritdoc />
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            // The grid is pinned to the arranged width so its star columns share the control's
            // width.
            _dataGrid.Width = arrangeBounds.Width;
            return base.ArrangeOverride(arrangeBounds);
        }

        ShellDataGrid IDataGridEditControlInteractorTarget.DataGrid => _dataGrid;

        IEnumerable<object> IDataGridEditControlInteractorTarget.EditableItems => ViewModel.EditableSelectorInfoItems;
        /// <summary>
        /// Uses the same row and column choice as the add button and hands the pair to the
        /// interactor.
        /// </summary>
        Tuple<object, int> IDataGridEditControlInteractorTarget.GetEditableItem()
        {
            SelectorInfoDataModel item = GetOrAddItem();
            var columnIndex = GetColumnIndex();
            return new Tuple<object, int>(item, columnIndex);
        }
    }
}
