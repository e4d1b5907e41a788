using System.Collections.Generic;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Transactable OneToMany data structure that can be used by owner of this transactable structure
    /// The structure has a key of type KeyType and value of type HashSet
    /// </summary>
    /// <typeparam name="TKey">type of key</typeparam>
    /// <typeparam name="TValue">type of value</typeparam>
    public class TransactedOneToManyDictionary<TKey, TValue> : IOneToManyDictionary<TKey, TValue>
    {
        readonly Element _owner;
        readonly Dictionary<TKey, ISet<TValue>> _objectDictionary = new Dictionary<TKey, ISet<TValue>>();

        /// <summary>
        /// Constructor to create a transactable OneToMany dictionary
        /// </summary>
        /// <param name="owner">owner of the transactable object</param>
        public TransactedOneToManyDictionary(Element owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Adds name to the collection if it doesn't already exist
        /// </summary>
        /// <param name="key">name of the iomc key</param>
        /// <param name="value">value of the to be added value</param>
        public virtual void Add(TKey key, TValue value)
        {
            ISet<TValue> oldValues;
            ISet<TValue> existingValues;

            if (_objectDictionary.TryGetValue(key, out existingValues))
            {
                // When the key exists, the old-values set holds just the added value, not the
                // whole prior set; adding a value already present is still recorded.
                oldValues = new HashSet<TValue> { value };
                existingValues.Add(value);
            }
            else
            {
                oldValues = null;
                _objectDictionary.Add(key, new HashSet<TValue> { value });
            }

            // Every Add records an undoable transaction with the owner, so the owner must have a
            // transaction recruiter.
            var item = new OneToManyDictionaryTransactionItem<TKey, TValue>(_owner, _objectDictionary, oldValues, new HashSet<TValue> { value }, key, OneToManyDictionaryChangeType.Add, TransactionHints.Semantic | TransactionHints.Visual);

            _owner.TransactionRecruiter.EnlistTransactionItem(item);
        }

        /// <summary>
        /// Returns if the key already exists in the collection
        /// </summary>
        /// <param name="key">name of the key</param>
        /// <returns>key exists in the collection or not</returns>
        public bool ContainsKey(TKey key)
        {
            return _objectDictionary.ContainsKey(key);
        }

        /// <summary>
        /// Removes value for the given key from the collection
        /// </summary>
        /// <param name="key">name of the Key</param>
        /// <param name="value">value to be removed</param>
        /// <returns>value is removed or not</returns>
        public virtual bool Remove(TKey key, TValue value)
        {
            ISet<TValue> values;
            if (_objectDictionary.TryGetValue(key, out values))
            {
                if (values.Contains(value))
                {
                    // Removing the last value removes the key itself, so the dictionary never
                    // keeps an empty set; that path records its own transaction.
                    if (values.Count == 1)
                    {
                        Remove(key);
                    }
                    else
                    {
                        values.Remove(value);

                        // The same one-value set serves as both old and new values for the removal
                        // record.
                        var toBeDeleted = new HashSet<TValue> { value };
                        var item = new OneToManyDictionaryTransactionItem<TKey, TValue>(_owner, _objectDictionary, toBeDeleted, toBeDeleted, key, OneToManyDictionaryChangeType.Remove, TransactionHints.Semantic | TransactionHints.Visual);
                        _owner.TransactionRecruiter.EnlistTransactionItem(item);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the key from the collection
        /// </summary>
        /// <param name="key">name of the to-be-deleted key</param>
        /// <returns>key is removed or not</returns>
        public virtual bool Remove(TKey key)
        {
            ISet<TValue> values;
            if (_objectDictionary.TryGetValue(key, out values))
            {
                // The removed set is handed to the transaction record so undo can put the same set
                // back.
                _objectDictionary.Remove(key);

                var item = new OneToManyDictionaryTransactionItem<TKey, TValue>(_owner, _objectDictionary, values, null, key, OneToManyDictionaryChangeType.Remove, TransactionHints.Semantic | TransactionHints.Visual);
                _owner.TransactionRecruiter.EnlistTransactionItem(item);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to retrieve values for a given key. If the value doesn't exist returns false
        /// </summary>
        /// <param name="key">name of the key</param>
        /// <param name="values">output collection of values (if exists)</param>
        /// <returns>key exists or not</returns>
        public bool TryGetValue(TKey key, out ISet<TValue> values)
        {
            return _objectDictionary.TryGetValue(key, out values);
        }

        /// <summary>
        /// Indexer for Key collection of this structure
        /// </summary>
        /// <param name="key">Key of the Key collection</param>
        /// <returns>The collection of values for the given key</returns>
        public ISet<TValue> this[TKey key] => _objectDictionary[key];

        /// <summary>
        /// The collection of all keys in this data structure
        /// </summary>
        public ICollection<TKey> Keys => _objectDictionary.Keys;

        /// <summary>
        /// The owner this data structure is getting recorded
        /// </summary>
        protected Element Owner => _owner;
    }
}
