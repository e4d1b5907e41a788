/*
 * A transacted dictionary whose keys and values are content elements and which, when
 * AutomaticallyRemoveItems is set, registers itself as an observer of every key and value through
 * the transaction recruiter's identifier dictionary. Each mutating override updates the base
 * dictionary and then registers or unregisters the affected contents. When an observed content is
 * reported removed, ContentRemoved deletes every entry whose key or value is that content.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
namespace NationalInstruments.SourceModel
{
    internal class ContentDictionary<TKey, TValue> : TransactedDictionary<TKey, TValue>, IObserveContent
        where TKey : Content
        where TValue : Content
    {
        public ContentDictionary(Element owner,
            PropertySymbol symbol,
            bool autoRemoveItems) : base(owner, o => (ContentDictionary<TKey, TValue>)o.GetPropertyValue(symbol))
        {
            AutomaticallyRemoveItems = autoRemoveItems;
        }
        /// <summary>
        /// When true, the collection will observe its items, and when they are
        /// deleted they will automatically be removed from the collection.
        /// </summary>
        public bool AutomaticallyRemoveItems { get; }
        internal void RegisterObserver(Content targetObject,
            ITransactionRecruiter recruiter)
        {
            // Observation is skipped entirely when auto-removal is off, and null contents are
            // ignored.
            if (AutomaticallyRemoveItems && (targetObject != null))
            {
                recruiter.IdentifierDictionary
                    .RegisterObserver(targetObject, this);
            }
        }
        private void RegisterObserver(Content targetObject)
        {
            // Nothing is registered while the owner has no recruiter; the serializer instead
            // passes a recruiter explicitly through the internal overload.
            if (AutomaticallyRemoveItems && Owner.TransactionRecruiter != null)
                RegisterObserver(targetObject, Owner.TransactionRecruiter);
        }
        private void UnregisterObserver(Content targetObject)
        {
            if (AutomaticallyRemoveItems)
            {
                Owner.TransactionRecruiter!.IdentifierDictionary
                    .UnregisterObserver(targetObject, this);
            }
        }
        /// <summary>
        /// Both key and value are observed, so the removal of either one removes the entry.
        /// </summary>
        public override void Add(TKey key,
            TValue value)
        {
            base.Add(key, value);
            RegisterObserver(key);
            RegisterObserver(value);
        }
        public override void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);
        public override TValue this[TKey key]
        {
            get
            {
                return base[key];
            }
            set
            {
                TValue old;
                TryGetValue(key, out old);
                base[key] = value;
                // Replacing an existing entry unregisters only the old value, because the key was
                // already registered when it was first added; a key that was not present gets
                // registered instead.
                if (old != null)
                {
                    UnregisterObserver(old);
                }
                else
                {
                    RegisterObserver(key);
                }
                RegisterObserver(value);
            }
        }
        public override bool Remove(TKey key)
        {
            TValue value;
            // Both sides are unregistered before the base removal, and a missing key returns false
            // without touching any observer.
            if (TryGetValue(key, out value))
            {
                UnregisterObserver(value);
                UnregisterObserver(key);
                return base.Remove(key);
            }
            return false;
        }
        /// <summary>
        /// Removes only when the exact pair is present, so a matching key with a different value is
        /// left alone.
        /// </summary>
        public override bool Remove(KeyValuePair<TKey, TValue> item) => Contains(item) && Remove(item.Key);
        // Contract: Clear is only called when transacting and both the transaction and owner
        // are still valid
        public override void Clear()
        {
            foreach (var item in this)
            {
                UnregisterObserver(item.Key);
                UnregisterObserver(item.Value);
            }
            base.Clear();
        }
        void IObserveContent.ContentRemoved(Content content) => ContentRemoved(content);
        Element IObserveContent.ObserverOwner => Owner;
        protected void ContentRemoved(Content content)
        {
            if (content is TKey || content is TValue)
            {
                // ToArray snapshots the matches so Remove does not change the sequence being
                // enumerated; one content can match several entries, for example as the value
                // under two different keys.
                foreach (var entry in ObjectDictionary.Where(item => item.Key == content || item.Value == content).ToArray())
                {
                    Remove(entry.Key);
                }
            }
        }
    }
}
