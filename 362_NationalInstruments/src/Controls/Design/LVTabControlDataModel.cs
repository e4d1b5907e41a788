/*
 * Keeps a tab control source model and a bindable list of per-tab data models in step. TabItems
 * builds its list from the model's tabs on first read and subscribes to each wrapper's property
 * changes. Adds, deletes and reorders in the list are written back to the model by
 * SynchronizeTabItemsWithModel inside one transaction. When the model adds or removes tabs, the
 * observer callbacks drop the cached list so the next read rebuilds it, unless an atomic action is
 * running. Drag reordering expects StartDrag, then any number of DragOver calls, then EndDrag.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data model for the LVTabControl
    /// </summary>
    public class LVTabControlDataModel : INotifyPropertyChanged, IModelObserver
    {
        private readonly LVTabControlModel _tabControlModel;
        /// <summary>
        /// Null means the next read of TabItems rebuilds the list from the model;
        /// RefreshTabItemsFromModel resets it to null.
        /// </summary>
        private ObservableCollection<LVTabItemDataModel> _tabItems;
        /// <summary>
        /// Base for generated headers, which take the form "&lt;base&gt; &lt;number&gt;".
        /// </summary>
        private static readonly string _tabItemBaseName = LocalizedStrings.NewTabBaseName;
        /// <summary>
        /// Set only between StartDrag and EndDrag; while it is set, SynchronizeTabItemsWithModel
        /// uses the Interactive purpose instead of User.
        /// </summary>
        private InteractiveTransactionHelper _transactionHelper;
        private LVTabItemDataModel _draggingItem;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">LVTabControlModel</param>
        public LVTabControlDataModel(UIModel source)
        {
            _tabControlModel = source as LVTabControlModel;
            // Observer registration routes the model's component additions and removals to
            // ComponentAdded and ComponentRemoved.
            _tabControlModel.GetModelNotificationManager().AddObserver(_tabControlModel, this);
        }

        /// <summary>
        /// Adds a new tab item
        /// </summary>
        public void AddTab()
        {
            // The new model tab is not yet in the model's Tabs list; the synchronization below
            // inserts it at its list position.
            LVTabItemDataModel tabItem = GetNextTabItem();
            // An Add action is ignored by TabItemsOnCollectionChanged, so the explicit
            // synchronization call is what reaches the model.
            TabItems.Add(tabItem);
            tabItem.PropertyChanged += OnTabItemPropertyChanged;
            SynchronizeTabItemsWithModel();
        }

        /// <summary>
        /// Determines if the passed in tab item can be deleted
        /// </summary>
        /// <param name="selection">tab item id to delete</param>
        /// <returns>true if it can be deleted</returns>
        public bool CanDeleteTab(object selection)
        {
            // The selection is ignored; the only rule is that the last remaining tab cannot be
            // deleted.
            return TabItems.Count > 1;
        }

        /// <summary>
        /// Deletes the passed in tab item
        /// </summary>
        /// <param name="selection">tab item id to delete</param>
        public void DeleteTab(object selection)
        {
            LVTabItemDataModel tabToRemove = (LVTabItemDataModel)selection;
            int indexToRemove = TabItems.IndexOf(tabToRemove);

            // An item not in the list is not removed, but it is still unsubscribed and a
            // synchronization still runs.
            if (indexToRemove >= 0)
            {
                TabItems.RemoveAt(indexToRemove);
            }

            // Unsubscribing stops later edits on the removed wrapper from writing its header into
            // the model.
            tabToRemove.PropertyChanged -= OnTabItemPropertyChanged;
            SynchronizeTabItemsWithModel();
        }

        /// <summary>
        /// Collection of tabpanel view models
        /// </summary>
        public ObservableCollection<LVTabItemDataModel> TabItems
        {
            get
            {
                if (_tabItems == null && _tabControlModel != null)
                {
                    _tabItems = new ObservableCollection<LVTabItemDataModel>(_tabControlModel.Tabs.Select(x =>
                    {
                        LVTabItemDataModel tabItemDataModel = new LVTabItemDataModel(x);
                        tabItemDataModel.PropertyChanged += OnTabItemPropertyChanged;
                        return tabItemDataModel;
                    }));

                    // Only Move actions carrying NewItems reach the model through this handler;
                    // adds and deletes synchronize explicitly.
                    _tabItems.CollectionChanged += TabItemsOnCollectionChanged;
                }

                return _tabItems;
            }
        }

        /// <summary>
        /// Nested transaction committed by the latest DragOver, kept so the next DragOver can
        /// revert it.
        /// </summary>
        private ICompletedTransaction LastTransaction { get; set; }

        #region drag and drop support 

        /// <summary>
        /// Drag begun on the item
        /// </summary>
        /// <param name="item">the item begin dragged</param>
        public void StartDrag(LVTabItemDataModel item)
        {
            _draggingItem = item;
            Log.Assert(3992852635u, _transactionHelper == null, "Should be null");
            _transactionHelper = new InteractiveTransactionHelper();
            // Opens the interactive transaction that lasts until EndDrag.
            TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
        }

        /// <summary>
        /// Dragging the item over specific index
        /// </summary>
        /// <param name="overIndex">Index the item is being dragged over</param>
        public void DragOver(int overIndex)
        {
            // The atomic action makes RefreshTabItemsFromModel return early, so the revert and
            // move below do not discard the list mid-drag.
            using (TransactionManager.BeginAtomicAction())
            {
                if (LastTransaction != null)
                {
                    // Reverting the previous hover's committed transaction means only one reorder
                    // transaction is held at a time.
                    LastTransaction.RevertCommittedNestedTransaction();
                    LastTransaction = null;
                }

                using (IActiveTransaction innerTransaction = TransactionManager.BeginTransaction("Reorder Tabs", TransactionPurpose.Interactive))
                {
                    int originatingIndex = TabItems.IndexOf(_draggingItem);
                    // Move raises a Move notification with NewItems, so
                    // TabItemsOnCollectionChanged synchronizes the model inside this inner
                    // transaction.
                    TabItems.Move(originatingIndex, overIndex);
                    LastTransaction = innerTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Signal the end of the drag, closes our interactive transaction helper.
        /// </summary>
        public void EndDrag()
        {
            if (_transactionHelper != null)
            {
                // Clearing without reverting keeps the last hover's reorder.
                LastTransaction = null;
                TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
                _transactionHelper = null;
            }
        }

        #endregion

        private void TabItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The NewItems field won't be populated if this is being called from our transaction manager keeping us updated of the model's state, which is creating an endless loop of events.
            // A CollectionOrderingTag tag will be populated in this case to ensure the Move operationis correct, but we don't actually need to synchronize the items with the model.
            if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Move)
            {
                SynchronizeTabItemsWithModel();
            }
        }

        private void OnTabItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LVTabItemDataModel tabItemViewModel = sender as LVTabItemDataModel;

            if (tabItemViewModel != null)
            {
                // Any property change copies the wrapper's Header into the model in its own User
                // transaction.
                using (var transaction = tabItemViewModel.TabItemModel.TransactionManager.BeginTransaction("Update tab item from data model", TransactionPurpose.User))
                {
                    tabItemViewModel.TabItemModel.Header = tabItemViewModel.Header;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Notifies the consumer one of our visible properties has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises data bound property changed events.
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private ITransactionManager TransactionManager => _tabControlModel?.TransactionManager;

        private void SynchronizeTabItemsWithModel()
        {
            // The purpose is Interactive during a drag and User otherwise.
            using (var transaction = _tabControlModel.TransactionManager.BeginTransaction("Update Tab Items", _transactionHelper == null ? TransactionPurpose.User : TransactionPurpose.Interactive))
            {
                TagCollectionHelpers.AddTag(transaction, new CollectionOrderingTag());

                // Walks the list in order, so after each step the model's first index+1 tabs match
                // the list. Note that modelIndex holds the list position and viewModelIndex the
                // model position. Example: list [B,A] and model [A,B]; at index 0, B sits at model
                // 1, so Move(1,0) gives [B,A]; at index 1, A is already at 1 and is skipped.
                for (int index = 0; index < TabItems.Count; index++)
                {
                    LVTabItemDataModel item = TabItems[index];

                    int modelIndex = index;
                    int viewModelIndex = _tabControlModel.Tabs.IndexOf(item.TabItemModel);

                    // A wrapper from AddTab whose model tab is not in Tabs is inserted at its list
                    // position.
                    if (viewModelIndex < 0 && item.TabItemModel != null) // Item isn't in the list
                    {
                        _tabControlModel.Add(modelIndex, item.TabItemModel);
                    }
                    else
                    {
                        if (modelIndex == viewModelIndex) // need to check if it actually needs the move.
                        {
                            // Skipping here also skips the header copy below, which runs only for
                            // inserted or moved tabs.
                            continue;
                        }

                        if (viewModelIndex >= 0 && item.TabItemModel != null)
                        {
                            _tabControlModel.Move(viewModelIndex, modelIndex);
                        }
                    }

                    item.TabItemModel.Header = item.Header;
                }

                int oldCount = _tabControlModel.Tabs.Count;
                int newCount = TabItems.Count;

                // After the loop the list occupies model positions 0 to Count-1, so any extra
                // model tabs sit at the tail. For example, 4 model tabs and 3 list items gives
                // RemoveRange(3,1).
                if (oldCount > newCount)
                {
                    _tabControlModel.RemoveRange(TabItems.Count, oldCount - newCount);
                }

                transaction.Commit();
            }
        }

        private LVTabItemDataModel GetNextTabItem()
        {
            var createdItem = _tabControlModel.CreateTab(new ElementCreateInfo(_tabControlModel.Host));
            createdItem.Header = GetNextUniqueHeader();
            return new LVTabItemDataModel(createdItem);
        }

        private string GetNextUniqueHeader()
        {
            // Matches "<base> <digits>" ignoring case; any other header counts as 0.
            var regex = new Regex($"^{Regex.Escape(_tabItemBaseName)} ([0-9]+)$", RegexOptions.IgnoreCase);
            var itemNumbers = TabItems.Select(delegate (LVTabItemDataModel tabItem)
            {
                Match match = regex.Match(tabItem.Header);
                if (match.Success && int.TryParse(match.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
                {
                    return result;
                }

                return 0;
            }).OrderBy(delegate (int x)
            {
                return x;
            });
            // Looks for a gap in the Count numbers that start at the smallest number. Numbers
            // [1,3,4] give Range(1,3)=[1,2,3], and Except leaves [2]. Numbers [1,2,3] leave
            // nothing, so the result is 3+1=4. Headers "Custom" and "<base> 1" give [0,1] and
            // Range(0,2) leaves nothing, so the result is 2.
            int[] source = Enumerable.Range(itemNumbers.First(), itemNumbers.Count()).Except(itemNumbers).ToArray();
            int value = (source.IsEmpty() ? (itemNumbers.Last() + 1) : source.First());
            return $"{_tabItemBaseName} {value}";
        }

        private void RefreshTabItemsFromModel()
        {
            // A refresh is skipped while DragOver's atomic action is running.
            if (TransactionManager.InAtomicAction)
            {
                return;
            }

            if (_tabItems != null)
            {
                // Detaching stops the discarded list from synchronizing. The property notification
                // then makes bindings read TabItems again, which rebuilds the list from the model.
                _tabItems.CollectionChanged -= TabItemsOnCollectionChanged;
            }

            _tabItems = null;
            RaisePropertyChanged(nameof(TabItems));
        }

        #region IModelObserver implementation

        /// <summary>
        /// Model property changes are not observed; only component additions and removals refresh
        /// the list.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            RefreshTabItemsFromModel();
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            RefreshTabItemsFromModel();
        }

        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }
        #endregion

    }
}
