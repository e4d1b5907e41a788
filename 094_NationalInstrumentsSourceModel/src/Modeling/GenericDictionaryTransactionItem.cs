using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// <see cref="TransactionItem"/> for dictionary transactions.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public class GenericDictionaryTransactionItem<TKey, TValue> : TransactionItem
    {
        /// <summary>
        /// Creates a new <see cref="GenericDictionaryTransactionItem{TKey, TValue}"/>.
        /// </summary>
        /// <param name="ownerElement">The <see cref="Element"/> against which the committed transaction will be applied.</param>
        /// <param name="transactedDictionary">the <see cref="IDictionary{TKey, TValue}"/> involved in the transaction.</param>
        /// <param name="oldValue">The old value in the dictionary.</param>
        /// <param name="newValue">The new value in the dictionary.</param>
        /// <param name="key">the key of the item involved in the transaction.</param>
        /// <param name="changeType">The type of change performed to the dictionary.</param>
        public GenericDictionaryTransactionItem(Element ownerElement, IDictionary<TKey,TValue> transactedDictionary, TValue oldValue, TValue newValue, TKey key, DictionaryChangeTypes changeType)
            : base(ownerElement)
        {
            // Old and new values are stored as given, so a reference type shares state with the
            // caller.
            _oldValue = oldValue;
            _newValue = newValue;
            _key = key;
            _changeType = changeType;
            _transactedDictionary = transactedDictionary;
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public TKey Key { get { return _key; } }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        public TValue OldValue { get { return _oldValue; } }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public TValue NewValue { get { return _newValue; } }

        /// <summary>
        /// Gets the <see cref="DictionaryChangeTypes"/>.
        /// </summary>
        public DictionaryChangeTypes ChangeType { get { return _changeType; } }

        /// <inheritdoc/>
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            // merging is not possible because only one transaction is recorded per dictionary change
            return false;
        }

        /// <inheritdoc/>
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            // This returns DontCollapse rather than throwing, in case Merge is called despite
            // CanMerge being false.
            return CollapseCommand.DontCollapse;
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override void Recommit(bool fireEvents, TransactionItemCallbackReason reason)
        {
            switch (_changeType)
            {
                case DictionaryChangeTypes.Add:
                case DictionaryChangeTypes.Replace:
                    // The indexer adds or overwrites, so redo never fails on a key that already
                    // exists.
                    _transactedDictionary[_key] = _newValue;
                    break;
                case DictionaryChangeTypes.Clear:
                    // Clear removes only this item's key; Remove on a missing key just returns
                    // false.
                    _transactedDictionary.Remove(_key);
                    break;
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override void Rollback(bool fireEvents, TransactionItemCallbackReason reason)
        {
            switch (_changeType)
            {
                case DictionaryChangeTypes.Add:
                    // Undoing an Add removes the key.
                    _transactedDictionary.Remove(_key);
                    break;
                case DictionaryChangeTypes.Replace:
                case DictionaryChangeTypes.Clear:
                    // Rolling back Replace or Clear puts the old value back with the indexer.
                    _transactedDictionary[_key] = _oldValue;
                    break;
            }
        }

        /// <inheritdoc/>
        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
        }

        private TValue _oldValue;
        private TValue _newValue;
        private TKey _key;
        private DictionaryChangeTypes _changeType;
        private IDictionary<TKey,TValue> _transactedDictionary;
    }
}
