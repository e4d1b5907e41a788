using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Contains methods to aid in implementation of <see cref="ICanvasChildPosition"/>.
    /// </summary>
    public static class CanvasChildPositionImplementation
    {
        private static readonly PropertyIdentifier _marginIdentifier = new PropertyIdentifier("Margin");

        /// <summary>
        /// Sets the position of the child element along the top of the canvas.
        /// </summary>
        /// <param name="child">The element inside of the canvas.</param>
        /// <param name="topPosition">The position along the top of layout.</param>
        public static void SetChildTopPosition(Element child, double topPosition)
        {
            var proxy = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(proxy, "proxy");
            // Only finite offsets are accepted. NaN would be read back as 0 by GetChildPosition,
            // so the stored value would differ from the value returned.
            Verifier.Verify(topPosition, !double.IsNaN(topPosition) && !double.IsInfinity(topPosition), ExceptionGenerator.Argument, "topPosition");
            Thickness margin;
            // If no margin is stored, a zero Thickness is used so that a margin is always written.
            if (!proxy.TryGetValueProperty(_marginIdentifier, out margin))
            {
                margin = new Thickness();
            }
            // Only the vertical margin is cleared, so the left and right margins set by an earlier
            // SetChildLeftPosition call stay as they are, and Canvas.Top alone fixes the vertical
            // offset.
            margin.Top = margin.Bottom = 0;
            proxy.SetValueProperty(_marginIdentifier, margin);
            proxy.SetValueProperty(PropertyIdentifier.CanvasTop, topPosition);
        }

        /// <summary>
        /// Sets the position of the child element along the left of the canvas.
        /// </summary>
        /// <param name="child">The element inside of the canvas.</param>
        /// <param name="leftPosition">Position along the left of layout.</param>
        public static void SetChildLeftPosition(Element child, double leftPosition)
        {
            var proxy = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(proxy, "proxy");
            Verifier.Verify(leftPosition, !double.IsNaN(leftPosition) && !double.IsInfinity(leftPosition), ExceptionGenerator.Argument, "leftPosition");
            Thickness margin;
            if (!proxy.TryGetValueProperty(_marginIdentifier, out margin))
            {
                margin = new Thickness();
            }
            // Only the horizontal margin is cleared, so the top and bottom margins stay as they
            // are, and Canvas.Left alone fixes the horizontal offset.
            margin.Left = margin.Right = 0;
            proxy.SetValueProperty(_marginIdentifier, margin);
            proxy.SetValueProperty(PropertyIdentifier.CanvasLeft, leftPosition);
        }

        /// <summary>
        /// Gets the position relative to the containing canvas.
        /// </summary>
        /// <param name="child">The element inside of the canvas.</param>
        /// <returns>
        /// The position of the child relative to the containing canvas.
        /// </returns> 
        public static Point GetChildPosition(Element child)
        {
            var proxy = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(proxy, "proxy");
            double left;
            if (!proxy.TryGetValueProperty(PropertyIdentifier.CanvasLeft, out left))
            {
                left = 0;
            }
            // A NaN offset is read as 0 so that it does not carry into the sum with the margin.
            if (double.IsNaN(left))
            {
                left = 0;
            }

            double top;
            if (!proxy.TryGetValueProperty(PropertyIdentifier.CanvasTop, out top))
            {
                top = 0;
            }
            if (double.IsNaN(top))
            {
                top = 0;
            }

            // The left and top margins are added to the offsets, so a child with Canvas.Left 10
            // and Margin.Left 5 reports X = 15. After both setters run, both margins are zero and
            // the canvas offsets come back unchanged.
            Thickness margin;
            if (proxy.TryGetValueProperty(_marginIdentifier, out margin))
            {
                left += margin.Left;
                top += margin.Top;
            }

            return new Point(left, top);
        }

        /// <summary>
        /// Sets the width of a child.
        /// </summary>
        /// <param name="child">The element to set size of.</param>
        /// <param name="width">Width to set child.</param>
        public static void SetChildWidth(Element child, double width)
        {
            // Unlike the position setters, this is a direct cast, so a child that is not a
            // UIElementModel throws InvalidCastException and the width is not checked.
            var proxy = (UIElementModel)child;
            proxy.SetValueProperty(PropertyIdentifier.Width, width);
        }

        /// <summary>
        /// Sets the height of a child.
        /// </summary>
        /// <param name="child">The element to set size of.</param>
        /// <param name="height">Height to set child.</param>
        public static void SetChildHeight(Element child, double height)
        {
            var proxy = (UIElementModel)child;
            proxy.SetValueProperty(PropertyIdentifier.Height, height);
        }
    }
}
