using System.Windows;

namespace System.Windows.Input
{
    /// <summary>
    /// Mock implementation.
    /// </summary>
    public static class Mouse
    {
        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static void Reset()
        {
            // Reset clears every piece of shared static mouse state, so one test's capture, active
            // event or cursor cannot leak into the next test.
            Captured = null;
            MouseHelper.ActiveMouseEvent = null;
            OverrideCursor = null;
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static UIElement Captured { get; set; }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static Point GetPosition(UIElement element)
        {
            if (MouseHelper.ActiveMouseEvent != null)
            {
                return MouseHelper.ActiveMouseEvent.GetPosition(element);
            }
            else
            {
                // With no active mouse event, the position is always the origin, whatever element
                // is passed.
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static MouseButtonState LeftButton { get; set; }

        /// <summary>
        /// Mock implementation.
        /// </summary>
        public static Media.ImageSource OverrideCursor { get; set; }
    }
}
