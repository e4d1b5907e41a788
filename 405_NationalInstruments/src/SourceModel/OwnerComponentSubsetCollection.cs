using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The components of one type of an element, as a list: a view over the element's own components, so adding to it
    /// adds a component (after the last one of the type) and removing from it removes one, both recorded in the open
    /// transaction as any change of components is.
    /// </summary>
    /// <typeparam name="T">The type of the components in the view.</typeparam>
    public class OwnerComponentSubsetCollection<T> : IList<T> where T : Element
    {
        private readonly Element _owner;

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="owner">The element whose components it shows; it must own its components.</param>
        public OwnerComponentSubsetCollection(Element owner)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        private List<T> Items => _owner.Components.OfType<T>().ToList();

        /// <inheritdoc />
        public int Count => Items.Count;

        /// <inheritdoc />
        public bool IsReadOnly => false;

        /// <inheritdoc />
        public T this[int index]
        {
            get => Items[index];
            set
            {
                var old = Items[index];
                var at = _owner.Components.ToList().IndexOf(old);
                _owner.RemoveComponent(old);
                _owner.InsertComponent(at, value);
            }
        }

        /// <inheritdoc />
        public void Add(T item)
        {
            Insert(Count, item);
        }

        /// <summary>
        /// Adds components at the end of the view.
        /// </summary>
        /// <param name="items">The components.</param>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Add(item);
            }
        }

        /// <summary>
        /// Inserts a component at an index of the view: at the place of the component of the type now there, or after
        /// the last one of the type (at the end of the components when there is none).
        /// </summary>
        /// <param name="index">The index in the view.</param>
        /// <param name="item">The component.</param>
        public void Insert(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            var components = _owner.Components.ToList();
            var items = Items;
            int at;
            if (index >= 0 && index < items.Count)
            {
                at = components.IndexOf(items[index]);
            }
            else
            {
                at = items.Count == 0 ? components.Count : components.IndexOf(items[items.Count - 1]) + 1;
            }
            _owner.InsertComponent(at, item);
        }

        /// <inheritdoc />
        public bool Remove(T item)
        {
            return item != null && Contains(item) && _owner.RemoveComponent(item);
        }

        /// <inheritdoc />
        public void RemoveAt(int index)
        {
            Remove(Items[index]);
        }

        /// <inheritdoc />
        public void Clear()
        {
            foreach (var item in Items)
            {
                _owner.RemoveComponent(item);
            }
        }

        /// <inheritdoc />
        public bool Contains(T item) => Items.Contains(item);

        /// <inheritdoc />
        public int IndexOf(T item) => Items.IndexOf(item);

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex) => Items.CopyTo(array, arrayIndex);

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
