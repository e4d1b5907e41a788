using System;
using System.Collections.Generic;
using System.Linq;

// Written new: the breadth-first walks of an element and its descendants that choose which components to visit, and
// that take the read lock of each model they reach (the comparison's content searches walk a file's elements so).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>
        /// Gets the element and then its descendants, breadth first; the components of an element are visited only where
        /// <paramref name="visitChildren"/> says so.
        /// </summary>
        /// <param name="visitChildren">Whether to visit the components of an element.</param>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetSelfAndDescendantsBreadthFirst(Func<Element, bool> visitChildren)
        {
            yield return this;
            if (!visitChildren(this))
            {
                yield break;
            }
            foreach (var descendant in GetDescendantsBreadthFirst(visitChildren))
            {
                yield return descendant;
            }
        }

        /// <summary>
        /// Gets the element and then its descendants, breadth first, taking the read lock of each model reached before its
        /// elements are read (the locks are held by <paramref name="lockManager"/> until it is disposed); the components
        /// of an element are visited only where <paramref name="visitChildren"/> says so.
        /// </summary>
        /// <param name="lockManager">Holds the read locks taken.</param>
        /// <param name="visitChildren">Whether to visit the components of an element.</param>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetSelfAndDescendantsBreadthFirst(SourceModelHierarchyLockingManager lockManager, Func<Element, bool> visitChildren)
        {
            var queue = new Queue<Element>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                var element = queue.Dequeue();
                lockManager.AcquireReadLock(element);
                yield return element;
                if (visitChildren(element))
                {
                    foreach (var component in element.Components.ToList())
                    {
                        queue.Enqueue(component);
                    }
                }
            }
        }
    }
}
