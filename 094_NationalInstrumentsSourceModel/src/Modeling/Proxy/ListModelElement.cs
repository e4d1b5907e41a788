using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A XamlElement that acts like a generic Dynamic.Collection&lt;XamlElement>.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1010", Justification = "Needs to be this way for MEF")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    [SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "This xamlElement class is not strongly typed, and we already implement IList.  Would do it if I could, but you won't let me.")]
    public class ListModelElement : XamlElement, IList<XamlElement>, ITransactedCollection<XamlElement>, INotifyCollectionChanged
    {
        /// <summary>
        /// Child elements in list order. Every proxied list is kept index-aligned with this list,
        /// so each insert, remove and replace must change both at the same index.
        /// </summary>
        readonly List<XamlElement> _proxies = new List<XamlElement>();

        public ListModelElement()
        {
        }

        /// <summary>
        /// A newly attached proxied list gets each child's editing element for this entry's id,
        /// appended in list order. Its indices match this list only if it starts out empty. The
        /// proxied element must implement IList.
        /// </summary>
        internal override void DoAddProxiedObject(ProxiedElementEntry entry)
        {
            IList prl = entry.ProxiedElement as IList;
            foreach (var prox in _proxies)
            {
                var pme = prox.GetProxiedEntryById(entry.Id, true);
                prl.Add(pme.EditingElement);
            }

            OnViewAdded(entry);
        }

        /// <summary>
        /// Children drop their entries for this id before the base call, so the whole subtree loses
        /// the id together.
        /// </summary>
        protected internal override void RemoveProxiedEntryById(int id)
        {
            foreach (var pf in _proxies)
            {
                pf.RemoveProxiedEntryById(id);
            }
            base.RemoveProxiedEntryById(id);
        }

        #region IList<XamlElement> Members

        /// <summary>
        /// Determines the index of a specific item in the List.
        /// </summary>
        /// <param name="item">The object to locate in the List.</param>
        /// <returns>The index of item if found in the list; otherwise, -1.</returns>
        public int IndexOf(XamlElement item)
        {
            return _proxies.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the List at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert into the List.</param>
        public void Insert(int index, XamlElement item)
        {
            // The change is applied first and then recorded. The recorded item replays or reverses
            // it through the WithoutTransaction methods, which record nothing, so undo and redo
            // never create new transactions.
            InsertWithoutTransaction(index, item);
            TransactionRecruiter.EnlistListModelElementItem(this, ListChangeTypes.Add, null, item, index, TransactionHints.None);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            // The old item is captured before removal so that undo can reinsert it at the same
            // index.
            var oldValue = _proxies[index];
            RemoveWithoutTransaction(index);
            TransactionRecruiter.EnlistListModelElementItem(this, ListChangeTypes.Remove, oldValue, null, index, TransactionHints.None);
        }

        /// <summary>
        /// Gets or sets the current XamlElement, which may be a ModelElement or ListModelElement.
        /// </summary>
        /// <returns>The current XamlElement.</returns>
        /// <param name="index">The zero-based location in the collection to get or set.</param>
        public XamlElement this[int index]
        {
            get
            {
                return _proxies[index];
            }
            set
            {
                var oldValue = _proxies[index];
                ReplaceWithoutTransaction(index, value);
                TransactionRecruiter.EnlistListModelElementItem(this, ListChangeTypes.Replace, oldValue, value, index, TransactionHints.None);
            }
        }

        /// <summary>
        /// Shared by Insert and by undo/redo. It changes this list and every proxied list at the
        /// same index but records nothing. The index must be in 0..Count.
        /// </summary>
        internal void InsertWithoutTransaction(int index, XamlElement item)
        {
            _proxies.Insert(index, item);
            item.OwningXamlElement = this;
            foreach (var pcp in this.ProxiedEntries)
            {
                // The item's entry for the same id supplies the element inserted into that proxied
                // list.
                var pme = item.GetProxiedEntryById(pcp.Id, true);
                (pcp.ProxiedElement as IList).Insert(index, pme.EditingElement);
            }
        }

        /// <summary>
        /// Walks ProxiedObjects, so every proxied object must be an IList whose indices match this
        /// list's.
        /// </summary>
        internal void RemoveWithoutTransaction(int index)
        {
            _proxies.RemoveAt(index);
            foreach (var prol in ProxiedObjects)
            {
                (prol as IList).RemoveAt(index);
            }
        }

        internal void ReplaceWithoutTransaction(int index, XamlElement item)
        {
            _proxies[index] = item;
            _proxies[index].OwningXamlElement = this;
            foreach (var pcp in this.ProxiedEntries)
            {
                var pme = item.GetProxiedEntryById(pcp.Id, true);
                (pcp.ProxiedElement as IList)[index] = pme.EditingElement;
            }
        }
        #endregion

        #region ICollection<XamlElement> Members

        /// <summary>
        /// Adds an item to the List.
        /// </summary>
        /// <param name="item">The object to add to the List.</param>
        public void Add(XamlElement item)
        {
            // Appending is an Insert at Count, so Add is recorded as an Add change at the old
            // Count.
            Insert(_proxies.Count, item);
        }

        /// <summary>
        /// Removes all items from the List.
        /// </summary>
        public void Clear()
        {
            // Removes from the end so no remaining index shifts. Each removal is recorded as a
            // separate Remove, and undoing them in reverse reinserts index 0 first, then 1, and so
            // on. An empty list records nothing.
            for (int i = _proxies.Count - 1; i >= 0; --i)
            {
                this.RemoveAt(i);
            }
        }
        /// <summary>
        /// Determines whether the List contains a specific object.
        /// </summary>
        /// <param name="item">The object to locate in the List.</param>
        /// <returns>true if item is found in the List; otherwise, false.</returns>
        public bool Contains(XamlElement item)
        {
            return _proxies.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the List to an Array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from List. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(XamlElement[] array, int arrayIndex)
        {
            _proxies.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the List.
        /// </summary>
        /// <returns>The number of elements contained in the List.</returns>
        public int Count
        {
            get { return _proxies.Count; }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the List.
        /// </summary>
        /// <param name="item">The object to remove from the List.</param>
        /// <returns>true if item was successfully removed from the List; otherwise, false.
        /// This method also returns false if item is not found in the original ArrayList</returns>
        public bool Remove(XamlElement item)
        {
            // Only the first occurrence is removed if the same element appears more than once.
            int ii = IndexOf(item);
            if (ii != -1)
            {
                RemoveAt(ii);
            }
            return ii != -1;
        }

        /// <summary>
        /// Gets a value indicating whether the List has a fixed size.
        /// </summary>
        /// <returns>true if the List has a fixed size; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the List is read-only.
        /// </summary>
        /// <returns>true if the List is read-only; otherwise, false.</returns>
        public bool IsReadOnly
        {
            get { return false; }
        }
        #endregion

        #region IEnumerable<XamlElement> Members

        /// <summary>
        /// Returns an enumerator that can iterate through the List.
        /// </summary>
        /// <returns>An IEnumerator for the entire List.</returns>
        public IEnumerator<XamlElement> GetEnumerator()
        {
            return (_proxies as IEnumerable<XamlElement>).GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IListProxy Members


        /// <summary>
        /// Method for adding objects to a list so that they have corresponding XamlElements.
        /// </summary>
        /// <param name="item">The item to add.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "proxied", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        public void AddObject(object item)
        {
            // Wraps a raw object in a model element from the host's factory and adds it, which
            // records and mirrors the change, then builds model elements for the object's
            // contents. Pure model lists reject raw objects.
            if (!IsPureModel)
            {
                var pme = Host.GetExportedValue<XamlElementFactory>().CreateModelElement(item);
                Add(pme);
                Dictionary<object, XamlElement> d = new Dictionary<object, XamlElement>();
                pme.RecursiveCreateModelElement(item, d);
            }
            else
                throw new InvalidOperationException("Cannot add a proxied element to a pure ListProxy.");
        }

        /// <summary>
        /// Method for inserting objects to a list so that they have corresponding XamlElements.
        /// </summary>
        /// <param name="index">Index where item is to be inserted.</param>
        /// <param name="item">The item to add.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "proxied", Justification = "TODO")]
        public void InsertObject(int index, object item)
        {
            if (!IsPureModel)
            {
                var pme = Host.GetExportedValue<XamlElementFactory>().CreateModelElement(item);
                Insert(index, pme);
                Dictionary<object, XamlElement> d = new Dictionary<object, XamlElement>();
                pme.RecursiveCreateModelElement(item, d);
            }
            else
                throw new InvalidOperationException("Cannot add a proxied element to a pure ListProxy.");
        }

        /// <summary>
        /// Method for removing objects to a list.
        /// </summary>
        /// <param name="item">Object in list to remove.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "proxied", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        public void RemoveObject(object item)
        {
            if (!IsPureModel)
            {
                // Matches the child whose proxied objects include the item. If none matches,
                // nothing is removed and no exception is thrown.
                var prox = _proxies.FirstOrDefault(xamlElement => xamlElement.ProxiedObjects.Contains(item));
                if (prox != null)
                    Remove(prox);
            }
            else
                throw new InvalidOperationException("Cannot remove a proxied element from a pure ListProxy.");
        }

        /// <summary>
        /// Method for determining whether an object is included in a list.
        /// </summary>
        /// <param name="item">Object to find in list.</param>
        /// <returns>Whether item is in the list or not.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        public bool ContainsObject(object item)
        {
            if (!IsPureModel)
                return _proxies.Any(xamlElement => xamlElement.ProxiedObjects.Contains(item));
            else
                throw new InvalidOperationException("Cannot call this method on a pure ListProxy.");
        }

        /// <summary>
        /// Method for finding the index of an object in a list.
        /// </summary>
        /// <param name="item">Object to find in list.</param>
        /// <returns>The index of item in the list, or -1.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        public int IndexOfObject(object item)
        {
            if (!IsPureModel)
            {
                var prox = _proxies.FirstOrDefault(xamlElement => xamlElement.ProxiedObjects.Contains(item));
                if (prox == null)
                    return -1;
                return IndexOf(prox);
            }
            else
                throw new InvalidOperationException("Cannot call this method on a pure ListProxy.");
        }

        /// <summary>
        /// Gets an IEnumerable for the objects underlying the XamlElements in the list.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ListProxy", Justification = "TODO")]
        public IEnumerable<object> ObjectEnumerator
        {
            get 
            {
                // Only the first proxied object is enumerated. First throws if there are no
                // proxied objects.
                if (!IsPureModel)
                    return ((IList)ProxiedObjects.First()).Cast<object>();
                else
                    throw new InvalidOperationException("Cannot get this property on a pure ListProxy.");
            }
        }


        /// <summary>
        /// Brings the proxies up to the count of the actual underlying object.
        /// Used during Xaml deserialization. 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
        public void UpdateFromProxiedList(Func<object, XamlElement> xamlElementCreator)
        {
            // Only the first entry's list is read. Children are created just for backing items
            // past the current count: with 2 children and 5 backing items, items 2, 3 and 4 get
            // children. The backing items already exist, so no proxied list is written, but each
            // addition is still recorded. A backing list that is not longer than this one adds
            // nothing.
            var backingList = this.ProxiedEntries.First().ProxiedElement as IList;
            for (int i = _proxies.Count; i < backingList.Count; ++i)
            {
                object o = backingList[i];
                var xe = xamlElementCreator.Invoke(o);
                _proxies.Add(xe);
                xe.OwningXamlElement = this;
                TransactionRecruiter.EnlistListModelElementItem(this, ListChangeTypes.Add, null, xe, i, TransactionHints.None);
            }
        }

        #endregion

        #region INotifyCollectionChanged Members

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Within this class it is raised only by the callback queued in EnqueueCollectionChanged,
        /// so listeners hear of a change when the event manager delivers it, not during Insert or
        /// RemoveAt.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }
        #endregion

        #region ITransaction Support
        /// <summary>
        /// Method for early-queueing of property change events.
        /// </summary>
        /// <param name="eventManager">eventManager</param>
        /// <param name="item">item</param>
        /// <param name="e">eventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Argument will be cast NotifyCollectionChangedEventArgs eventually.")]
        public void EnqueueCollectionChanged(TransactedEventManager eventManager, TransactionItem item, NotifyCollectionChangedEventArgs e)
        {
            // The event manager stores the args as object, and the callback casts them back.
            eventManager.EnqueueEvent(item, e, args => OnCollectionChanged((NotifyCollectionChangedEventArgs)args));
        }
        #endregion

        #region Serialization

        public override IEnumerable<XamlElement> GetXamlElementDescendants()
        {
            var ret = base.GetXamlElementDescendants();
            // Descendants are the base's, followed by the children in list order.
            return ret.Concat(_proxies as IEnumerable<XamlElement>);
        }
        #endregion
    }

    public static class ListModelElementTransactionRecruiterExtensions
    {
        public static void EnlistListModelElementItem(this ITransactionRecruiter recruiter, ListModelElement listProxy, ListChangeTypes changeType, XamlElement oldProxy, XamlElement newProxy, int index, TransactionHints hints)
        {
            var lcti = new ListModelElementTransactionItem(listProxy, changeType, oldProxy, newProxy, index);
            lcti.Hints = hints;
            recruiter.RecordTransaction(lcti);
        }
    }

    /// <summary>
    /// Generation behavior for ListModelElements.
    /// </summary>
    [Export(typeof(IXamlElementGenerator))]
    [ExportMetadata("GeneratedType", typeof(ListModelElement))]
    public class ListModelElementGenerator : IXamlElementGenerator
    {
        public void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints)
        {
            // Registered for ListModelElement through export metadata. Any other element type
            // leaves lpe null.
            var lpe = xamlElement as ListModelElement;
            foreach (var pReg in lpe)
            {
                // Children are always generated with FullElement cleared, whatever the caller
                // passed.
                generator.GenerateXamlElement(pReg, hints & (~XamlGeneratingHints.FullElement));
            }
        }
    }
}
