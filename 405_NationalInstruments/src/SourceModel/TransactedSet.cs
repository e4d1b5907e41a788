using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A set held by an element whose changes are recorded in the element's transactions, so that they are undone and
    /// redone with the rest of the model (written new from its callers: 341's content sets and mapping manager).
    /// </summary>
    /// <typeparam name="T">The type of the members.</typeparam>
    public partial class TransactedSet<T> : ICollection<T>
    {
        private readonly HashSet<T> _items = new HashSet<T>();
        private readonly string _propertyName;
        private readonly Func<Element, TransactedSet<T>> _accessor;

        /// <summary>
        /// Makes an empty set held by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The element that holds the set; its transactions record the set's changes.</param>
        /// <param name="propertyName">The name of the property that holds the set.</param>
        /// <param name="accessor">Gets the set the element holds, which undo and redo change.</param>
        public TransactedSet(Element owner, string propertyName, Func<Element, TransactedSet<T>> accessor)
        {
            ObserverOwner = owner;
            _propertyName = propertyName;
            _accessor = accessor;
        }

        /// <summary>Gets the element that holds the set.</summary>
        public Element ObserverOwner { get; }

        /// <inheritdoc />
        public int Count => _items.Count;

        /// <inheritdoc />
        public bool IsReadOnly => false;

        /// <summary>Adds <paramref name="item"/>; answers whether it was not in the set yet.</summary>
        public virtual bool Add(T item)
        {
            if (!_items.Add(item))
            {
                return false;
            }
            Enlist(set => set.Remove(item), set => set.Add(item));
            return true;
        }

        /// <summary>Removes <paramref name="item"/>; answers whether it was in the set.</summary>
        public virtual bool Remove(T item)
        {
            if (!_items.Remove(item))
            {
                return false;
            }
            Enlist(set => set.Add(item), set => set.Remove(item));
            return true;
        }

        /// <summary>Removes every member.</summary>
        public virtual void Clear()
        {
            var oldItems = _items.ToArray();
            _items.Clear();
            Enlist(
                set =>
                {
                    foreach (var item in oldItems)
                    {
                        set.Add(item);
                    }
                },
                set => set.Clear());
        }

        /// <inheritdoc />
        public bool Contains(T item) => _items.Contains(item);

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        void ICollection<T>.Add(T item) => Add(item);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void Enlist(Action<TransactedSet<T>> rollback, Action<TransactedSet<T>> recommit)
        {
            ObserverOwner?.TransactionRecruiter.EnlistTransactionItem(new TransactedCollectionTransactionItem(
                ObserverOwner, _propertyName, owner => rollback(_accessor?.Invoke(owner) ?? this), owner => recommit(_accessor?.Invoke(owner) ?? this)));
        }
    }
}
