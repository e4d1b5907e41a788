using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The z-order editing a layout system allows (a service of its <see cref="ILayoutBehavior"/>): moving view
    /// elements in front of or behind their siblings.
    /// </summary>
    public interface IZOrderBehavior
    {
        /// <summary>Gets whether the elements' order can be changed.</summary>
        /// <param name="viewElements">The elements.</param>
        /// <returns>Whether it can.</returns>
        bool CanChangeZOrder(IEnumerable<IViewElement> viewElements);

        /// <summary>Moves the elements one step in front.</summary>
        /// <param name="viewElements">The elements.</param>
        void BringForward(IEnumerable<IViewElement> viewElements);

        /// <summary>Moves the elements behind all their siblings.</summary>
        /// <param name="viewElements">The elements.</param>
        void MoveToBack(IEnumerable<IViewElement> viewElements);

        /// <summary>Moves the elements in front of all their siblings.</summary>
        /// <param name="viewElements">The elements.</param>
        void MoveToFront(IEnumerable<IViewElement> viewElements);

        /// <summary>Moves the elements one step behind.</summary>
        /// <param name="viewElements">The elements.</param>
        void SendBackwards(IEnumerable<IViewElement> viewElements);
    }

    /// <summary>
    /// The z-order of an absolute layout: the selected children of one parent move among the siblings that count
    /// for a position (the visible ones), one transaction a command, the selection keeping its own order.
    /// </summary>
    public class ZOrderBehavior : IZOrderBehavior
    {
        /// <inheritdoc />
        public virtual bool CanChangeZOrder(IEnumerable<IViewElement> viewElements)
        {
            // Something to reorder against: the first element's parent holds more than one child.
            var parent = GetParent(viewElements);
            return parent != null && parent.Children.Skip(1).Any();
        }

        /// <inheritdoc />
        public void BringForward(IEnumerable<IViewElement> viewElements)
        {
            // One step forward, the frontmost selected element first.
            ReorderElements(viewElements, 1, false);
        }

        /// <inheritdoc />
        public void MoveToBack(IEnumerable<IViewElement> viewElements)
        {
            ReorderElements(viewElements, int.MinValue, false);
        }

        /// <inheritdoc />
        public void MoveToFront(IEnumerable<IViewElement> viewElements)
        {
            ReorderElements(viewElements, int.MaxValue, true);
        }

        /// <inheritdoc />
        public void SendBackwards(IEnumerable<IViewElement> viewElements)
        {
            // One step back, the backmost selected element first.
            ReorderElements(viewElements, -1, true);
        }

        /// <summary>
        /// Gets whether a child counts when positions are stepped through (by default: it is visible).
        /// </summary>
        /// <param name="viewElement">The child.</param>
        /// <returns>Whether it counts.</returns>
        protected virtual bool ContributesToPosition(IViewElement viewElement)
        {
            return viewElement.Visible;
        }

        /// <summary>
        /// Moves a child to its new index among its parent's children.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        /// <param name="newPosition">The new index.</param>
        protected virtual void MoveToNewPosition(IViewElementParent parent, IViewElement child, int newPosition)
        {
            parent.MoveChild(newPosition, child);
        }

        /// <summary>
        /// Gets the index among the counted children that an element stands at when it moves (by default its own).
        /// </summary>
        /// <param name="visibleItems">The children that count, back to front.</param>
        /// <param name="viewElement">The element.</param>
        /// <param name="bringForward">Whether it moves forward.</param>
        /// <returns>The index; -1 when it isn't among them.</returns>
        protected virtual int CalculateIndexAsWhole(IList<IViewElement> visibleItems, IViewElement viewElement, bool bringForward)
        {
            return visibleItems.IndexOf(viewElement);
        }

        private static IViewElementParent GetParent(IEnumerable<IViewElement> viewElements)
        {
            return viewElements?.FirstOrDefault()?.LogicalModel?.GetFirstAncestorOfType<IViewElementParent>();
        }

        private void ReorderElements(IEnumerable<IViewElement> viewElements, int delta, bool traverseForward)
        {
            var selected = viewElements.ToList();
            var parent = GetParent(selected);
            var parentElement = parent as Element;
            if (parentElement == null)
            {
                return;
            }

            // Only the selected direct children move, in child order (front first for forward moves, so the
            // selection keeps its relative order).
            var children = parent.Children.ToList();
            if (!traverseForward)
            {
                children.Reverse();
            }
            var ordered = children.Where(selected.Contains).ToList();
            var endPosition = delta < 0 ? 0 : parent.Children.Count() - 1;
            using (var transaction = parentElement.TransactionManager.BeginTransaction("Change z-order", TransactionPurpose.User))
            {
                TagCollectionHelpers.AddTag(transaction, new CollectionOrderingTag());
                foreach (var child in ordered)
                {
                    ChangeZOrder(parent, child, delta, endPosition);
                }
                transaction.Commit();
            }
        }

        private void ChangeZOrder(IViewElementParent parent, IViewElement child, int delta, int endPosition)
        {
            var items = parent.Children.ToList();
            var startPosition = items.IndexOf(child);
            if (startPosition == endPosition)
            {
                return;
            }

            int newPosition;
            switch (delta)
            {
                case int.MinValue:
                    newPosition = endPosition;
                    break;
                case int.MaxValue:
                    newPosition = endPosition + 1;
                    break;
                default:
                    newPosition = ChangePosition(parent, child, delta);
                    break;
            }

            newPosition = Math.Max(0, Math.Min(items.Count, newPosition));
            if (startPosition != newPosition)
            {
                MoveToNewPosition(parent, child, newPosition);
            }
        }

        private int ChangePosition(IViewElementParent parent, IViewElement child, int delta)
        {
            // The counted children and their indices among all children: a step skips the children that don't count.
            var allIndices = new Dictionary<IViewElement, int>();
            var visibleItems = new List<IViewElement>();
            var index = 0;
            foreach (var element in parent.Children)
            {
                if (ContributesToPosition(element))
                {
                    allIndices.Add(element, index);
                    visibleItems.Add(element);
                }
                index++;
            }
            if (visibleItems.Count == 0)
            {
                return parent.Children.ToList().IndexOf(child);
            }

            var newPosition = CalculateIndexAsWhole(visibleItems, child, delta > 0);
            for (var distance = 0; distance < Math.Abs(delta); distance++)
            {
                newPosition = delta > 0 ? newPosition + 1 : newPosition - 1;
                if (delta > 0 && newPosition > visibleItems.Count - 1)
                {
                    newPosition = visibleItems.Count - 1;
                    break;
                }
                if (delta < 0 && newPosition < 0)
                {
                    newPosition = 0;
                    break;
                }
                // Each step lands on the whole the child there belongs to (a group moves as one).
                newPosition = CalculateIndexAsWhole(visibleItems, visibleItems[newPosition], delta > 0);
            }
            return allIndices[visibleItems[newPosition]];
        }
    }

    /// <summary>
    /// The absolute layout system: children keep the positions they are given; its editing behaviors are services
    /// (the z-order one made by <see cref="CreateZOrderBehavior"/>; alignment, distribution, movement and resizing by
    /// <see cref="AbsoluteArrangementBehavior"/>).
    /// </summary>
    public class AbsoluteLayoutBehavior : ILayoutBehavior
    {
        private IZOrderBehavior _zOrderBehavior;

        /// <summary>
        /// Creates the z-order behavior of the layout.
        /// </summary>
        /// <returns>The behavior.</returns>
        protected virtual IZOrderBehavior CreateZOrderBehavior()
        {
            return new ZOrderBehavior();
        }

        /// <inheritdoc />
        public virtual Core.QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(IZOrderBehavior))
            {
                return new Core.QueryResult<T>((_zOrderBehavior ?? (_zOrderBehavior = CreateZOrderBehavior())) as T);
            }
            if (typeof(T) == typeof(IAlignmentBehavior) || typeof(T) == typeof(IDistributionBehavior)
                || typeof(T) == typeof(IMovementBehavior) || typeof(T) == typeof(IResizeBehavior))
            {
                return new Core.QueryResult<T>(AbsoluteArrangementBehavior.Instance as T);
            }
            var self = this as T;
            return self != null ? new Core.QueryResult<T>(self) : new Core.QueryResult<T>(Enumerable.Empty<object>());
        }
    }
}
