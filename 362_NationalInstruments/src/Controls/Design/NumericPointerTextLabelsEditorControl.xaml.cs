using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The dialog that edits scale labels
    /// </summary>
    public partial class NumericPointerTextLabelsEditorControl : UserControl, ISelectionChangedObserver, IDataGridEditControlInteractorTarget
    {
        /// <summary>
        /// Routes the control's key events and edit requests to the grid; it calls back through the
        /// IDataGridEditControlInteractorTarget members below.
        /// </summary>
        private readonly DataGridEditControlInteractor _dataGridInteractor;
        public NumericPointerTextLabelsEditorDataModel ViewModel { get; set; }

        /// <summary>
        /// Create a new instance of the NumericPointerTextLabelsEditorControl
        /// </summary>
        public NumericPointerTextLabelsEditorControl()
        {
            InitializeComponent();
            // Row deletion goes through this command binding because the grid itself has
            // CanUserDeleteRows set to false.
            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));
            _dataGridInteractor = new DataGridEditControlInteractor(this);
        }

        /// <summary>
        /// Attach ViewModel to selected object.
        /// </summary>
        /// <param name="selectedItems">Selected ViewModel.</param>
        /// <param name="host">required host for IViewModelFactory.</param>
        /// <param name="site">DocumentEditSite of the owning editor.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Legacy code")]
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first NumericPointerViewModel in the selection is edited. If none is
            // selected, the previous ViewModel and DataContext stay as they were.
            var numericPointerViewModel = selectedItems.FirstOrDefault(n => n is NumericPointerViewModel);
            if (numericPointerViewModel != null)
            {
                ViewModel = new NumericPointerTextLabelsEditorDataModel((NumericPointerViewModel)numericPointerViewModel);
                DataContext = ViewModel;
            }
        }

        /// <summary>
        /// Detach ViewModel from visual.
        /// </summary>
        public void Detach()
        {
            if (ViewModel != null)
            {
                // Observers are removed before the references are cleared, so a detached editor no
                // longer receives model changes.
                ViewModel.RemoveObservers();
            }
            DataContext = null;
            ViewModel = null;
        }

        /// <summary>
        /// Override ArrangeOverride to make the DataGrid stretch to the arranged width
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Sets the grid width explicitly because a vertical StackPanel lets its children size
            // to content.
            _dataGrid.Width = arrangeBounds.Width;

            return base.ArrangeOverride(arrangeBounds);
        }


        /// <summary>
        /// Responds to a key being released on the editor control.
        /// </summary>
        /// <param name="e">Information about the key release event.</param>
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            _dataGridInteractor.ExecuteKeyUpInteraction(e);
        }

        /// <summary>
        /// Responds to a key being pressed on the editor control.
        /// </summary>
        /// <param name="e">Information about the key down event.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, then the interactor sees the same event.
            base.OnPreviewKeyDown(e);
            _dataGridInteractor.ExecuteKeyDownInteraction(e);
        }

        /// <summary>
        /// Hands the interactor the concrete grid so it can focus cells and begin edits.
        /// </summary>
        ShellDataGrid IDataGridEditControlInteractorTarget.DataGrid => _dataGrid;

        // editable items.
        IEnumerable<object> IDataGridEditControlInteractorTarget.EditableItems => ViewModel.EditableLabelInfoItems;

        // get editable item and index of column to focus into. value
        Tuple<object, int> IDataGridEditControlInteractorTarget.GetEditableItem()
        {
            // 1 is the index of column to focus into. value column
            return new Tuple<object, int>(GetOrAddItem(), 1);
        }

        // Gets a specified cell as Visual by its DataGrid column and row indexes.
        internal DataGridCell GetCellForTesting(int row, int column)
        {
            // Returns null for indexes out of range, so a bad index never throws.
            if (row < 0 || row > _dataGrid.Items.Count-1)
            {
                return null;
            }
            if (column < 0 || column > _dataGrid.Columns.Count-1)
            {
                return null;
            }
            object rowItem = _dataGrid.Items[row];
            var rowContainer = _dataGrid.ItemContainerGenerator.ContainerFromIndex(row) as DataGridRow;
            if (rowContainer == null)
            {
                // Row containers are virtualized, so an off-screen row has no container until it
                // is scrolled into view.
                _dataGrid.ScrollIntoView(rowItem);
                rowContainer = _dataGrid.ItemContainerGenerator.ContainerFromIndex(row) as DataGridRow;
            }
            if (rowContainer != null)
            {
                return _dataGrid.GetCell(rowContainer, column);
            }
            return null;
        }

        // event handling method that verifies if delete operation will be executed, more than
        // two CustomDivision objects are needed to exist in list
        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Delete is only enabled while more than two rows exist, so at least two rows
                // always remain. With a null ViewModel, CanExecute stays false.
                e.CanExecute = ViewModel.EditableLabelInfoItems.Count > 2;
            }
        }

        // event handling method which will execute delete operation of selected item. 
        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // With no selection the command does nothing.
            if (_dataGrid.SelectedItem != null)
            {
                ViewModel.DeleteItem(_dataGrid.SelectedItem);
            }
        }

        /// <summary>
        /// Event handling method which will add a new item in the label list or an existing one in
        /// case an empty row was introduced by the user.
        /// </summary>
        private void HandleAdd(object sender, RoutedEventArgs e)
        {
            // Editing starts in column 1, the Value column. The Label column is 0.
            CustomDivision itemToEdit = GetOrAddItem();
            // 1 is the index of column to focus into. value column
            _dataGridInteractor.BeginEdit(itemToEdit, 1);
        }

        /// <summary>
        /// Returns an item to be edited. If there are existing items with empty label, returns the
        /// first one. If not, add a new item at the end and returns it.
        /// </summary>
        private CustomDivision GetOrAddItem()
        {
            // An empty list always gets a new item, without the CanAddMoreItems check.
            if (!ViewModel.EditableLabelInfoItems.Any())
            {
                ViewModel.AddItemCommand.Execute(null);
                ViewModel.ValidateData();
                return ViewModel.EditableLabelInfoItems.Last();
            }
            CustomDivision result;
            var lastItemIndex = ViewModel.EditableLabelInfoItems.Count - 1;
            int emptyLabelIndex =
                ViewModel.EditableLabelInfoItems.IndexOf(item => String.IsNullOrEmpty(item.LabelPresenter.ToString()));
            if (emptyLabelIndex >= 0)
            {
                result = ViewModel.EditableLabelInfoItems[emptyLabelIndex];
            }
            else if (!ViewModel.CanAddMoreItems(lastItemIndex))
            {
                result = ViewModel.EditableLabelInfoItems[lastItemIndex];
            }
            else
            {
                ViewModel.AddItemCommand.Execute(null);
                // Data is validated right after each add, before the new last item is returned for
                // editing.
                ViewModel.ValidateData();
                result = ViewModel.EditableLabelInfoItems.Last();
            }
            return result;
        }

        private void DataGridSetupSortDescriptions(object sender, ValueChangingEventArgs<IEnumerable> e)
        {
            var collectionView = e.NewValue as ListCollectionView;
            if (collectionView != null)
            {
                // Applies the view model's value sort whenever the grid receives a new
                // ListCollectionView. Any other collection type stays unsorted.
                collectionView.SortDescriptions.AddRange(ViewModel.ValueSortDescriptions);
            }
        }
    }
}
