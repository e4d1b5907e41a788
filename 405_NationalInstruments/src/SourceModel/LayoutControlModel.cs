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
        public virtual IEnumerable<Element> Children => Components.Where(FilterComponent);

        private OwnerComponentCollection ComponentCollection => (OwnerComponentCollection)Components;

        /// <inheritdoc />
        IEnumerable<IViewElement> IViewElementParent.Children => Children.OfType<IViewElement>();

        /// <summary>
        /// Moves a child to a new index among the view children: it ends up at that index (clamped to the children),
        /// in one recorded change of its place.
        /// </summary>
        /// <param name="newIndex">The child's index afterwards.</param>
        /// <param name="child">The child.</param>
        public void MoveChild(int newIndex, IViewElement child)
        {
            var children = ((IViewElementParent)this).Children.ToList();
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
            InsertChild(((IViewElementParent)this).Children.Count(), child);
        }

        /// <inheritdoc />
        public void RemoveChild(IViewElement child)
        {
            ComponentCollection.Remove((Element)child);
        }

        /// <inheritdoc />
        public void InsertChild(int index, IViewElement child)
        {
            var children = ((IViewElementParent)this).Children.ToList();
            var componentIndex = index >= 0 && index < children.Count
                ? ComponentCollection.IndexOf((Element)children[index])
                : ComponentCollection.Count;
            ComponentCollection.Insert(Math.Max(0, componentIndex), (Element)child);
        }
    }
}
