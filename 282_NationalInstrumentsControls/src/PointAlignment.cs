/*
 * Defines a fixed set of named alignment values that place an element at a relative coordinate,
 * either by setting RelativePanel attached properties on a live element or by computing a pixel
 * point for drawing onto a bitmap. Each value is a single shared instance. Auto picks an alignment
 * from the half of the area the point lies in. None leaves panel elements untouched and draws on
 * bitmaps the way MiddleCenter does. Nine fixed values each pair a WPF horizontal alignment with a
 * vertical one. The subclasses override the two abstract methods and pass their result to shared
 * static helpers, which translate WPF alignments into RelativeAlignment and apply the offsets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how to align a positioned element with its target coordinate.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<PointAlignment>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class PointAlignment : EnumObject
    {
        /// <summary>
        /// Applies the alignment to an element hosted in a RelativePanel by writing its margin and
        /// relative position and alignment attached properties; relativePosition is given as
        /// fractions of the panel, not pixels.
        /// </summary>
        internal abstract void PositionOnPanel(UIElement elementToPosition, Point relativePosition, double horizontalOffset, double verticalOffset);
        /// <summary>
        /// Returns the pixel point at which the element is drawn; relativePosition is given in
        /// fractions, with Y counted from the bottom, since the helper flips it before scaling.
        /// </summary>
        internal abstract Point PositionOnBitmap(Size panelSize, Size elementSize, Point relativePosition, double horizontalOffset, double verticalOffset);

        #region Static Members

        /// <summary>
        /// Automatically aligns the positioned element according to its position.
        /// </summary>
        public static PointAlignment Auto { get { return AutoPointAlignment.Instance; } }

        /// <summary>
        /// Does not modify the alignment of the positioned element.
        /// </summary>
        public static PointAlignment None { get { return NonePointAlignment.Instance; } }

        #endregion

        #region Overrides of EnumObject

        /// <summary>
        /// Gets the underlying <see cref="Type"/> of this enumeration.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get { return typeof(PointAlignment); }
        }

        #endregion

        #region Implementation Details

        /// <summary>
        /// Shared panel implementation used by Auto and the positioned values; it only sets
        /// properties and does not measure or arrange the element.
        /// </summary>
        private static void PositionOnPanel(UIElement elementToPosition, Point relativePosition, double horizontalOffset, double verticalOffset, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
        {
            // The same offset goes on opposite sides, so it takes effect whichever edge the chosen
            // alignment anchors to the target point.
            elementToPosition.SetValue(FrameworkElement.MarginProperty, new Thickness(horizontalOffset, verticalOffset, horizontalOffset, verticalOffset));
            
            RelativePanel.SetRelativeHorizontalPosition(elementToPosition, relativePosition.X);
            // Maps the WPF alignment into the panel's relative alignment. For horizontal, Left
            // becomes Far and Right becomes Near.
            RelativePanel.SetRelativeHorizontalAlignment(elementToPosition, GetRelativeAlignment(horizontalAlignment));
            
            // The vertical mapping is the reverse of the horizontal one: Top becomes Near and
            // Bottom becomes Far.
            RelativePanel.SetRelativeVerticalPosition(elementToPosition, relativePosition.Y);
            RelativePanel.SetRelativeVerticalAlignment(elementToPosition, GetRelativeAlignment(verticalAlignment));

            // Content inside the presenters is aligned opposite to the element's own alignment, so
            // an element placed to the right of the point keeps its content on the side nearest
            // that point.
            foreach (var presenter in GetSingleValuePresenters(elementToPosition))
            {
                presenter.HorizontalContentAlignment = FlipAlignment(horizontalAlignment);
                presenter.VerticalContentAlignment = FlipAlignment(verticalAlignment);
            }
        }
        
        /// <summary>
        /// Shared bitmap implementation: it converts a relative position and alignment into a
        /// top-down pixel coordinate for the element.
        /// </summary>
        private static Point PositionOnBitmap(Size panelSize, Size elementSize, Point relativePosition, double horizontalOffset, double verticalOffset, RelativeAlignment horizontalAlignment, RelativeAlignment verticalAlignment)
        {
            // Relative Y counts from the bottom, while bitmap pixels count from the top; 0.8
            // becomes 0.2.
            relativePosition.Y = 1 - relativePosition.Y;

            var horizontalRelativeAlignmentFactor = horizontalAlignment.ToRelativeFactor();
            // The vertical factor is inverted along with the flipped Y, so the vertical Near and
            // Far keep their meaning in top-down pixel space.
            var verticalRelativeAlignmentFactor = 1 - verticalAlignment.ToRelativeFactor();

            // Example: panel 200x100, element 20x10, relative (0.25, 0.8), no offsets; a
            // horizontal factor of 0.5 gives x = 50 - 10 = 40, and the flipped Y of 0.2 gives y =
            // 20 minus 10 times the vertical factor.
            var x = relativePosition.X * panelSize.Width - elementSize.Width * horizontalRelativeAlignmentFactor + horizontalOffset;
            var y = relativePosition.Y * panelSize.Height - elementSize.Height * verticalRelativeAlignmentFactor + verticalOffset;
            
            return new Point(x, y);
        }

        /// <summary>
        /// Finds the presenters whose content alignment should be flipped: the element itself, or
        /// only the direct children of a panel, with nested descendants not searched.
        /// </summary>
        private static IEnumerable<Primitives.SingleValuePresenter> GetSingleValuePresenters(UIElement element)
        {
            var presenter = element as Primitives.SingleValuePresenter;
            if (presenter != null)
            {
                return presenter.MakeEnumerable();
            }

            var panel = element as Panel;
            if (panel != null)
            {
                return panel.Children.OfType<Primitives.SingleValuePresenter>();
            }

            // Any other element type yields nothing, so only its margin and attached properties
            // are changed.
            return Enumerable.Empty<Primitives.SingleValuePresenter>();
        }
        
        private static RelativeAlignment GetRelativeAlignment(HorizontalAlignment alignment)
        {
            if (alignment == HorizontalAlignment.Left)
            {
                return RelativeAlignment.Far;
            }
            if (alignment == HorizontalAlignment.Right)
            {
                return RelativeAlignment.Near;
            }

            // Center and Stretch both map to Center.
            return RelativeAlignment.Center;
        }

        /// <summary>
        /// For vertical, Top maps to Near and Bottom maps to Far; this is the reverse of
        /// the horizontal mapping. Stretch maps to Center.
        /// </summary>
        private static RelativeAlignment GetRelativeAlignment(VerticalAlignment alignment)
        {
            if (alignment == VerticalAlignment.Top)
            {
                return RelativeAlignment.Near;
            }
            if (alignment == VerticalAlignment.Bottom)
            {
                return RelativeAlignment.Far;
            }

            return RelativeAlignment.Center;
        }

        /// <summary>
        /// Swaps Left and Right so that content leans toward the target point.
        /// </summary>
        private static HorizontalAlignment FlipAlignment(HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    return HorizontalAlignment.Right;
                case HorizontalAlignment.Right:
                    return HorizontalAlignment.Left;
            }
            // Center and Stretch have no opposite and are returned unchanged.
            return horizontalAlignment;
        }

        private static VerticalAlignment FlipAlignment(VerticalAlignment verticalAlignment)
        {
            switch (verticalAlignment)
            {
                case VerticalAlignment.Top:
                    return VerticalAlignment.Bottom;
                case VerticalAlignment.Bottom:
                    return VerticalAlignment.Top;
            }
            return verticalAlignment;
        }
        /// <summary>
        /// Chooses alignments per call from the position, so it keeps no state and one instance
        /// serves all elements.
        /// </summary>
        private sealed class AutoPointAlignment : PointAlignment
        {
            public readonly static AutoPointAlignment Instance = new AutoPointAlignment();

            #region Constructor

            /// <summary>
            /// Constructs a new AutoPointAlignment.
            /// </summary>
            private AutoPointAlignment()
            {
            }

            #endregion

            #region Overrides of PointAlignment

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name
            {
                get { return "Auto"; }
            }

            /// <summary>
            /// Positions the element on a panel, choosing the alignment according to the
            /// half of the panel in which the relative position lies.
            /// </summary>
            internal override void PositionOnPanel(UIElement elementToPosition, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // A coordinate of exactly 0.5 counts as the lower half, so a point at 0.5 gets
                // Right and Top.
                var horizontalAlignment = relativePosition.X <= 0.5 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                var verticalAlignment = relativePosition.Y <= 0.5 ? VerticalAlignment.Top : VerticalAlignment.Bottom;
                PointAlignment.PositionOnPanel(elementToPosition, relativePosition, horizontalOffset, verticalOffset, horizontalAlignment, verticalAlignment);
            }

            /// <summary>
            /// Computes the position of the element on a bitmap, choosing the alignment according to the
            /// half of the panel in which the relative position lies.
            /// </summary>
            internal override Point PositionOnBitmap(Size panelSize, Size elementSize, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // The bitmap path chooses RelativeAlignment values directly instead of passing
                // through the WPF mapping used on panels; 0.5 again falls in the lower half for
                // both axes.
                var horizontalRelativeAlignment = relativePosition.X <= 0.5 ? RelativeAlignment.Far : RelativeAlignment.Near;
                var verticalRelativeAlignment = relativePosition.Y <= 0.5 ? RelativeAlignment.Far : RelativeAlignment.Near;

                return PointAlignment.PositionOnBitmap(panelSize, elementSize, relativePosition, horizontalOffset, verticalOffset, horizontalRelativeAlignment, verticalRelativeAlignment);
            }

            #endregion
        }

        #region None align

        /// <summary>
        /// On panels it has no effect, so the element keeps whatever placement it already has; for
        /// bitmaps it still needs some point, so it draws like MiddleCenter.
        /// </summary>
        private sealed class NonePointAlignment : PointAlignment
        {
            public readonly static NonePointAlignment Instance = new NonePointAlignment();

            #region Constructor

            /// <summary>
            /// Constructs a new NonePointAlignment.
            /// </summary>
            private NonePointAlignment()
            {
            }

            #endregion

            #region Overrides of PointAlignment

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name
            {
                get { return "None"; }
            }

            /// <summary>
            /// Leaves the element's position on the panel unchanged.
            /// </summary>
            internal override void PositionOnPanel(UIElement elementToPosition, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // do nothing
            }

            /// <summary>
            /// Computes the position of the element on a bitmap as <see cref="MiddleCenter"/> does.
            /// </summary>
            internal override Point PositionOnBitmap(Size panelSize, Size elementSize, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // MiddleCenter is a static field of the outer class and is already set up by the
                // time this instance method can run.
                return MiddleCenter.PositionOnBitmap(panelSize, elementSize, relativePosition, horizontalOffset, verticalOffset);
            }

            #endregion
        }

        #endregion

        #region Positioned enum
        /// <summary>
        /// Holds a fixed pair of WPF alignments, which are used directly on panels and through
        /// GetRelativeAlignment on bitmaps, so both paths agree for these values.
        /// </summary>
        private sealed class PositionedPointAlignment : PointAlignment
        {
            private readonly HorizontalAlignment _horizontalAlignment;
            private readonly VerticalAlignment _verticalAlignment;

            /// <summary>
            /// The name is stored as given and becomes the EnumObject name, so each instance needs
            /// a distinct name.
            /// </summary>
            internal PositionedPointAlignment(string name, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
            {
                Name = name;
                _horizontalAlignment = horizontalAlignment;
                _verticalAlignment = verticalAlignment;
            }

            #region Overrides of EnumObject

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name { get; }

            #endregion
            internal override void PositionOnPanel(UIElement elementToPosition, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // This call resolves to the static six-argument helper, not to itself; the
                // instance override takes only four arguments.
                PositionOnPanel(elementToPosition, relativePosition, horizontalOffset, verticalOffset, _horizontalAlignment, _verticalAlignment);
            }


            internal override Point PositionOnBitmap(Size panelSize, Size elementSize, Point relativePosition, double horizontalOffset, double verticalOffset)
            {
                // GetRelativeAlignment picks its overload by argument type, so the horizontal and
                // vertical mappings here are the two opposite ones.
                var horizontalRelativeAlignment = GetRelativeAlignment(_horizontalAlignment);
                var verticalRelativeAlignment = GetRelativeAlignment(_verticalAlignment);
                return PositionOnBitmap(panelSize, elementSize, relativePosition, horizontalOffset, verticalOffset, horizontalRelativeAlignment, verticalRelativeAlignment);
            }
        }
        #endregion

        /// <summary>The "top left" position alignment.</summary>
        public static PointAlignment TopLeft { get { return _topLeftInstance; } }
        /// <summary>
        /// Static initializers create each positioned instance once, and its property returns that
        /// same object on every call.
        /// </summary>
        private static readonly PointAlignment _topLeftInstance = new PositionedPointAlignment("TopLeft", HorizontalAlignment.Left, VerticalAlignment.Top);

        /// <summary>The "top center" position alignment.</summary>
        public static PointAlignment TopCenter { get { return _topCenterInstance; } }
        private static readonly PointAlignment _topCenterInstance = new PositionedPointAlignment("TopCenter", HorizontalAlignment.Center, VerticalAlignment.Top);

        /// <summary>The "top right" position alignment.</summary>
        public static PointAlignment TopRight { get { return _topRightInstance; } }
        private static readonly PointAlignment _topRightInstance = new PositionedPointAlignment("TopRight", HorizontalAlignment.Right, VerticalAlignment.Top);

        /// <summary>The "middle left" position alignment.</summary>
        public static PointAlignment MiddleLeft { get { return _middleLeftInstance; } }
        private static readonly PointAlignment _middleLeftInstance = new PositionedPointAlignment("MiddleLeft", HorizontalAlignment.Left, VerticalAlignment.Center);

        /// <summary>The "middle center" position alignment.</summary>
        public static PointAlignment MiddleCenter { get { return _middleCenterInstance; } }
        /// <summary>
        /// Also backs None when it draws on a bitmap.
        /// </summary>
        private static readonly PointAlignment _middleCenterInstance = new PositionedPointAlignment("MiddleCenter", HorizontalAlignment.Center, VerticalAlignment.Center);

        /// <summary>The "middle right" position alignment.</summary>
        public static PointAlignment MiddleRight { get { return _middleRightInstance; } }
        private static readonly PointAlignment _middleRightInstance = new PositionedPointAlignment("MiddleRight", HorizontalAlignment.Right, VerticalAlignment.Center);

        /// <summary>The "bottom left" position alignment.</summary>
        public static PointAlignment BottomLeft { get { return _bottomLeftInstance; } }
        private static readonly PointAlignment _bottomLeftInstance = new PositionedPointAlignment("BottomLeft", HorizontalAlignment.Left, VerticalAlignment.Bottom);

        /// <summary>The "bottom center" position alignment.</summary>
        public static PointAlignment BottomCenter { get { return _bottomCenterInstance; } }
        private static readonly PointAlignment _bottomCenterInstance = new PositionedPointAlignment("BottomCenter", HorizontalAlignment.Center, VerticalAlignment.Bottom);

        /// <summary>The "bottom right" position alignment.</summary>
        public static PointAlignment BottomRight { get { return _bottomRightInstance; } }
        private static readonly PointAlignment _bottomRightInstance = new PositionedPointAlignment("BottomRight", HorizontalAlignment.Right, VerticalAlignment.Bottom);

        #endregion
        #region Constructor

        /// <summary>
        /// Constructs a new PointAlignment.
        /// </summary>
        protected PointAlignment()
        {
        }
        #endregion

    }
}
