using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dictionary held by an element whose changes are recorded in the element's transactions, so that they are
    /// undone and redone with the rest of the model (written new from its callers: 341's content dictionaries and
    /// mapping manager).
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public class TransactedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();
        private readonly Func<Element, TransactedDictionary<TKey, TValue>> _accessor;

        /// <summary>
        /// Makes an empty dictionary held by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The element that holds the dictionary; its transactions record the dictionary's changes.</param>
        /// <param name="accessor">Gets the dictionary the element holds, which undo and redo change.</param>
        public TransactedDictionary(Element owner, Func<Element, TransactedDictionary<TKey, TValue>> accessor)
        {
            Owner = owner;
            _accessor = accessor;
        }

        /// <summary>Gets the element that holds the dictionary.</summary>
        public Element Owner { get; }

        /// <inheritdoc />
        public int Count => _items.Count;

        /// <inheritdoc />
        public bool IsReadOnly => false;

        /// <inheritdoc />
        public ICollection<TKey> Keys => _items.Keys;

        /// <inheritdoc />
        public ICollection<TValue> Values => _items.Values;

        /// <summary>Gets the entries, for reading.</summary>
        protected IReadOnlyDictionary<TKey, TValue> ObjectDictionary => _items;

        /// <inheritdoc />
        public virtual TValue this[TKey key]
        {
            get
            {
                return _items[key];
            }

            set
            {
                bool hadOld = _items.TryGetValue(key, out var oldValue);
                _items[key] = value;
                Enlist(
                    dictionary =>
                    {
                        if (hadOld)
                        {
                            dictionary[key] = oldValue;
                        }
                        else
                        {
                            dictionary.Remove(key);
                        }
                    },
                    dictionary => dictionary[key] = value);
            }
        }

        /// <inheritdoc />
        public virtual void Add(TKey key, TValue value)
        {
            _items.Add(key, value);
            Enlist(dictionary => dictionary.Remove(key), dictionary => dictionary.Add(key, value));
        }

        /// <inheritdoc />
        public virtual void Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

        /// <inheritdoc />
        public virtual bool Remove(TKey key)
        {
            if (!_items.TryGetValue(key, out var oldValue))
            {
                return false;
            }
            _items.Remove(key);
            Enlist(dictionary => dictionary.Add(key, oldValue), dictionary => dictionary.Remove(key));
            return true;
        }

        /// <inheritdoc />
        public virtual bool Remove(KeyValuePair<TKey, TValue> item) => Contains(item) && Remove(item.Key);

        /// <inheritdoc />
        public virtual void Clear()
        {
            var oldItems = _items.ToArray();
            _items.Clear();
            Enlist(
                dictionary =>
                {
                    foreach (var item in oldItems)
                    {
                        dictionary.Add(item.Key, item.Value);
                    }
                },
                dictionary => dictionary.Clear());
        }

        /// <inheritdoc />
        public bool ContainsKey(TKey key) => _items.ContainsKey(key);

        /// <inheritdoc />
        public bool TryGetValue(TKey key, out TValue value) => _items.TryGetValue(key, out value);

        /// <inheritdoc />
        public bool Contains(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item);

        /// <inheritdoc />
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex);

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void Enlist(Action<TransactedDictionary<TKey, TValue>> rollback, Action<TransactedDictionary<TKey, TValue>> recommit)
        {
            Owner?.TransactionRecruiter.EnlistTransactionItem(new TransactedCollectionTransactionItem(
                Owner, null, owner => rollback(_accessor?.Invoke(owner) ?? this), owner => recommit(_accessor?.Invoke(owner) ?? this)));
        }
    }
}
