using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares them; 309's instance data entries, 259's component configuration and 341's content path cache enlist the
    // changes of their dictionaries): the change of one entry of an element's dictionary, undone and redone through the
    // dictionary the element holds at that time.

    /// <summary>
    /// The kind of change of a dictionary entry. The files name the same change two ways (Add and AddItem, ...).
    /// </summary>
    public enum DictionaryChangeType
    {
        /// <summary>An entry was added.</summary>
        Add,

        /// <summary>An entry was removed.</summary>
        Remove,

        /// <summary>An entry's value was replaced.</summary>
        Replace,

        /// <summary>An entry was added.</summary>
        AddItem = Add,

        /// <summary>An entry was removed.</summary>
        RemoveItem = Remove,

        /// <summary>An entry's value was replaced.</summary>
        ModifyItem = Replace,

        /// <summary>An entry was added (341's name).</summary>
        ItemAdded = Add,

        /// <summary>An entry was removed (341's name).</summary>
        ItemRemoved = Remove
    }

    /// <summary>
    /// The change of one entry of an element's dictionary (made already when it is enlisted).
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public class DictionaryTransactionItem<TKey, TValue> : TransactionItem
    {
        private readonly Func<Element, IDictionary<TKey, TValue>> _getDictionary;

        /// <summary>Makes the item of a change of <paramref name="owner"/>'s dictionary.</summary>
        /// <param name="owner">The element whose dictionary changed.</param>
        /// <param name="getDictionary">Gets the dictionary from the element.</param>
        /// <param name="changeType">The kind of change.</param>
        /// <param name="oldValue">The entry's value before the change (of a removal or replacement).</param>
        /// <param name="newValue">The entry's value after the change (of an addition or replacement).</param>
        /// <param name="key">The entry's key.</param>
        /// <param name="hints">The transaction hints.</param>
        public DictionaryTransactionItem(Element owner, Func<Element, IDictionary<TKey, TValue>> getDictionary, DictionaryChangeType changeType, TValue oldValue, TValue newValue, TKey key, TransactionHints hints)
            : base(owner, hints)
        {
            _getDictionary = getDictionary;
            ChangeType = changeType;
            OldValue = oldValue;
            NewValue = newValue;
            Key = key;
        }

        /// <summary>Gets the kind of change.</summary>
        public DictionaryChangeType ChangeType { get; }

        /// <summary>Gets the entry's value before the change.</summary>
        public TValue OldValue { get; }

        /// <summary>Gets the entry's value after the change.</summary>
        public TValue NewValue { get; }

        /// <summary>Gets the entry's key.</summary>
        public TKey Key { get; }

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            var dictionary = _getDictionary(TargetElement);
            if (ChangeType == DictionaryChangeType.Add)
            {
                dictionary.Remove(Key);
            }
            else
            {
                dictionary[Key] = OldValue;
            }
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            var dictionary = _getDictionary(TargetElement);
            if (ChangeType == DictionaryChangeType.Remove)
            {
                dictionary.Remove(Key);
            }
            else
            {
                dictionary[Key] = NewValue;
            }
        }
    }

    /// <summary>
    /// Enlists the changes of an element's dictionary.
    /// </summary>
    public static class DictionaryTransactionRecruiterExtensions
    {
        /// <summary>
        /// Enlists the change of one entry of <paramref name="owner"/>'s dictionary (made already).
        /// </summary>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="recruiter">The transaction recruiter.</param>
        /// <param name="owner">The element whose dictionary changed.</param>
        /// <param name="getDictionary">Gets the dictionary from the element.</param>
        /// <param name="changeType">The kind of change.</param>
        /// <param name="oldValue">The entry's value before the change.</param>
        /// <param name="newValue">The entry's value after the change.</param>
        /// <param name="key">The entry's key.</param>
        /// <param name="hints">The transaction hints.</param>
        public static void EnlistDictionaryItem<TKey, TValue>(this ITransactionRecruiter recruiter, Element owner, Func<Element, IDictionary<TKey, TValue>> getDictionary, DictionaryChangeType changeType, TValue oldValue, TValue newValue, TKey key, TransactionHints hints = TransactionHints.Semantic)
        {
            recruiter.EnlistTransactionItem(new DictionaryTransactionItem<TKey, TValue>(owner, getDictionary, changeType, oldValue, newValue, key, hints));
        }

        /// <summary>
        /// Enlists the change of one entry of a dictionary an element shows as a property: as
        /// <see cref="EnlistDictionaryItem{TKey, TValue}"/>, and the element tells of a change of the property whenever the
        /// entry changes (when the change is made, undone or redone).
        /// </summary>
        /// <typeparam name="TOwner">The type of the element.</typeparam>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="owner">The element that holds the dictionary.</param>
        /// <param name="propertyName">The name of the property the dictionary is shown as.</param>
        /// <param name="getDictionary">Gets the dictionary the element holds.</param>
        /// <param name="changeType">The kind of change.</param>
        /// <param name="oldValue">The entry's value before.</param>
        /// <param name="newValue">The entry's value after.</param>
        /// <param name="key">The entry's key.</param>
        /// <param name="hints">The hints of the change.</param>
        public static void EnlistObservableDictionaryItem<TOwner, TKey, TValue>(this ITransactionRecruiter recruiter, TOwner owner, string propertyName, Func<TOwner, IDictionary<TKey, TValue>> getDictionary, DictionaryChangeType changeType, TValue oldValue, TValue newValue, TKey key, TransactionHints hints = TransactionHints.Semantic)
            where TOwner : Element
        {
            recruiter.EnlistTransactionItem(new ObservableDictionaryTransactionItem<TKey, TValue>(owner, propertyName, element => getDictionary((TOwner)element), changeType, oldValue, newValue, key, hints));
        }

        private sealed class ObservableDictionaryTransactionItem<TKey, TValue> : DictionaryTransactionItem<TKey, TValue>
        {
            private readonly string _propertyName;

            public ObservableDictionaryTransactionItem(Element owner, string propertyName, Func<Element, IDictionary<TKey, TValue>> getDictionary, DictionaryChangeType changeType, TValue oldValue, TValue newValue, TKey key, TransactionHints hints)
                : base(owner, getDictionary, changeType, oldValue, newValue, key, hints)
            {
                _propertyName = propertyName;
            }

            public override string PropertyName => _propertyName;
        }
    }
}
