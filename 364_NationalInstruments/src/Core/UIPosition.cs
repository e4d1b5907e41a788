using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A point in the coordinates of a visual. It can be read in the coordinates of any other visual
    /// of the same window, or of the screen.
    /// </summary>
    public struct UIPosition : IEquatable<UIPosition>
    {
        private readonly PlatformVisual _reference;
        private readonly SMPoint _position;

        /// <summary>
        /// A position that stands for no position.
        /// </summary>
        public static readonly UIPosition InvalidPosition = new UIPosition(default(PlatformVisual), SMPoint.InvalidSMPoint);

        public UIPosition(PlatformVisual reference, SMPoint position)
        {
            _reference = reference;
            _position = position;
        }

        /// <summary>
        /// The position of the mouse in an event, relative to the element that raised it.
        /// </summary>
        public UIPosition(FrameworkElement reference, MouseEventArgs e)
            : this(reference, e.GetPosition(reference))
        {
            EventArgs = e;
        }

        /// <summary>
        /// The position of the mouse in an event, relative to an event's original source (a framework element, a platform
        /// visual, or a content element such as a run of text, whose parent element is taken).
        /// </summary>
        public UIPosition(object originalSource, MouseEventArgs e)
            : this(GetReferenceElement(originalSource), e)
        {
        }

        private static FrameworkElement GetReferenceElement(object source)
        {
            if (source is PlatformVisual visual)
            {
                return visual.AsFrameworkElement;
            }
            var contentElement = source as FrameworkContentElement;
            while (contentElement != null && !(contentElement.Parent is FrameworkElement))
            {
                contentElement = contentElement.Parent as FrameworkContentElement;
            }
            return source as FrameworkElement ?? contentElement?.Parent as FrameworkElement;
        }

        /// <summary>
        /// Gets the mouse event the position was taken from, or null.
        /// </summary>
        public MouseEventArgs EventArgs { get; }

        /// <summary>
        /// Gets or sets whether reading the position from the mouse device asserts (tests, which simulate the mouse).
        /// </summary>
        public static bool AssertOnFallingBackToMousePosition { get; set; }

        /// <summary>
        /// The position of the mouse relative to the visual, read from the mouse device.
        /// </summary>
        public static UIPosition GetCurrentMousePosition(PlatformVisual visual)
        {
            Log.Assert(3067913521u, !AssertOnFallingBackToMousePosition, "The position fell back to the current mouse position.");
            return new UIPosition(visual, Mouse.GetPosition(visual.AsUIElement));
        }

        /// <summary>
        /// The visual whose coordinates the position is given in.
        /// </summary>
        public PlatformVisual Reference => _reference;

        /// <summary>
        /// The position in the coordinates of <paramref name="relativeTo"/>.
        /// </summary>
        public SMPoint GetPosition(PlatformVisual relativeTo)
        {
            if (relativeTo == _reference)
            {
                return _position;
            }
            return _reference.AsUIElement.TranslatePoint(_position, relativeTo.AsUIElement);
        }

        /// <summary>
        /// The position in screen coordinates.
        /// </summary>
        public SMPoint GetPositionOnScreen()
        {
            return _reference.AsUIElement.PointToScreen(_position);
        }

        public bool Equals(UIPosition other)
        {
            return _reference == other._reference && _position == other._position;
        }

        public override bool Equals(object obj)
        {
            return obj is UIPosition && Equals((UIPosition)obj);
        }

        public override int GetHashCode()
        {
            return _reference.GetHashCode() ^ _position.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "UIPosition {0} in {1}", _position, _reference);
        }

        public static bool operator ==(UIPosition position1, UIPosition position2)
        {
            return position1.Equals(position2);
        }

        public static bool operator !=(UIPosition position1, UIPosition position2)
        {
            return !position1.Equals(position2);
        }
    }
}
