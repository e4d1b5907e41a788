using System;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The mouse of the WPF platform: position, capture and cursor.
    /// </summary>
    public static class PlatformMouse
    {
        /// <summary>
        /// Gets or sets where the right mouse button last went down for a context menu, or
        /// <see cref="UIPosition.InvalidPosition"/> when the menu was not opened with the mouse.
        /// </summary>
        public static UIPosition MouseRightButtonDownPosition { get; set; } = UIPosition.InvalidPosition;

        /// <summary>
        /// Gets or sets the cursor that overrides every element's cursor; null for none.
        /// </summary>
        public static Cursor OverrideCursor
        {
            get => Mouse.OverrideCursor;
            set => Mouse.OverrideCursor = value;
        }

        /// <summary>
        /// Gets the element that has captured the mouse, or null.
        /// </summary>
        public static IInputElement MouseCaptured => Mouse.Captured;

        /// <summary>
        /// Gets the position of the mouse relative to <paramref name="visual"/>.
        /// </summary>
        public static SMPoint GetPosition(PlatformVisual visual)
        {
            return Mouse.GetPosition((IInputElement)(DependencyObject)visual);
        }

        /// <summary>
        /// Releases the mouse capture of <paramref name="element"/>.
        /// </summary>
        public static void ReleaseMouseCapture(IInputElement element)
        {
            element?.ReleaseMouseCapture();
        }

        /// <summary>
        /// Sets the override cursor until the result is disposed, which restores the previous one.
        /// </summary>
        public static IDisposable SetMouseCursor(Cursor cursor)
        {
            var previousCursor = OverrideCursor;
            OverrideCursor = cursor;
            return new DisposeAction(() => OverrideCursor = previousCursor);
        }
    }
}
