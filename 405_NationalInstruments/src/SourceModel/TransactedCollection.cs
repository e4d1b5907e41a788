using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A list held by an element whose changes are recorded in the element's transactions, so that they are undone and
    /// redone with the rest of the model (written new from its callers: 341's content collections).
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class TransactedCollection<T> : IList<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly string _propertyName;
        private readonly Func<Element, TransactedCollection<T>> _accessor;

        /// <summary>
        /// Makes an empty list held by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The element that holds the list; its transactions record the list's changes.</param>
        /// <param name="propertyName">The name of the property that holds the list.</param>
        /// <param name="accessor">Gets the list the element holds, which undo and redo change.</param>
        public TransactedCollection(Element owner, string propertyName, Func<Element, TransactedCollection<T>> accessor)
        {
            Owner = owner;
            _propertyName = propertyName;
            _accessor = accessor;
        }

        /// <summary>Gets the element that holds the list.</summary>
        public Element Owner { get; }

        /// <inheritdoc />
        public int Count => _items.Count;

        /// <inheritdoc />
        public bool IsReadOnly => false;

        /// <inheritdoc />
        public virtual T this[int index]
        {
            get
            {
                return _items[index];
            }

            set
            {
                var oldValue = _items[index];
                _items[index] = value;
                Enlist(list => list[index] = oldValue, list => list[index] = value);
            }
        }

        /// <inheritdoc />
        public virtual void Insert(int index, T item) => InsertItem(index, item);

        /// <inheritdoc />
        public virtual void Add(T item) => InsertItem(_items.Count, item);

        /// <inheritdoc />
        public virtual bool Remove(T item)
        {
            var index = _items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveItemAt(index);
            return true;
        }

        /// <inheritdoc />
        public virtual void RemoveAt(int index) => RemoveItemAt(index);

        /// <inheritdoc />
        public virtual void Clear()
        {
            var oldItems = _items.ToArray();
            _items.Clear();
            Enlist(
                list =>
                {
                    for (int i = 0; i < oldItems.Length; i++)
                    {
                        list.Insert(i, oldItems[i]);
                    }
                },
                list => list.Clear());
        }

        /// <inheritdoc />
        public int IndexOf(T item) => _items.IndexOf(item);

        /// <inheritdoc />
        public bool Contains(T item) => _items.Contains(item);

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // Inserts and removes without going through the overridable members, so a derived list sees one call per change.
        private void InsertItem(int index, T item)
        {
            _items.Insert(index, item);
            // Rolled back by the item, not its place: content removed with its owner during the rollback has left already.
            Enlist(list => list.Remove(item), list => list.Insert(index, item));
        }

        private void RemoveItemAt(int index)
        {
            var oldItem = _items[index];
            _items.RemoveAt(index);
            Enlist(list => list.Insert(index, oldItem), list => list.RemoveAt(index));
        }

        private void Enlist(Action<TransactedCollection<T>> rollback, Action<TransactedCollection<T>> recommit)
        {
            Owner?.TransactionRecruiter.EnlistTransactionItem(new TransactedCollectionTransactionItem(
                Owner, _propertyName, owner => rollback(_accessor?.Invoke(owner) ?? this), owner => recommit(_accessor?.Invoke(owner) ?? this)));
        }
    }
}
