using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel model that holds and lays out other panel models (its components), stacked back to front in their
    /// order.
    /// </summary>
    public abstract class LayoutControlModel : VisualModel, IViewElementParent
    {
        /// <summary>
        /// Gets the children laid out by this model.
        /// </summary>
        public virtual IEnumerable<IViewElement> Children => Components.Where(FilterComponent).OfType<IViewElement>();

        private OwnerComponentCollection ComponentCollection => (OwnerComponentCollection)Components;

        /// <summary>
        /// Moves a child to a new index among the view children: it ends up at that index (clamped to the children),
        /// in one recorded change of its place.
        /// </summary>
        /// <param name="newIndex">The child's index afterwards.</param>
        /// <param name="child">The child.</param>
        public void MoveChild(int newIndex, IViewElement child)
        {
            var children = Children.ToList();
            var oldIndex = children.IndexOf(child);
            if (oldIndex < 0 || children.Count == 0)
            {
                return;
            }
            newIndex = Math.Max(0, Math.Min(children.Count - 1, newIndex));
            if (newIndex == oldIndex)
            {
                return;
            }
            // The child goes right after the child now at the new index when it moves forward, right before it when it
            // moves back; the component collection shifts a forward index down by the child's own removal.
            var target = (Element)children[newIndex];
            var targetIndex = ComponentCollection.IndexOf(target);
            ComponentCollection.Insert(oldIndex < newIndex ? targetIndex + 1 : targetIndex, (Element)child);
        }

        /// <summary>
        /// Adds a child after the view children it has.
        /// </summary>
        /// <param name="child">The child.</param>
        public void AddChild(IViewElement child)
        {
            InsertChild(Children.Count(), child);
        }

        /// <inheritdoc />
        public void RemoveChild(IViewElement child)
        {
            ComponentCollection.Remove((Element)child);
        }

        /// <summary>
        /// Removes every view child.
        /// </summary>
        public void RemoveAllChildren()
        {
            foreach (var child in Children.ToList())
            {
                RemoveChild(child);
            }
        }

        /// <summary>
        /// Merges the elements of type <typeparamref name="T"/> (pasted or dropped) in as children: each at the index
        /// the indexer gives among the components, or last.
        /// </summary>
        /// <typeparam name="T">The type of the elements taken as children; the others are left out.</typeparam>
        /// <param name="toMerge">The elements to merge.</param>
        /// <param name="indexer">Where they are inserted, or null.</param>
        /// <returns>The elements added.</returns>
        protected MergeResult MergeChildren<T>(IEnumerable<Element> toMerge, IMergeItemInsertionIndexer indexer) where T : Element
        {
            var result = new MergeResult { ElementsAdded = new List<Element>() };
            foreach (var element in toMerge.OfType<T>())
            {
                var index = indexer?.GetInsertIndex(this, element) ?? -1;
                ComponentCollection.Insert(index >= 0 && index <= ComponentCollection.Count ? index : ComponentCollection.Count, element);
                result.ElementsAdded.Add(element);
            }
            return result;
        }

        /// <inheritdoc />
        public void InsertChild(int index, IViewElement child)
        {
            var children = Children.ToList();
            var componentIndex = index >= 0 && index < children.Count
                ? ComponentCollection.IndexOf((Element)children[index])
                : ComponentCollection.Count;
            ComponentCollection.Insert(Math.Max(0, componentIndex), (Element)child);
        }
    }
}
