using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The view tree of view elements: an element's view parent is its nearest owner that is a view element, and its
    /// bounds are in that parent's coordinates (whose origin is the parent's top left corner).
    /// </summary>
    public static class IViewElementHelper
    {
        /// <summary>Gets the element's render transform as a matrix: its scale (<see cref="ViewElementMinimumSizeExtensions"/>'s
        /// Scale; a view element here has no angle or translation of its own), the identity for the default scale of 1.</summary>
        /// <param name="viewElement">The element.</param>
        /// <returns>The matrix.</returns>
        public static System.Windows.Media.Matrix GetMatrix(IViewElement viewElement)
        {
            var matrix = System.Windows.Media.Matrix.Identity;
            var scale = viewElement?.Scale ?? 1f;
            matrix.Scale(scale, scale);
            return matrix;
        }

        extension(IViewElement viewElement)
        {
            /// <summary>Gets the template the view element is drawn in: a node's own template, else the default (351's
            /// write poser view models size a list-view node apart).</summary>
            public ViewElementTemplate Template => (viewElement as Node)?.Template ?? ViewElementTemplate.Default;
        }

        /// <summary>Gets the nearest owner of the element that is a view element, or null.</summary>
        public static IViewElement GetParent(this IViewElement viewElement)
        {
            return viewElement?.LogicalModel?.GetAncestors().OfType<IViewElement>().FirstOrDefault();
        }

        /// <summary>
        /// Keeps the element inside its view parent (or the diagram that owns it): an element reaching past the parent's
        /// right or bottom is moved back in, one before its left or top is moved to it (written new: 351's loop, timed loop
        /// and event structure keep their built-in nodes in their nested diagrams so; 094's built-in helper is its form).
        /// </summary>
        public static void CoercePositionToParent(this IViewElement viewElement)
        {
            var parent = viewElement.GetParent();
            var diagram = viewElement.LogicalModel?.Owner as Diagram;
            float width = parent?.Width ?? diagram?.Width ?? 0;
            float height = parent?.Height ?? diagram?.Height ?? 0;
            if (width <= 0 || height <= 0)
            {
                return;
            }
            float left = System.Math.Max(0, System.Math.Min(viewElement.Left, width - viewElement.Width));
            float top = System.Math.Max(0, System.Math.Min(viewElement.Top, height - viewElement.Height));
            if (left != viewElement.Left)
            {
                viewElement.Left = left;
            }
            if (top != viewElement.Top)
            {
                viewElement.Top = top;
            }
        }

        /// <summary>Moves the element by an offset, its size kept (351's loops move a replacement onto the grid so).</summary>
        public static void Offset(this IViewElement viewElement, SMPoint offset)
        {
            var bounds = viewElement.Bounds;
            viewElement.Bounds = new SMRect(bounds.Left + offset.X, bounds.Top + offset.Y, bounds.Width, bounds.Height);
        }

        /// <summary>Gets the other view elements of the element's view parent (none when it has no view parent).</summary>
        public static IEnumerable<IViewElement> GetSiblings(this IViewElement viewElement)
        {
            var parent = viewElement.GetParent();
            return parent == null ? Enumerable.Empty<IViewElement>() : parent.GetViewChildren().Where(child => child != viewElement);
        }

        /// <summary>Gets the view elements whose view parent is the element (see <see cref="GetViewChildren"/>).</summary>
        public static IEnumerable<IViewElement> GetChildren(this IViewElement viewElement)
        {
            return viewElement.GetViewChildren();
        }

        /// <summary>
        /// Gets the view elements whose view parent is the element: its children as a view parent, else the nearest
        /// view elements among the descendants of its logical model.
        /// </summary>
        internal static IEnumerable<IViewElement> GetViewChildren(this IViewElement viewElement)
        {
            if (viewElement is IViewElementParent parent)
            {
                return parent.Children;
            }
            var children = new List<IViewElement>();
            var pending = new Stack<Element>(viewElement.LogicalModel?.Components.Reverse() ?? Enumerable.Empty<Element>());
            while (pending.Count > 0)
            {
                var element = pending.Pop();
                if (element is IViewElement child)
                {
                    children.Add(child);
                }
                else
                {
                    foreach (var component in element.Components.Reverse())
                    {
                        pending.Push(component);
                    }
                }
            }
            return children;
        }

        /// <summary>
        /// Places a view element where another stands (its left and top; its size stays): 309's constants place the
        /// constant they update from their own.
        /// </summary>
        /// <param name="destination">The element placed.</param>
        /// <param name="source">The element whose position it takes.</param>
        public static void InitializePositionFrom(IViewElement destination, IViewElement source)
        {
            destination.Left = source.Left;
            destination.Top = source.Top;
        }

        /// <summary>Gets the view ancestors of the element, nearest first (not the element itself).</summary>
        public static IEnumerable<IViewElement> GetViewAncestors(this IViewElement viewElement)
        {
            for (var parent = viewElement.GetParent(); parent != null; parent = parent.GetParent())
            {
                yield return parent;
            }
        }

        /// <summary>
        /// Gets the nearest view element that is an ancestor of every element of the sequence (for siblings, their
        /// parent), or null when they share none.
        /// </summary>
        public static IViewElement GetCommonAncestor(this IEnumerable<IViewElement> viewElements)
        {
            var elements = viewElements.ToList();
            if (elements.Count == 0)
            {
                return null;
            }
            return elements[0].GetViewAncestors().FirstOrDefault(ancestor => elements.All(e => e.GetViewAncestors().Contains(ancestor)));
        }

        /// <summary>
        /// Maps a rectangle in the coordinates of <paramref name="from"/> (its own space, whose origin is its top left
        /// corner) into the coordinates of <paramref name="to"/>; a null <paramref name="to"/> is the space of the root.
        /// </summary>
        public static SMRect TransformRect(this IViewElement from, SMRect rect, IViewElement to)
        {
            var fromOrigin = GetOrigin(from);
            var toOrigin = GetOrigin(to);
            return new SMRect(rect.X + fromOrigin.X - toOrigin.X, rect.Y + fromOrigin.Y - toOrigin.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// Maps a point in the coordinates of <paramref name="from"/> into the coordinates of <paramref name="to"/> (as
        /// <see cref="TransformRect"/>; a null <paramref name="to"/> is the space of the root).
        /// </summary>
        public static SMPoint TransformPoint(this IViewElement from, SMPoint point, IViewElement to)
        {
            var rect = TransformRect(from, new SMRect(point.X, point.Y, 0, 0), to);
            return new SMPoint(rect.X, rect.Y);
        }

        /// <summary>
        /// Maps a point in the coordinates of <paramref name="from"/> into the coordinates of a diagram (351's subVI
        /// creation places data accessors at their place in a root diagram so): those of the nearest view element that is
        /// or holds the diagram, as <see cref="DiagramPoint.TransformTo"/> takes them (a diagram that is no view element
        /// lies at the origin of its holder; a root diagram's are the space of the root).
        /// </summary>
        public static SMPoint TransformPoint(this IViewElement from, SMPoint point, Diagram to)
        {
            return TransformPoint(from, point, to?.GetFirstSelfAndAncestorOfType<IViewElement>());
        }

        /// <summary>Gets the size of a view element (its width and height).</summary>
        public static SMSize GetSize(this IViewElement viewElement)
        {
            return new SMSize(viewElement.Width, viewElement.Height);
        }

        /// <summary>
        /// Brings the view of an element up to date with its model, as the kinds that lay out a view of their own do (a
        /// node, a border node); another view element's view is its bounds, which are always current.
        /// </summary>
        public static void EnsureView(this IViewElement viewElement, EnsureViewHints hints)
        {
            switch (viewElement)
            {
                case Node node:
                    node.EnsureView(hints);
                    break;
                case BorderNode borderNode:
                    borderNode.EnsureView(hints);
                    break;
            }
        }

        private static SMPoint GetOrigin(IViewElement viewElement)
        {
            float x = 0, y = 0;
            for (var element = viewElement; element != null; element = element.GetParent())
            {
                var bounds = element.Bounds;
                x += bounds.X;
                y += bounds.Y;
            }
            return new SMPoint(x, y);
        }
    }
}
