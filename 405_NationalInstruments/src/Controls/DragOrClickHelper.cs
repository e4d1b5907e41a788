using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Controls
{
    // Written new (declared in no part of this generation; 094's DragOrClickHelper is the older generation's, with its
    // events spelled PeformClick/PeformDrag): tells a press of the left button that ends in a click from one that becomes
    // a drag, for the data pane's items (288), the system diagram's buttons (341) and tree items (361).

    /// <summary>
    /// Raises <see cref="PerformClick"/> when the left button is pressed and released on an element without a drag,
    /// and <see cref="PerformDrag"/> when the mouse moves far enough while it is pressed (then no click follows).
    /// </summary>
    public class DragOrClickHelper
    {
        private readonly FrameworkElement _element;
        private bool _mouseDown;

        /// <summary>
        /// Initializes a new instance of the <see cref="DragOrClickHelper"/> class for an element.
        /// </summary>
        /// <param name="element">The element.</param>
        public DragOrClickHelper(FrameworkElement element)
        {
            _element = element;
            _element.MouseLeftButtonDown += HandleMouseLeftButtonDown;
            _element.MouseLeftButtonUp += HandleMouseLeftButtonUp;
            _element.MouseMove += HandleMouseMove;
        }

        /// <summary>Raised when the element is clicked.</summary>
        public event EventHandler PerformClick;

        /// <summary>Raised when a drag starts on the element.</summary>
        public event EventHandler PerformDrag;

        /// <summary>Releases the mouse and raises <see cref="PerformClick"/>.</summary>
        public void NotifyPerformClick()
        {
            PlatformMouse.ReleaseMouseCapture(_element);
            PerformClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Releases the mouse and raises <see cref="PerformDrag"/>.</summary>
        public void NotifyPerformDrag()
        {
            PlatformMouse.ReleaseMouseCapture(_element);
            PerformDrag?.Invoke(this, EventArgs.Empty);
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = true;
            // The press position is where the drag distance is measured from.
            DesignerUIHelpers.PlatformRecordMouseEvent(_element, e);
            // Captured on press, so the move and the release still come here once the pointer leaves the element.
            PlatformMouse.Capture(_element, false);
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown && PlatformMouse.UserStartedDrag(e))
            {
                // Cleared first, so the release that ends the drag raises no click.
                _mouseDown = false;
                NotifyPerformDrag();
            }
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_mouseDown)
            {
                _mouseDown = false;
                NotifyPerformClick();
            }
        }
    }
}
