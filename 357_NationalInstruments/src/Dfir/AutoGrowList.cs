/*
 * A list indexed by integer ids that grows whenever any index is read or written, filling the new
 * slots with either a fresh U or default(U). Count is therefore one more than the highest index
 * touched, and Clear resets values without shrinking the list.
 */
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Very fast variable index based data structure.
    /// </summary>
    /// <typeparam name="U">Type contained in bin.</typeparam>
    internal sealed class AutoGrowList<U> where U : new()
    {
        private readonly List<U> _items;

        public AutoGrowList(int size = 64)
        {
            this._items = new System.Collections.Generic.List<U>(size);
            this.InsertDefaultValue = false;
        }

        public bool InsertDefaultValue { get; set; }

        /// <summary>
        /// Example: Count 10, Capacity 64, index 100 sets Capacity to (int)(100 * 2.5) = 250, then
        /// appends slots 10 through 100, giving Count 101.
        /// </summary>
        private void GrowIfNeeded(int index)
        {
            if (index >= Count)
            {
                if (index >= this._items.Capacity)
                {
                    this._items.Capacity = index < 32 ? 64 : (int)(index * 2.5);
                }

                for (var i = Count; i < index + 1; i++)
                {
                    // With the default false, each slot gets its own new U, so reference-type
                    // slots are never null.
                    this._items.Add(this.InsertDefaultValue ? default(U) : new U());
                }
            }
        }

        /// <summary>
        /// Count is unchanged, so an index that had storage before still counts as having storage
        /// afterwards.
        /// </summary>
        public void Clear()
        {
            for (var i = 0; i < Count; i++) 
            {
                if (this.InsertDefaultValue)
                {
                    _items[i] = default(U);
                }
                else 
                {
                    _items[i] = new U();
                }
            }
        }

        public U this[int index]
        {
            // A read past the end also grows the list.
            get
            {
                GrowIfNeeded(index);
                return this._items[index];
            }

            set
            {
                GrowIfNeeded(index);
                this._items[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return this._items.Count;
            }
        }
    }
}
