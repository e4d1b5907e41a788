using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents the viewElement, its startPoint and its endPoint used during a panel layout container drag-insert operation.
    /// </summary>
    public struct LayoutContainerInsertionEdge : IEquatable<LayoutContainerInsertionEdge>
    {
        /// <summary>
        /// Since the struct is only given values in its constructor, the default value has a null
        /// element; InvalidInsertionEdge instead carries SMPoint.InvalidSMPoint for both points.
        /// </summary>
        private IViewElement _viewElement;
        private SMPoint _startPoint;
        private SMPoint _endPoint;

        /// <summary>
        /// An invalid insertion edge.
        /// </summary>
        public static readonly LayoutContainerInsertionEdge InvalidInsertionEdge = new LayoutContainerInsertionEdge(null, SMPoint.InvalidSMPoint, SMPoint.InvalidSMPoint);

        /// <summary>
        /// Initializes a new instance of <see cref="LayoutContainerInsertionEdge"/>.
        /// </summary>
        /// <param name="viewElement">The viewElement for the layout container insertion edge operation.</param>
        /// <param name="startPoint">The start point for the layout container insertion edge.</param>
        /// <param name="endPoint">The end point for the layout container insertion edge.</param>
        public LayoutContainerInsertionEdge(IViewElement viewElement, SMPoint startPoint, SMPoint endPoint)
            : this()
        {
            _viewElement = viewElement;
            _startPoint = startPoint;
            _endPoint = endPoint;
        }

        /// <summary>
        /// Gets the view element.
        /// </summary>
        public IViewElement ViewElement => _viewElement;

        /// <summary>
        /// Gets the start point.
        /// </summary>
        public SMPoint StartPoint => _startPoint;

        /// <summary>
        /// Gets the end point.
        /// </summary>
        public SMPoint EndPoint => _endPoint;

        /// <summary>
        /// Indicates whether this element edge and a specified element edge are equal.
        /// </summary>
        /// <returns>
        /// true if the current view element and the view element edge parameters are equal; otherwise, false.
        /// </returns>
        /// <param name="other">Another object to compare to.</param>
        public bool Equals(LayoutContainerInsertionEdge other)
        {
            // Boxing a struct always produces a new non-null object, so this check never returns
            // false and the one after it never returns true; the field comparisons decide the
            // result.
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The hash skips ViewElement, so a hash mismatch already rules out equality and allows
            // an early exit.
            if (GetHashCode() != other.GetHashCode()) return false;
            // View elements are compared by reference, not by their own Equals.
            if (ViewElement == other.ViewElement)
                if (StartPoint.Equals(other.StartPoint))
                    return EndPoint.Equals(other.EndPoint);

            return false;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is LayoutContainerInsertionEdge && Equals((LayoutContainerInsertionEdge)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current System.Object.
        /// </returns>
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(base.GetHashCode(), StartPoint.GetHashCode()), EndPoint.GetHashCode());

        /// <summary>
        /// Indicates whether the value of two <see cref="LayoutContainerInsertionEdge"/> objects is equal.
        /// </summary>
        /// <param name="left">The <see cref="LayoutContainerInsertionEdge"/> to the left of the operand.</param>
        /// <param name="right">The <see cref="LayoutContainerInsertionEdge"/> to the right of the operand.</param>
        /// <returns>Return true if the values are equal, or false if they are not.</returns>
        public static bool operator ==(LayoutContainerInsertionEdge left, LayoutContainerInsertionEdge right)
        {
            // Like Equals, this null check never succeeds for a struct; equality always goes
            // through Equals.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether the value of two <see cref="LayoutContainerInsertionEdge"/> objects is unequal.
        /// </summary>
        /// <param name="left">The <see cref="LayoutContainerInsertionEdge"/> to the left of the operand.</param>
        /// <param name="right">The <see cref="LayoutContainerInsertionEdge"/> to the right of the operand.</param>
        /// <returns>Return true if the values are equal, or false if they are not.</returns>
        public static bool operator !=(LayoutContainerInsertionEdge left, LayoutContainerInsertionEdge right)
        {
            return !(left == right);
        }
    }
}
