using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Core;
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// <see cref="TransactionItem"/> for dictionary transactions.
    /// </summary>
    public class DictionaryTransactionItem : TransactionItem
    {
        /// <summary>
        /// Creates a new <see cref="DictionaryTransactionItem"/>.
        /// </summary>
        /// <param name="ownerElement">The <see cref="Element"/> against which the committed transaction will be applied.</param>
        /// <param name="transactedDictionary">the <see cref="IDictionary"/> involved in the transaction.</param>
        /// <param name="oldValue">The old value in the dictionary.</param>
        /// <param name="newValue">The new value in the dictionary.</param>
        /// <param name="key">the key of the item involved in the transaction.</param>
        /// <param name="changeType">The type of change performed to the dictionary.</param>
        public DictionaryTransactionItem(Element ownerElement, IDictionary transactedDictionary, object oldValue, object newValue, object key, DictionaryChangeTypes changeType)
            : base(ownerElement)
        {
            // One item holds a single key change; the old value matters for Replace and Clear, the
            // new value for Add and Replace.
            _oldValue = oldValue;
            _newValue = newValue;
            _key = key;
            _changeType = changeType;
            _transactedDictionary = transactedDictionary;
        }

        /// <inheritdoc/>
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            // merging is not possible because only one transaction is recorded per dictionary change
            return false;
        }

        /// <inheritdoc/>
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            switch (_changeType)
            {
                case DictionaryChangeTypes.Add:
                case DictionaryChangeTypes.Replace:
                    // The indexer adds or overwrites, so redo does not throw when the key already
                    // exists.
                    _transactedDictionary[_key] = _newValue;
                    break;
                case DictionaryChangeTypes.Clear:
                    // Clear here removes one key only; each cleared key has its own item.
                    _transactedDictionary.Remove(_key);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            switch (_changeType)
            {
                case DictionaryChangeTypes.Add:
                    // Undoing an Add removes the key rather than restoring an old value.
                    _transactedDictionary.Remove(_key);
                    break;
                case DictionaryChangeTypes.Replace:
                case DictionaryChangeTypes.Clear:
                    // The indexer restores the old value whether or not the key is still there.
                    _transactedDictionary[_key] = _oldValue;
                    break;
            }
        }

        /// <inheritdoc/>
        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
        }

        private object _oldValue;
        private object _newValue;
        private object _key;
        private DictionaryChangeTypes _changeType;
        private IDictionary _transactedDictionary;
    }
}
