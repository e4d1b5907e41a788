using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls.DataSources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A collection of child models. Use the plots collection to update.
    /// </summary>
    public abstract class XamlElementViewModelCollection : INotifyCollectionChanged, IEnumerable<XamlElementViewModel>, IWeakEventListener
    {
        /// <summary>
        /// Kept index-aligned with the source list, so entry i wraps the element at source index i.
        /// Replace and Remove rely on this when they pass a view model's index to the source.
        /// </summary>
        private List<XamlElementViewModel> _elementViews = new List<XamlElementViewModel>();
        private ListModelElement _sourceList;
        private CollectionPropertyViewModel _owningViewModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of this collection</param>
        protected XamlElementViewModelCollection(CollectionPropertyViewModel owner)
        {
            _owningViewModel = owner;
        }

        /// <summary>
        /// Collection Property View Model
        /// </summary>
        public CollectionPropertyViewModel Owner
        {
            get
            {
                return _owningViewModel;
            }
        }

        /// <summary>
        /// Handle a collection change in the backing source.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Notified collection change event args.</param>
        private void OnSourceListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Move, Reset and any other action fall through to a full rebuild.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    HandleSourceAddItem(e);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    HandleSourceRemoveItem(e);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    HandleSourceReplaceItem(e);
                    break;
                default:
                    Reset();
                    break;
            }
        }
        
        /// <summary>
        /// Handle the replace of an item in the backing source list.
        /// </summary>
        /// <param name="e">Notified collection change event args.</param>
        private void HandleSourceReplaceItem(NotifyCollectionChangedEventArgs e)
        {
            // Replaced items are swapped one for one at the same positions. The old view model is
            // reported removed before the Replace notification goes out.
            for (int i = 0; i < e.OldItems.Count; i++)
            {
                // Replacing two items at index 3 updates positions 3 and 4 in this list.
                int index = i + e.NewStartingIndex;
                XamlElementViewModel oldModel = _elementViews[index];
                XamlElementViewModel newModel = CreateViewModel((XamlElement)e.NewItems[i]);
                _elementViews[index] = newModel;
                OnViewModelRemoved(oldModel);
                NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newModel, oldModel, index);
                RaiseCollectionChanged(args);
            }
        }

        /// <summary>
        /// Handle the add of an item in the backing source list.
        /// </summary>
        /// <param name="e">Notified collection change event args.</param>
        private void HandleSourceAddItem(NotifyCollectionChangedEventArgs e)
        {
            // Items are inserted in order from NewStartingIndex. For example, adding three items
            // at index 1 puts them at 1, 2 and 3, with one Add notification each.
            int index = e.NewStartingIndex;
            IList newItems = e.NewItems;
            int effectiveIndex = index;
            foreach (XamlElement model in newItems)
            {
                var viewModel = CreateViewModel(model);
                _elementViews.Insert(effectiveIndex, viewModel);

                NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add, viewModel, effectiveIndex);
                RaiseCollectionChanged(args);
                effectiveIndex++;
            }
        }

        /// <summary>
        /// Handle the remove of an item in the backing source list.
        /// </summary>
        /// <param name="e">Notified collection change event args.</param>
        private void HandleSourceRemoveItem(NotifyCollectionChangedEventArgs e)
        {
            // Each removal shifts the rest down, so every pass removes at the same index. Removing
            // three items from index 2 takes index 2 three times.
            IList oldItems = e.OldItems;
            for (int i = 0; i < oldItems.Count; i++)
            {
                var viewModel = _elementViews[e.OldStartingIndex];
                _elementViews.RemoveAt(e.OldStartingIndex);
                OnViewModelRemoved(viewModel);
                NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Remove, viewModel, e.OldStartingIndex);
                RaiseCollectionChanged(args);
            }
        }

        /// <summary>
        /// Resets the collection of view models to the collection of data models.
        /// </summary>
        private void Reset()
        {
            // Every old view model gets its removal callback before the list is cleared. This lets
            // derived bookkeeping drop the old ones before the new ones are created.
            foreach (XamlElementViewModel viewModel in _elementViews)
            {
                OnViewModelRemoved(viewModel);
            }
            _elementViews.Clear();
            foreach (XamlElement model in Source)
            {
                var viewModel = CreateViewModel(model);
                _elementViews.Add(viewModel);
            }
            // One Reset notification covers the whole rebuild, rather than one per item.
            RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// The inner list of model elements.
        /// </summary>
        protected ListModelElement Source 
        { 
            get
            {
                return _sourceList;
            }
            set
            {
                // Detaching from the old list first means its later changes no longer reach this
                // collection.
                if (_sourceList != null)
                {
                    WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.RemoveListener(_sourceList, this);
                }
                _sourceList = value;
                WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.AddListener(_sourceList, this);
                // Rebuilding right away makes the view models match the new list, including any
                // items it already holds.
                Reset();
            }
        }

        /// <summary>
        /// The ElementViews.
        /// </summary>
        protected List<XamlElementViewModel> ElementViews
        {
            get
            {
                return _elementViews;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the view model element collection.
        /// </summary>
        /// <returns>A System.Collections.Generic.IEnumerator'1 that can be used to iterate through the view model element collection.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity", Justification="We dont control the generic type X that create the collection")]
        public IEnumerator<XamlElementViewModel> GetEnumerator()
        {
            // This enumerates the live list. A source change during enumeration modifies it, and
            // the List enumerator then throws.
            return _elementViews.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the view model element collection.
        /// </summary>
        /// <returns>An System.Collections.IEnumerator object that can be used to iterate through the view model element collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Find the index of the given view model in the collection.
        /// </summary>
        /// <param name="model">The view model</param>
        /// <returns>The index of the view model in the collection, -1 if not found.</returns>
        public int IndexOf(XamlElementViewModel model)
        {
            return _elementViews.IndexOf(model);
        }

        /// <summary>
        /// Inserts an item into the collection a position specified.
        /// </summary>
        /// <param name="index">The index at which to insert the section.</param>
        /// <param name="item">The object to insert into the collection.</param>
        public virtual void Insert(int index, object item)
        {
            // Writes go to the source list only. The view model list follows through the
            // collection-changed event.
            if (Source == null)
            {
                throw new InvalidOperationException("Cannot insert while unattached");
            }

            // Building the element inside the transaction puts its creation and its insertion in
            // the same undo step.
            using (IActiveTransaction tx = Source.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                XamlElement element = BuildModelForItem(item);
                Source.Insert(index, element);
                tx.Commit();
            }
        }

        /// <summary>
        /// Replaces the element at the specified index with the data element provided.
        /// </summary>
        /// <param name="index">The index of the element to replace in the collection.</param>
        /// <param name="item">The data element to replace the element with.</param>
        public virtual void ReplaceAt(int index, object item)
        {
            if (Source == null)
            {
                throw new InvalidOperationException("Cannot replace while unattached");
            }
            // As in Insert, the new element is built inside the transaction so the replacement is
            // one undo step.
            using (IActiveTransaction tx = Source.TransactionManager.BeginTransaction("replace", TransactionPurpose.User))
            {
                XamlElement element = BuildModelForItem(item);
                Source[index] = element;
                tx.Commit();
            }
        }

        /// <summary>
        /// Replaces the given view model element in the collection.
        /// </summary>
        /// <param name="element">The view model element to be replaced.</param>
        /// <param name="item">The new data item to be wrapped and replaced.</param>
        /// <returns>True if the element was found and replaced, otherwise false.</returns>
        public bool Replace(XamlElementViewModel element, object item)
        {
            // The view model's index is used as the source index, which holds only while both
            // lists stay aligned.
            int index = _elementViews.IndexOf(element);
            if (index != -1)
            {
                ReplaceAt(index, item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the element from the collection.
        /// </summary>
        /// <param name="index">The index of the element to remove from the collection.</param>
        public virtual void RemoveAt(int index)
        {
            if (Source == null)
            {
                throw new InvalidOperationException("Cannot remove while unattached");
            }

            using (IActiveTransaction tx = Source.TransactionManager.BeginTransaction("remove", TransactionPurpose.User))
            {
                Source.RemoveAt(index);
                tx.Commit();
            }
        }

        /// <summary>
        /// Removes the model from the collection.
        /// </summary>
        /// <param name="model">The model given to be removed from the collection.</param>
        /// <returns>True if the model was found in the collection and removed, otherwise false.</returns>
        public bool Remove(XamlElementViewModel model)
        {
            int index = _elementViews.IndexOf(model);
            if (index != -1)
            {
                RemoveAt(index);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The index of the element to get.</param>
        /// <returns>The element at the given index.</returns>
        public XamlElementViewModel this[int index]
        {
            get
            {
                // The indexer is read-only. Edits go through the methods that write to the source.
                return _elementViews[index];
            }
        }

        /// <summary>
        /// Adds a new model to the end of the collection.
        /// </summary>
        /// <param name="item">The new model to add to the collection.</param>
        public void Add(object item)
        {
            if (Source == null)
            {
                throw new InvalidOperationException("Cannot add while unattached");
            }
            // Inserting at the source count appends to the end.
            Insert(Source.Count, item);
        }

        /// <summary>
        /// Clears the collection of all elements.
        /// </summary>
        public void Clear()
        {
            // Unlike Add, Insert, ReplaceAt and RemoveAt, clearing an unattached collection does
            // nothing instead of throwing.
            if (Source == null)
            {
                return;
            }
            using (IActiveTransaction tx = Source.TransactionManager.BeginTransaction("clear", TransactionPurpose.User))
            {
                Source.Clear();
                tx.Commit();
            }
        }

        /// <summary>
        /// Gets the number of elements in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _elementViews.Count;
            }
        }

        /// <summary>
        /// This event is raised when the collection is modified.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Safe raise of collection changed event.
        /// </summary>
        /// <param name="e">Args for event.</param>
        protected void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The local copy keeps the null check and the call on the same delegate, even if the
            // last handler unsubscribes in between.
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Builds a single model based on the data item.
        /// </summary>
        /// <param name="item">The data item to build a partial model for.</param>
        /// <returns>A partial model of the item.</returns>
        protected abstract XamlElement BuildModelForItem(object item);

        /// <summary>
        /// Builds a view model around a given data model in the collection.
        /// </summary>
        /// <param name="element">The data model to wrap with a view model.</param>
        /// <returns>The view model wrapping the data model.</returns>
        protected abstract XamlElementViewModel CreateViewModel(XamlElement element);

        #region Implementation of IWeakEventListener

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the WeakEventManager calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>true if the listener handled the event. It is considered an error by the WeakEventManager handling in WPF to register a listener for an event that the listener does not handle. Regardless, the method should return false if it receives an event that it does not recognize or handle.</returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only collection changes from the source list are handled. Anything else returns
            // false.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                OnSourceListCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }

            //This method is invoked by the WeakEventManager associated with an event when that event is raised
            //and the manager is in the delivery phase. This event has been received through a current subscription to 
            //a class listening for a specific event. The WeakEventManager has already ensured that the receiving type is registered 
            //for listening for the event being reported. 
            return false;
        }

        /// <summary>
        /// Called when a view model is removed from the collection. override to process after base class.
        /// </summary>
        /// <param name="model">The removed view model.</param>
        protected virtual void OnViewModelRemoved(XamlElementViewModel model)
        {
            // do nothing here
        }

        #endregion
    }
}
