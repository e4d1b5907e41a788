using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Moves elements out of the way of an element that grew: the elements of a view parent that lie beyond a start
    /// line move, along one axis, by the distance from the start to the end; a nested diagram grows to hold them.
    /// </summary>
    public partial class MakeSpaceHelper
    {
        private IViewElement _parent;
        private IViewElement _startElement;
        private SMPoint _start;

        /// <summary>
        /// Starts a make-space in a view parent.
        /// </summary>
        /// <param name="parent">The view parent whose elements move.</param>
        /// <param name="startPosition">Where the space starts.</param>
        /// <param name="startElement">The element that makes the space (it stays where it is), or null.</param>
        public void InitializeMakeSpace(IViewElement parent, ModelPosition startPosition, IViewElement startElement)
        {
            _parent = parent;
            _startElement = startElement;
            _start = startPosition.GetPosition(parent);
        }

        /// <summary>
        /// Makes space up to a position along one axis: moving toward larger coordinates, the elements whose near edge
        /// is at or past the start move; toward smaller ones, the elements whose far edge is at or before it.
        /// </summary>
        /// <param name="endPosition">Where the space ends.</param>
        /// <param name="direction">The axis.</param>
        public void MakeSpaceElements(ModelPosition endPosition, MovementDirection direction)
        {
            if (_parent == null)
            {
                return;
            }
            var leftRight = MovementDirectionHelpers.IsLeftRight(direction);
            var endPoint = endPosition.GetPosition(_parent);
            float start = leftRight ? _start.X : _start.Y;
            float end = leftRight ? endPoint.X : endPoint.Y;
            float delta = end - start;
            if (delta == 0)
            {
                return;
            }
            var children = _parent.GetViewChildren().ToList();
            foreach (var child in children.Where(c => c != _startElement))
            {
                var bounds = child.Bounds;
                var beyond = delta > 0 ? Near(bounds, leftRight) >= start : Far(bounds, leftRight) <= start;
                if (beyond)
                {
                    Offset(child, leftRight, delta);
                }
            }
            if (_parent is NestedDiagram)
            {
                GrowParent(children, leftRight, end);
            }
        }

        /// <summary>
        /// Grows the nested diagram to hold its elements and the end of the space: past its far edge by widening it,
        /// before its origin by moving its near edge out (its elements move the other way, so they stay in place). The
        /// diagram takes the new bounds through <see cref="NestedDiagram.SizeDelta"/>.
        /// </summary>
        private void GrowParent(System.Collections.Generic.IList<IViewElement> children, bool leftRight, float end)
        {
            var bounds = _parent.Bounds;
            float extent = leftRight ? bounds.Width : bounds.Height;
            float far = Math.Max(end, children.Select(c => Far(c.Bounds, leftRight)).DefaultIfEmpty(0).Max());
            float near = Math.Min(end, children.Select(c => Near(c.Bounds, leftRight)).DefaultIfEmpty(0).Min());
            float grow = Math.Max(0, far - extent);
            if (near < 0)
            {
                foreach (var child in children)
                {
                    Offset(child, leftRight, -near);
                }
                grow -= near;
                bounds = leftRight ? new SMRect(bounds.X + near, bounds.Y, bounds.Width, bounds.Height) : new SMRect(bounds.X, bounds.Y + near, bounds.Width, bounds.Height);
            }
            if (grow > 0)
            {
                ((NestedDiagram)_parent).SizeDelta(this, leftRight ? new SMRect(bounds.X, bounds.Y, bounds.Width + grow, bounds.Height) : new SMRect(bounds.X, bounds.Y, bounds.Width, bounds.Height + grow));
            }
        }

        private static float Near(SMRect bounds, bool leftRight) => leftRight ? bounds.Left : bounds.Top;

        private static float Far(SMRect bounds, bool leftRight) => leftRight ? bounds.Right : bounds.Bottom;

        private static void Offset(IViewElement element, bool leftRight, float delta)
        {
            if (leftRight)
            {
                element.Left += delta;
            }
            else
            {
                element.Top += delta;
            }
        }
    }
}
