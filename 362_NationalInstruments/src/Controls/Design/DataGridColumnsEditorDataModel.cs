using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Provides the data model for the DataGridColumnsEditor component
    /// </summary>
    public class DataGridColumnsEditorDataModel : INotifyPropertyChanged, IModelObserver
    {
        private ICommand _deleteColumnCommand;
        private ICommand _addColumnCommand;
        private ObservableCollection<DataGridColumnDataModel> _columns;
        private int _currentIndex = -1;
        private InteractiveTransactionHelper _transactionHelper;
        private DataGridColumnDataModel _draggingItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnsEditorDataModel"/> class
        /// </summary>
        /// <param name="columnTypes">The possible column types to represent inside of the editor</param>
        public DataGridColumnsEditorDataModel(UIModel source, IReadOnlyList<DataGridColumnType> columnTypes)
        {
            Model = source as LVDataGridModelBase;
            ColumnTypes = columnTypes;
            source.GetModelNotificationManager().AddObserver(source, this);
        }

        #region collection editor methods

        private void ColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Need to update the model element if the collection is modified while editing
            if (_currentIndex == -1 && Columns.Count > 0)
            {
                _currentIndex = 0;
            }
            // Only moves are pushed to the model here; adds and removes do their own model updates
            // in AddColumn and DeleteColumn.
            if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Move && ImmediateUpdate)
            {
                UpdateModelElements();
            }
        }

        private void OnColumnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var columnDataModel = sender as DataGridColumnDataModel;
            if (columnDataModel != null)
            {
                // The column type and the header are applied together with the data type
                // regeneration, so one undo step reverts all three.
                using (var transaction = ((Element)columnDataModel.ColumnModel).TransactionManager.BeginTransaction("Update column from data model", TransactionPurpose.User))
                {
                    columnDataModel.SetColumnType(columnDataModel.ColumnType);
                    columnDataModel.ColumnModel.Header = columnDataModel.Header;
                    Model.RegenerateDataType();
                    transaction.Commit();
                }
            }
        }
        #endregion

        #region Bound public members

        /// <summary>
        /// Gets the collection of columns to display in the ListBox
        /// </summary>
        public ObservableCollection<DataGridColumnDataModel> Columns
        {
            get
            {
                // The list is built lazily from the model and rebuilt after ModelPropertyChanged
                // clears it; it stays null while there is no grid model.
                if ((_columns == null) && (Model != null))
                {
                    _columns = new ObservableCollection<DataGridColumnDataModel>();
                    foreach (LVDataGridColumnModel column in Model.Columns)
                    {
                        var dataGridColumn = new DataGridColumnDataModel(column, ColumnTypes);
                        _columns.Add(dataGridColumn);
                        dataGridColumn.PropertyChanged += OnColumnPropertyChanged;
                    }
                    // The handler is attached only after the initial fill, so building the list
                    // does not count as an edit.
                    Columns.CollectionChanged += ColumnsCollectionChanged;
                }
                return _columns;
            }
        }

        /// <summary>
        /// Gets the transaction manager
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return Model.TransactionManager; }
        }

        /// <summary>
        /// Gets or sets the index of the currently selected column
        /// </summary>
        public int CurrentElementIndex
        {
            get
            {
                return _currentIndex;
            }

            set
            {
                if (_currentIndex != value)
                {
                    _currentIndex = value;
                    RaisePropertyChanged("CurrentElementIndex");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how the model elements are updated
        /// </summary>
        public bool ImmediateUpdate { get; set; }

        /// <summary>
        /// Gets the list of possible column types
        /// </summary>
        public IReadOnlyList<DataGridColumnType> ColumnTypes { get; private set; }

        /// <summary>
        /// Updates the underlying data model
        /// </summary>
        /// <param name="selection">currently selected item</param>
        public void UpdateHeader(object selection)
        {
            if (ImmediateUpdate)
            {
                // When ImmediateUpdate is false, edited headers stay in the data models and are
                // not written here.
                using (var transaction = TransactionManager.BeginTransaction("Update Data Grid Column Header", TransactionPurpose.User))
                {
                    foreach (var column in Columns)
                    {
                        column.ColumnModel.Header = column.Header;
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets a command to add a column to the collection
        /// </summary>
        public ICommand AddColumnCommand
        {
            get { return _addColumnCommand ?? (_addColumnCommand = new RelayCommand(_ => AddColumn())); }
        }

        /// <summary>
        /// Add a column to the collection
        /// </summary>
        private void AddColumn()
        {
            // The column is added to the editor list first so that its selection index is known
            // before the model transaction runs.
            var newColumn = GetNextColumn(Columns);
            Columns.Add(newColumn);
            CurrentElementIndex = Columns.Count - 1;
            newColumn.PropertyChanged += OnColumnPropertyChanged;

            using (var transaction = TransactionManager.BeginTransaction("Add column", TransactionPurpose.User))
            {
                Model.InsertColumn(newColumn.ColumnModel, newColumn.ColumnModel.Index);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets a command to remove a column to the collection
        /// </summary>
        public ICommand DeleteColumnCommand
        {
            // The last column cannot be deleted, so the grid always keeps at least one.
            get { return _deleteColumnCommand ?? (_deleteColumnCommand = new RelayCommand(DeleteColumn, CanDeleteColumn)); }
        }

        /// <summary>
        /// Returns true when there are at least two columns
        /// </summary>
        /// <param name="selection">currently selected item</param>
        private bool CanDeleteColumn(object selection)
        {
            return Columns.Count > 1;
        }

        /// <summary>
        /// Delete the selected column
        /// </summary>
        /// <param name="selection">currently selected item</param>
        private void DeleteColumn(object selection)
        {
            var selectedColumn = (DataGridColumnDataModel)selection;
            var indexToDelete = Columns.IndexOf(selectedColumn);
            selectedColumn.PropertyChanged -= OnColumnPropertyChanged;
            // The index is taken before removal because the same position is passed to
            // Model.RemoveColumn.
            Columns.RemoveAt(indexToDelete);

            //Selection logic
            var isLastElement = Columns.Count == indexToDelete;
            // Selection stays at the same position; if the last column was removed it moves to the
            // new last column, so removing column 2 of 3 selects column 1.
            CurrentElementIndex = isLastElement ? Columns.Count - 1 : indexToDelete;

            using (var transaction = TransactionManager.BeginTransaction("Remove column", TransactionPurpose.User))
            {
                Model.RemoveColumn(indexToDelete);
                transaction.Commit();
            }
        }

        #endregion

        #region Additional Model Observers

        /// <summary>
        /// Handles the ModelPropertyChanged event for the source model.
        /// </summary>
        /// <param name="modelElement">The LVDataGridColumn model.</param>
        /// <param name="propertyName">The name of the property that was modified on the model.</param>
        /// <param name="transactionItem">The transaction associated with the property changed.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A type change replaces the column elements, so the cached list is dropped and built
            // again on the next read of Columns.
            if (propertyName == "Type")
            {
                RemoveColumnListeners();
                _columns = null;

                RaisePropertyChanged("Columns");

            }
        }

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
        }

        /// <inheritdoc /> 
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion

        #region Private members

        private void UpdateModelElements()
        {
            ITransactionManager transactionManager = TransactionManager;
            var purpose = TransactionPurpose.User;
            // During a drag, the updates join the open interactive transaction instead of becoming
            // separate user undo steps.
            if (_transactionHelper != null)
            {
                purpose = TransactionPurpose.InteractiveOperation;
            }

            using (var transaction = transactionManager.BeginTransaction("Update Data Grid Columns", purpose))
            {
                //Update header
                using (var transactionRename = transactionManager.BeginTransaction("Rename Data Grid Columns", purpose))
                {
                    foreach (var column in Columns)
                    {
                        column.ColumnModel.Header = column.Header;
                    }
                    transactionRename.Commit();
                }

                //Update order
                using (var transactionReorder = transactionManager.BeginTransaction("Reorder Data Grid Columns", purpose))
                {
                    int count = 0;
                    foreach (DataGridColumnDataModel column in Columns)
                    {
                        // Each column is moved to its position in the editor list in turn, so
                        // after column k the first k+1 model columns match the list.
                        Model.MoveColumn(column.ColumnModel.Index, count);
                        count++;
                    }
                    transactionReorder.Commit();
                }
                transaction.Commit();
            }
        }
        
        /// <summary>
        /// Returns the source model for this data model
        /// </summary>
        public LVDataGridModelBase Model { get; }

        /// <inheritdoc />
        public void RemoveObservers()
        {
            var model = Model;
            model.GetModelNotificationManager()?.RemoveObserver(model, this);
            RemoveColumnListeners();
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary> Raises the <see cref="PropertyChanged" /> event for a specific property.</summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Defaults values for column
        private DataGridColumnDataModel GetNextColumn(ObservableCollection<DataGridColumnDataModel> itemsList)
        {
            var count = itemsList.Count;
            DataGridColumnType type = ColumnTypes.First();

            LVDataGridColumnModel columnModel = Model.CreateColumnModel();
            columnModel.ColumnElement = type.ElementFactoryMethod(ElementCreateInfo.ForNew);
            columnModel.ContentFont = Model.Font;
            columnModel.Header = NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(Columns.Select(x => x.Header), type.Label);
            columnModel.Index = count;
            columnModel.Width = LVDataGridModelBase.DefaultDataGridColumnWidth;
            // New columns are editable only for a grid that is an input control.
            columnModel.IsReadOnly = Model.Directionality != Directionality.Input;
            return new DataGridColumnDataModel(columnModel, ColumnTypes);
        }

        private void RemoveColumnListeners()
        {
            if (_columns != null)
            {
                foreach (DataGridColumnDataModel column in _columns)
                {
                    column.PropertyChanged -= OnColumnPropertyChanged;
                }
                _columns.CollectionChanged -= ColumnsCollectionChanged;
            }
        }

        private ICompletedTransaction LastTransaction { get; set; }

        /// <summary>
        /// Callback signaling down of the columns list 
        /// </summary>
        public void EndDrag()
        {
            // Committing the interactive transaction turns all intermediate reorders into one undo
            // step.
            if (_transactionHelper != null)
            {
                LastTransaction = null;
                TransactionManager.EndInteractiveTransaction(_transactionHelper, cancel: false);
                _transactionHelper = null;
            }
        }
        /// <summary>
        /// Callback hooked on the list of columns signaling a drag operation
        /// on the list has started
        /// </summary>
        public void StartDrag(DataGridColumnDataModel item)
        {
            _draggingItem = item;
            // Only one drag may be in progress; a second StartDrag without EndDrag would replace
            // the helper.
            Log.Assert(1846069954, _transactionHelper == null, "Should be null");
            _transactionHelper = new InteractiveTransactionHelper();
            TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
        }

        /// <summary>
        /// Callback hooked on the list of columns signaling the dragging operatino on the list 
        /// has hover over a given column hoving this allows to reodered the underlying 
        /// model source so the drag UI approximates the reordering before committing the 
        /// transaction
        /// </summary>
        public void DragOver(int overIndex)
        {
            int currentIndex = Columns.IndexOf(Columns.First(
                model => model.ColumnModel == _draggingItem.ColumnModel));
            if (overIndex == currentIndex)
                return;

            // Reverting the previous preview and applying the new move form one atomic action, so
            // each hover shows a single reorder measured from the original order.
            using (TransactionManager.BeginAtomicAction())
            {
                if (LastTransaction != null)
                {
                    // ask the transaction to revert itself back to the state
                    // BEFORE the last reordering was done
                    LastTransaction.RevertCommittedNestedTransaction();
                    LastTransaction = null;
                    // The revert restores the original order, so the dragged item's index must be
                    // found again before moving.
                    currentIndex = Columns.IndexOf(Columns.First(
                        model => model.ColumnModel == _draggingItem.ColumnModel));
                }
                using (var trans = TransactionManager.BeginTransaction("Reorder Columns",
                    TransactionPurpose.InteractiveOperation))
                {
                    // Moving the list raises ColumnsCollectionChanged, which writes the new order
                    // to the model when ImmediateUpdate is set.
                    Columns.Move(currentIndex, overIndex);
                    LastTransaction = trans.Commit();
                }
            }
        }
        #endregion
    }
}
