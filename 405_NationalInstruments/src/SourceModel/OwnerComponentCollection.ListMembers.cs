using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: the list members of the components that the selector editor (318) reorders them with.
    public partial class OwnerComponentCollection
    {
        /// <summary>
        /// Gets the components that match a condition, in their order.
        /// </summary>
        /// <param name="match">The condition.</param>
        /// <returns>The matching components.</returns>
        public List<Element> FindAll(Predicate<Element> match) => _components.FindAll(match);

        /// <summary>
        /// Gets a run of the components.
        /// </summary>
        /// <param name="index">The index of the first component.</param>
        /// <param name="count">The number of components.</param>
        /// <returns>The components.</returns>
        public List<Element> GetRange(int index, int count) => _components.GetRange(index, count);

        /// <summary>
        /// Removes the components that match a condition, each recorded in the open transaction.
        /// </summary>
        /// <param name="match">The condition.</param>
        /// <returns>The number of components removed.</returns>
        public int RemoveAll(Predicate<Element> match)
        {
            var removed = 0;
            for (var index = _components.Count - 1; index >= 0; index--)
            {
                if (match(_components[index]))
                {
                    RemoveAt(index);
                    removed++;
                }
            }
            return removed;
        }

        /// <summary>
        /// Moves a component of this collection so that it stands at an index, recorded in the open transaction.
        /// </summary>
        /// <param name="newIndex">The index the component stands at afterwards.</param>
        /// <param name="item">The component.</param>
        public void Move(int newIndex, Element item)
        {
            // Insert places a component of this collection before the one at the index it is given, counted before the
            // component is taken out; moving down therefore names the index after the target.
            var oldIndex = _components.IndexOf(item);
            Insert(oldIndex >= 0 && oldIndex < newIndex ? newIndex + 1 : newIndex, item);
        }

        /// <summary>
        /// Sorts the components (309's diagram flag manager orders its parsed flags so once parsing completes; the sort
        /// is no transacted change).
        /// </summary>
        /// <param name="comparer">Orders the components.</param>
        public void Sort(IComparer<Element> comparer) => _components.Sort(comparer);

        /// <summary>
        /// Searches the components, sorted by <paramref name="comparer"/>, for an element.
        /// </summary>
        /// <param name="item">The element searched for.</param>
        /// <param name="comparer">The order of the components.</param>
        /// <returns>The element's index, or the complement of the index it would be inserted at.</returns>
        public int BinarySearch(Element item, IComparer<Element> comparer) => _components.BinarySearch(item, comparer);
    }
}
