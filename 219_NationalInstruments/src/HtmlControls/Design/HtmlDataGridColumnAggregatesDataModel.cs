using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Data model for the column summary designer.
    /// </summary>
    public class HtmlDataGridColumnAggregatesDataModel : INotifyPropertyChanged, IModelObserver
    {
        private HtmlDataGridColumnModel _columnModel;
        private HtmlDataGridColumnAggregatesModel _aggregatesModel;
        private ObservableCollection<HtmlDataGridColumnAggregateDataModel> _aggregates;
        /// <summary>
        /// -1 means there is no current aggregate. It is also the value after the only aggregate is
        /// deleted.
        /// </summary>
        private int _currentIndex = -1;
        private InteractiveTransactionHelper _transactionHelper;
        /// <summary>
        /// False while this class writes a change it has already applied to Aggregates, so
        /// ComponentAdded and ComponentRemoved do not apply it a second time.
        /// </summary>
        private bool _updateOnModelAggregatesChange = true;
        /// <summary>
        /// Set by StartDrag and read by every DragOver, which needs it to be non-null.
        /// </summary>
        private HtmlDataGridColumnAggregateDataModel _draggingItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridColumnAggregatesDataModel"/> class.
        /// </summary>
        /// <param name="columnModel">The column.</param>
        public HtmlDataGridColumnAggregatesDataModel(HtmlDataGridColumnModel columnModel)
        {
            _columnModel = columnModel;
            _aggregatesModel = columnModel.Aggregates;
            // Two observers are used: the column, to learn when its whole Aggregates model is
            // replaced, and the aggregates model, to learn of items added or removed there.
            AddAggregatesObserver();
            _columnModel.GetModelNotificationManager().AddObserver(_columnModel, this);
        }

        /// <summary>
        /// Gets the observed column model.
        /// </summary>
        public HtmlDataGridColumnModel ColumnModel
        {
            get { return _columnModel; }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a collection of HtmlDataGridColumnAggregateDataModels that are associated with those in _columnModel, allows access to data directly.
        /// </summary>
        public ObservableCollection<HtmlDataGridColumnAggregateDataModel> Aggregates
        {
            get
            {
                // Built lazily from the column's current aggregates. It stays null after Destroy
                // and is rebuilt after ModelPropertyChanged clears it.
                if (_aggregates == null && _columnModel != null)
                {
                    _aggregates = new ObservableCollection<HtmlDataGridColumnAggregateDataModel>();
                    if (_columnModel.Aggregates != null)
                    {
                        foreach (HtmlDataGridColumnAggregateModel aggregate in _columnModel.Aggregates.Aggregates)
                        {
                            HtmlDataGridColumnAggregateDataModel info = new HtmlDataGridColumnAggregateDataModel(this, aggregate);
                            _aggregates.Add(info);
                            info.PropertyChanged += OnAggregatePropertyChanged;
                        }
                    }
                    // Subscribed after filling, so the initial items never reach
                    // AggregatesCollectionChanged.
                    Aggregates.CollectionChanged += AggregatesCollectionChanged;

                }
                return _aggregates;
            }
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return _columnModel.TransactionManager; }
        }

        /// <summary>
        /// Gets or sets the current element index.
        /// </summary>
        /// <value>
        /// The current element index.
        /// </value>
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
                    OnPropertyChanged(nameof(CurrentElementIndex));
                }
            }
        }

        /// <summary>
        /// Adds the aggregate to the column.
        /// </summary>
        public void AddAggregate()
        {
            if (_aggregatesModel != null)
            {
                HtmlDataGridColumnAggregateModel model = HtmlDataGridColumnAggregateModel.Create(ElementCreateInfo.ForNew);
                // The type is chosen from the aggregates already present, so this call must run
                // before the model is added.
                model.InitializeToFirstUnusedAggregateType(_aggregatesModel);

                HtmlDataGridColumnAggregateDataModel viewModel = new HtmlDataGridColumnAggregateDataModel(this, model);
                // The row is added locally first and the model is written with the flag off, so
                // ComponentAdded does not insert a second row. The model change is one undoable
                // "Add Aggregate" step.
                Aggregates.Add(viewModel);
                this.CurrentElementIndex = this.Aggregates.Count - 1;
                viewModel.PropertyChanged += OnAggregatePropertyChanged;
                _updateOnModelAggregatesChange = false;
                using (IActiveTransaction transaction = _aggregatesModel.TransactionManager.BeginTransaction("Add Aggregate", TransactionPurpose.User))
                {
                    _aggregatesModel.AddAggregate(model);
                    transaction.Commit();
                }
                _updateOnModelAggregatesChange = true;
            }
        }

        /// <summary>
        /// Deletes the aggregate from the column.
        /// </summary>
        /// <param name="info">The aggregate.</param>
        public void DeleteAggregate(HtmlDataGridColumnAggregateDataModel info)
        {
            if (_aggregatesModel != null)
            {
                // info must be in Aggregates. Otherwise IndexOf gives -1 and RemoveAt throws
                // ArgumentOutOfRangeException.
                int index = Aggregates.IndexOf(info);
                Aggregates.RemoveAt(index);
                // The selection stays at the same index, or moves to the new last row when the
                // last row was removed. With three rows, deleting index 2 selects 1 and deleting
                // index 0 selects 0. Deleting the only row gives -1.
                bool last = Aggregates.Count == index;
                this.CurrentElementIndex = last ? Aggregates.Count - 1 : index;
                _updateOnModelAggregatesChange = false;
                using (IActiveTransaction transaction = _aggregatesModel.TransactionManager.BeginTransaction("Remove Aggregate", TransactionPurpose.User))
                {
                    _aggregatesModel.RemoveAggregate(info.AggregateModel);
                    transaction.Commit();
                }
                _updateOnModelAggregatesChange = true;
            }
        }

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public void Destroy()
        {
            // Unhooks both observers. _columnModel is cleared only when a notification manager is
            // found.
            RemoveAggregatesObserver();
            if (_columnModel != null)
            {
                IModelNotificationManager observer = _columnModel.GetModelNotificationManager();
                if (observer != null)
                {
                    observer.RemoveObserver(_columnModel, this);
                    _columnModel = null;
                }
            }
        }

        private void AggregatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The first item gets index 0 through CurrentElementIndex, so PropertyChanged is
            // raised for it.
            if (_currentIndex == -1 && Aggregates.Count > 0)
            {
                CurrentElementIndex = 0;
            }

            // Only moves are written to the model here, since AddAggregate and DeleteAggregate
            // write their own adds and removes. ObservableCollection.Move reports one item at its
            // new index.
            if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Move && e.NewStartingIndex >= 0)
            {
                ITransactionManager trans = _columnModel.TransactionManager;
                // The purpose is Command while a drag's interactive transaction is open and User
                // otherwise.
                TransactionPurpose purpose = _transactionHelper != null ? TransactionPurpose.Command : TransactionPurpose.User;
                _updateOnModelAggregatesChange = false;
                using (IActiveTransaction transaction = trans.BeginTransaction("Update Aggregates", purpose))
                {
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        _aggregatesModel.MoveAggregate(e.NewStartingIndex + i,
                            ((HtmlDataGridColumnAggregateDataModel)e.NewItems[i]).AggregateModel);
                    }
                    transaction.Commit();
                }
                _updateOnModelAggregatesChange = true;
            }
        }

        private void OnAggregatePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only Label and AggregateType are copied into the model, and each change is its own
            // undoable transaction.
            if (args.PropertyName == nameof(HtmlDataGridColumnAggregateDataModel.Label) ||
                args.PropertyName == nameof(HtmlDataGridColumnAggregateDataModel.AggregateType))
            {
                HtmlDataGridColumnAggregateDataModel aggregateItem = (HtmlDataGridColumnAggregateDataModel)sender;
                using (IActiveTransaction transaction = _aggregatesModel.TransactionManager.BeginTransaction("Update Aggregates", TransactionPurpose.User))
                {
                    switch (args.PropertyName)
                    {
                        case nameof(HtmlDataGridColumnAggregateDataModel.Label):
                            aggregateItem.AggregateModel.Label = aggregateItem.Label;
                            break;
                        case nameof(HtmlDataGridColumnAggregateDataModel.AggregateType):
                            aggregateItem.AggregateModel.AggregateType = aggregateItem.AggregateType;
                            break;
                    }
                    transaction.Commit();
                }
            }
        }

        private void AddAggregatesObserver()
        {
            if (_aggregatesModel != null)
            {
                _aggregatesModel.GetModelNotificationManager().AddObserver(_aggregatesModel, this);
            }
        }

        private void RemoveAggregatesObserver()
        {
            if (_aggregatesModel != null)
            {
                IModelNotificationManager observer = _aggregatesModel.GetModelNotificationManager();
                if (observer != null)
                {
                    observer.RemoveObserver(_aggregatesModel, this);
                }
            }
        }

        /// <summary>
        /// ModelPropertyChanged is called when a property has changed in the model.
        /// </summary>
        /// <param name="modelElement">The element that raised the notificaiton.</param>
        /// <param name="propertyName">Name of the property that raised the notification.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement == _columnModel && propertyName == nameof(HtmlDataGridColumnModel.Aggregates))
            {
                // The whole aggregates model was replaced. The observer moves to the new one and
                // the cached collection is dropped, so the raised change makes bindings read a
                // freshly built Aggregates.
                RemoveAggregatesObserver();
                _aggregatesModel = _columnModel.Aggregates;
                AddAggregatesObserver();
                _aggregates = null;
                OnPropertyChanged(nameof(Aggregates));
            }
        }

        /// <summary>
        /// ComponentAdded is called for changes to the list of components.
        /// </summary>
        /// <param name="owner">The owner of the list of components.</param>
        /// <param name="newComponent">New component that was added.</param>
        /// <param name="insertedAtIndex">Index of the new component in its list.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Mirrors inserts made to the model outside this class at the same index, which keeps
            // Aggregates in the model's order.
            if (_updateOnModelAggregatesChange && owner == _aggregatesModel && newComponent is HtmlDataGridColumnAggregateModel)
            {
                HtmlDataGridColumnAggregateDataModel info = new HtmlDataGridColumnAggregateDataModel(this, (HtmlDataGridColumnAggregateModel)newComponent);
                Aggregates.Insert(insertedAtIndex, info);
                info.PropertyChanged += OnAggregatePropertyChanged;
            }
        }

        /// <summary>
        /// ComponentRemoved is called for components removed from a list.
        /// </summary>
        /// <param name="owner">The owner of the list of components.</param>
        /// <param name="oldComponent">The old component that was removed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (_updateOnModelAggregatesChange && owner == _aggregatesModel)
            {
                // Matched by reference to the removed model element.
                int index = Aggregates.FindIndex(a => (object)a.AggregateModel == oldComponent);
                Aggregates.RemoveWhere(a => (object)a.AggregateModel == oldComponent);
                if (index >= 0 && index < _currentIndex)
                {
                    CurrentElementIndex = _currentIndex - 1;
                }
                else if (_currentIndex >= Aggregates.Count)
                {
                    CurrentElementIndex = Aggregates.Count - 1;
                }
            }
        }

        /// <summary>
        /// Called for element being detached.
        /// </summary>
        /// <param name="modelElement">The element being detached.</param>
        /// <returns><c>true</c> to allow the object to stop observing after this event, false to continue notification.</returns>
        public virtual bool ModelDetached(Element modelElement)
        {
            // Always true, so observing stops once the element is detached.
            return true;
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler changedHandler = PropertyChanged;
            if (changedHandler != null)
            {
                changedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The nested transaction committed by the latest DragOver. The next step reverts it before
        /// moving again.
        /// </summary>
        private ICompletedTransaction LastTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// Ends the drag.
        /// </summary>
        public void EndDrag()
        {
            // Does nothing when no drag is under way. LastTransaction is cleared so the next drag
            // does not revert this drag's final move.
            if (_transactionHelper != null)
            {
                LastTransaction = null;
                TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
                _transactionHelper = null;
            }
        }

        /// <summary>
        /// Starts the drag.
        /// </summary>
        /// <param name="item">The item.</param>
        public void StartDrag(HtmlDataGridColumnAggregateDataModel item)
        {
            _draggingItem = item;
            // Only one drag runs at a time, and a second StartDrag before EndDrag trips this
            // assert.
            Log.Assert(1321046876, _transactionHelper == null, "Should be null");
            _transactionHelper = new InteractiveTransactionHelper();
            TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
        }

        /// <summary>
        /// Drags the over.
        /// </summary>
        /// <param name="overIndex">Index of the over.</param>
        public void DragOver(int overIndex)
        {
            int originalIndex = Aggregates.FindIndex(d => d.AggregateModel == _draggingItem.AggregateModel);
            // This compares with the item's position after the last step, before that step is
            // reverted. Hovering over the row the item already occupies does nothing.
            if (overIndex == originalIndex)
                return;
            // The revert and the new move run as one atomic action, so each step is measured from
            // the order at drag start. With A, B, C, dragging A over index 2 gives B, C, A. Moving
            // on to index 1 reverts to A, B, C and then gives B, A, C.
            using (TransactionManager.BeginAtomicAction())
            {
                if (LastTransaction != null)
                {
                    LastTransaction.RevertCommittedNestedTransaction();
                    LastTransaction = null;
                    originalIndex = Aggregates.FindIndex(d => d.AggregateModel == _draggingItem.AggregateModel);
                }
                using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Reorder Aggregates", TransactionPurpose.Command))
                {
                    // The move raises AggregatesCollectionChanged, which writes the reorder to the
                    // model.
                    Aggregates.Move(originalIndex, overIndex);
                    LastTransaction = transaction.Commit();
                }
            }
        }
    }
}
