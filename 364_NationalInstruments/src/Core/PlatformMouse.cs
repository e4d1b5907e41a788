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
        /// Captures the mouse to <paramref name="element"/>, with its subtree when <paramref name="captureSubtree"/> is
        /// true; a null element releases the capture.
        /// </summary>
        public static bool Capture(IInputElement element, bool captureSubtree)
        {
            return Mouse.Capture(element, captureSubtree ? CaptureMode.SubTree : CaptureMode.Element);
        }

        /// <summary>
        /// Gets or sets where the left mouse button last went down, or <see cref="UIPosition.InvalidPosition"/>.
        /// </summary>
        public static UIPosition MouseLeftButtonDownPosition { get; set; } = UIPosition.InvalidPosition;

        /// <summary>Gets or sets the time, in milliseconds, a press is held before it counts as a drag (the scripting's
        /// playback sets 0 while it replays a press, 150 after); the drag tests here go by distance only.</summary>
        public static int DragTimeThreshold { get; set; } = 150;

        /// <summary>
        /// Gets whether the user started a drag: the left button is still down and the mouse has moved farther than
        /// the system drag distance from <see cref="MouseLeftButtonDownPosition"/>.
        /// </summary>
        public static bool UserStartedDrag(MouseEventArgs e)
        {
            var downPosition = MouseLeftButtonDownPosition;
            if (e.LeftButton != MouseButtonState.Pressed || downPosition == UIPosition.InvalidPosition
                || !((DependencyObject)downPosition.Reference is IInputElement reference))
            {
                return false;
            }
            var start = downPosition.GetPosition(downPosition.Reference);
            var current = e.GetPosition(reference);
            return Math.Abs(current.X - start.X) > SystemParameters.MinimumHorizontalDragDistance
                || Math.Abs(current.Y - start.Y) > SystemParameters.MinimumVerticalDragDistance;
        }

        /// <summary>
        /// Gets whether the user started a drag at <paramref name="position"/>: the left button is still down and
        /// the position is farther than the system drag distance from <see cref="MouseLeftButtonDownPosition"/>.
        /// </summary>
        public static bool UserStartedDrag(UIPosition position)
        {
            return UserStartedDrag(position, true);
        }

        /// <summary>
        /// Gets whether the pointer has moved past the system's drag distance since the left button (or, with
        /// <paramref name="leftButton"/> false, the right button) was pressed, that button still down.
        /// </summary>
        public static bool UserStartedDrag(UIPosition position, bool leftButton)
        {
            var downPosition = leftButton ? MouseLeftButtonDownPosition : MouseRightButtonDownPosition;
            var buttonState = leftButton ? Mouse.LeftButton : Mouse.RightButton;
            if (buttonState != MouseButtonState.Pressed || downPosition == UIPosition.InvalidPosition
                || position == null || position == UIPosition.InvalidPosition)
            {
                return false;
            }
            var start = downPosition.GetPosition(downPosition.Reference);
            var current = position.GetPosition(downPosition.Reference);
            return Math.Abs(current.X - start.X) > SystemParameters.MinimumHorizontalDragDistance
                || Math.Abs(current.Y - start.Y) > SystemParameters.MinimumVerticalDragDistance;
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

        private static PlatformMouseButtonState? _mouseLeftButtonStateForTest;

        /// <summary>
        /// Gets the state of the left mouse button (the state a test set with
        /// <see cref="SetMouseLeftButtonStateForTest"/>, while one is set).
        /// </summary>
        public static PlatformMouseButtonState MouseLeftButtonState
            => _mouseLeftButtonStateForTest ?? (Mouse.LeftButton == MouseButtonState.Pressed ? PlatformMouseButtonState.Pressed : PlatformMouseButtonState.Up);

        /// <summary>
        /// Makes <see cref="MouseLeftButtonState"/> report <paramref name="state"/> (tests, which simulate the mouse);
        /// null reads the mouse device again.
        /// </summary>
        public static void SetMouseLeftButtonStateForTest(PlatformMouseButtonState? state)
        {
            _mouseLeftButtonStateForTest = state;
        }

        /// <summary>
        /// Sets the override cursor that shows the effect a drag would have on a drop: the no-drop cursor for none,
        /// the copy cursor for a copy, else <paramref name="defaultCursor"/>.
        /// </summary>
        public static void SetOverrideCursorForEffects(DragDropEffects effects, Cursor defaultCursor)
        {
            OverrideCursor = effects == DragDropEffects.None ? DragDrop.NoDropCursor
                : (effects & DragDropEffects.Copy) != 0 ? DragDrop.CopyCursor
                : defaultCursor;
        }
    }

    /// <summary>
    /// The state of a mouse button.
    /// </summary>
    public enum PlatformMouseButtonState
    {
        /// <summary>The button is up.</summary>
        Up,

        /// <summary>The button is down.</summary>
        Pressed,
    }
}
