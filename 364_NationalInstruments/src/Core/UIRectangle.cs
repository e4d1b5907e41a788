using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Rectangle with a given reference
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct UIRectangle
    {
        /// <summary>
        /// The visual that _rectangle's coordinates are relative to.
        /// </summary>
        private PlatformVisual _reference;

        private SMRect _rectangle;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIRectangle"/> struct.
        /// </summary>
        /// <param name="reference">Reference for the rect.</param>
        /// <param name="rectangle">Rectangle with the given reference.</param>
        public UIRectangle(PlatformVisual reference, SMRect rectangle)
        {
            _reference = reference;
            _rectangle = rectangle;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIRectangle"/> struct.
        /// </summary>
        /// <param name="element">The object to create the rectangle from.</param>
        public UIRectangle(PlatformVisual element)
            : this(element, SMPoint.Empty, new SMSize(element.Width, element.Height))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIRectangle"/> struct.
        /// </summary>
        /// <param name="reference">Reference for the rect.</param>
        /// <param name="position">Location for the rect.</param>
        /// <param name="size">Size for the rect.</param>
        public UIRectangle(PlatformVisual reference, SMPoint position, SMSize size)
            : this(reference, new SMRect(position, size))
        {
        }

        /// <summary>
        /// Returns the rectangle in the coordinates of the given reference.
        /// </summary>
        /// <param name="relativeTo">Reference to reposition the rectangle relative to.</param>
        /// <returns>Rectangle with the requested reference.</returns>
        public SMRect GetRepositionedRect(PlatformVisual relativeTo)
        {
            return GetRepositionedRect(relativeTo, false);
        }

        /// <summary>
        /// Returns the rectangle in the coordinates of the given reference.
        /// </summary>
        /// <param name="relativeTo">Reference to reposition the rectangle relative to.</param>
        /// <param name="convertEvenIfNoCommonVisualAncestor">Returns a converted position even if this point and position
        /// are not in the same window.</param>
        /// <returns>Rectangle with the requested reference.</returns>
        public SMRect GetRepositionedRect(PlatformVisual relativeTo, bool convertEvenIfNoCommonVisualAncestor)
        {
            // With an empty reference the rectangle cannot be converted, so InvalidSMRect is
            // returned instead of throwing.
            if (_reference.IsEmpty)
            {
                return SMRect.InvalidSMRect;
            }

            // With the same reference no conversion is needed, and the stored rectangle is
            // returned unchanged.
            if (relativeTo == _reference)
            {
                return _rectangle;
            }

            // The check is skipped when either visual has no window; only two known, different
            // windows throw.
            if (!convertEvenIfNoCommonVisualAncestor &&
                _reference.Window != null &&
                relativeTo.Window != null &&
                _reference.Window != relativeTo.Window)
            {
                throw new InvalidOperationException("Reference and relative visual are in different windows.");
            }

            return GetRepositionedRectInternal(relativeTo);
        }

        /// <summary>
        /// Returns this rectangle on the screen.
        /// </summary>
        /// <returns>Rectangle with screen coordinates.</returns>
        public SMRect GetRectangleOnScreen()
        {
            return GetRectangleOnScreenInternal();
        }

        /// <summary>
        /// Returns this rectangle as a SMRect
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <returns>SMRect in the given relative reference.</returns>
        public SMRect GetAsModelRect(PlatformVisual reference)
        {
            return GetRepositionedRect(reference);
        }

        /// <summary>
        /// Determines if the point is inside the rect.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <returns>True if the point is inside, false otherwise.</returns>
        public bool Contains(UIPosition point)
        {
            // The point is converted into the reference's coordinates before testing, so both
            // share one coordinate space.
            var pointInLocalCoordinates = point.GetPosition(_reference);
            return _rectangle.Contains(pointInLocalCoordinates);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is UIRectangle))
            {
                return false;
            }

            var otherRect = (UIRectangle)obj;
            return _rectangle == otherRect._rectangle && _reference == otherRect._reference;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // Equal rectangles have equal parts, so XOR of the two hashes stays consistent with
            // Equals.
            return _reference.GetHashCode() ^ _rectangle.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "UIRectangle {0} in {1}", _rectangle, _reference);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        public static bool operator ==(UIRectangle rect1, UIRectangle rect2)
        {
            return rect1.Equals(rect2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(UIRectangle pos1, UIRectangle pos2)
        {
            return !pos1.Equals(pos2);
        }

        private SMRect GetRepositionedRectInternal(PlatformVisual relativeTo)
        {
            // Only the top-left corner is converted and the size is kept, so any scaling between
            // the two visuals is not applied.
            var tempPoint = new UIPosition(_reference, _rectangle.TopLeft());
            return new SMRect(tempPoint.GetPosition(relativeTo), _rectangle.Size());
        }

        private SMRect GetRectangleOnScreenInternal()
        {
            var tempPoint = new UIPosition(_reference, _rectangle.TopLeft());
            return new SMRect(tempPoint.GetPositionOnScreen(), _rectangle.Size());
        }
    }
}
