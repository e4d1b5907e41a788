using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the set operations of a transacted set (341's mapping manager wraps its content set of trees in a
    // read-only set, which takes an ISet). The changing operations go through Add and Remove, so that each change is
    // recorded in the element's transactions as theirs are.
    public partial class TransactedSet<T> : ISet<T>
    {
        /// <inheritdoc />
        public void UnionWith(IEnumerable<T> other)
        {
            foreach (var item in other.ToList())
            {
                Add(item);
            }
        }

        /// <inheritdoc />
        public void IntersectWith(IEnumerable<T> other)
        {
            var kept = new HashSet<T>(other);
            foreach (var item in _items.Where(i => !kept.Contains(i)).ToList())
            {
                Remove(item);
            }
        }

        /// <inheritdoc />
        public void ExceptWith(IEnumerable<T> other)
        {
            foreach (var item in other.ToList())
            {
                Remove(item);
            }
        }

        /// <inheritdoc />
        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            foreach (var item in new HashSet<T>(other))
            {
                if (!Remove(item))
                {
                    Add(item);
                }
            }
        }

        /// <inheritdoc />
        public bool IsSubsetOf(IEnumerable<T> other) => _items.IsSubsetOf(other);

        /// <inheritdoc />
        public bool IsSupersetOf(IEnumerable<T> other) => _items.IsSupersetOf(other);

        /// <inheritdoc />
        public bool IsProperSupersetOf(IEnumerable<T> other) => _items.IsProperSupersetOf(other);

        /// <inheritdoc />
        public bool IsProperSubsetOf(IEnumerable<T> other) => _items.IsProperSubsetOf(other);

        /// <inheritdoc />
        public bool Overlaps(IEnumerable<T> other) => _items.Overlaps(other);

        /// <inheritdoc />
        public bool SetEquals(IEnumerable<T> other) => _items.SetEquals(other);
    }
}
