/*
 * A transacted set of content that, when AutomaticallyRemoveItems is set, observes each member
 * through the transaction recruiter's identifier dictionary and drops a member once that content
 * is reported removed. Add and Remove register or unregister observation only when the base set
 * actually changed. Clear unregisters every member before emptying the set.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
namespace NationalInstruments.SourceModel
{
    internal sealed class ContentSet<T> : TransactedSet<T>, IObserveContent
        where T : Content
    {
        private ContentSet(Element owner,
            string propertyName,
            bool automaticallyRemoveItems,
            Func<Element, ContentSet<T>> contentSet) : base(owner, propertyName, contentSet)
        {
            AutomaticallyRemoveItems = automaticallyRemoveItems;
        }
        public bool AutomaticallyRemoveItems { get; }
        public static ContentSet<T> Create(Element owner,
            PropertySymbol symbol,
            bool automaticallyRemoveItems)
        {
            // The accessor lets the base find this set on any element by reading the property for
            // symbol.
            return new ContentSet<T>(owner, symbol.Name, automaticallyRemoveItems, o => (ContentSet<T>)o.GetPropertyValue(symbol));
        }
        internal void RegisterObserver(T targetObject,
            ITransactionRecruiter recruiter)
        {
            if (AutomaticallyRemoveItems && (targetObject != null))
            {
                recruiter.IdentifierDictionary.RegisterObserver(targetObject,
                    this);
            }
        }
        private void RegisterObserver(T targetObject)
        {
            // Nothing is registered while the observer owner has no recruiter; the auto-removal
            // and null checks happen in the overload.
            if (ObserverOwner.TransactionRecruiter is not null)
                RegisterObserver(targetObject, ObserverOwner.TransactionRecruiter);
        }
        private void UnregisterObserver(T targetObject)
        {
            if (AutomaticallyRemoveItems && targetObject != null)
            {
                // A missing recruiter is tolerated here, so unregistering without one does
                // nothing.
                ObserverOwner.TransactionRecruiter?.IdentifierDictionary.UnregisterObserver(targetObject, this);
            }
        }
        #region ICollection<T> Members
        public override bool Add(T item)
        {
            // Adding an existing member returns false and does not register it a second time.
            if (base.Add(item))
            {
                RegisterObserver(item);
                return true;
            }
            return false;
        }
        public override bool Remove(T item)
        {
            if (base.Remove(item))
            {
                UnregisterObserver(item);
                return true;
            }
            return false;
        }
        // Contract: Clear is only called when transacting and both the transaction and owner
        // are still valid
        public override void Clear()
        {
            foreach (var item in this)
            {
                UnregisterObserver(item);
            }
            base.Clear();
        }
        void IObserveContent.ContentRemoved(Content content) => ContentRemoved(content);

        Element IObserveContent.ObserverOwner => ObserverOwner;

        #endregion
        private void ContentRemoved(Content content)
        {
            // Contents of other types are ignored; for a T, Remove also unregisters the observer.
            if (content is T typedContent)
            {
                Remove(typedContent);
            }
        }
    }
}
