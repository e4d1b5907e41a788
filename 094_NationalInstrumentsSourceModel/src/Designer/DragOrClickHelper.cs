/*
 * Watches an element's left button and mouse moves and turns each press into one of two events:
 * PeformClick if the button is released before a drag is detected, or PeformDrag if
 * PlatformMouse.UserStartedDrag reports a drag first. The _mouseDown flag is set on press and
 * cleared by whichever handler acts first, so a single press never raises both events. The mouse
 * is captured on press so that release and move still reach the element, and each Notify method
 * releases that capture before raising its event.
 */
using NationalInstruments.Core;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Helper class for a mouse control that must distinguish a click from a mouse down.
    /// </summary>
    public class DragOrClickHelper
    {
        private FrameworkElement _element;
        /// <summary>
        /// True from a left press until a drag is detected or the button is released, whichever
        /// happens first.
        /// </summary>
        private bool _mouseDown;

        /// <summary>
        /// Creates a new instance of the <see cref="DragOrClickHelper"/> class.
        /// </summary>
        public DragOrClickHelper(FrameworkElement element)
        {
            // The element's events hold references to this helper, so the helper stays alive as
            // long as the element does.
            _element = element;
            _element.MouseLeftButtonDown += HandleMouseLeftButtonDown;
            _element.MouseLeftButtonUp += HandleMouseLeftButtonUp;
            _element.MouseMove += HandleMouseMove;
        }

        /// <summary>
        /// Event raised when the mouse left button is released.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peform", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler PeformClick;

        /// <summary>
        /// Called when the mouse left button is released.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peform", Justification = "TODO")]
        public void NotifyPeformClick()
        {
            // Capture is released before the event is raised, so subscribers run with no capture
            // held by the element.
            DesignerUIHelpers.PlatformReleaseMouseCapture(_element);

            // With no subscribers the capture is still released, and nothing else happens.
            if (PeformClick != null)
            {
                PeformClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event raised when the mouse is dragged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peform", Justification = "TODO")]
        public event EventHandler PeformDrag;

        /// <summary>
        /// Called when the mouse is dragged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Peform", Justification = "TODO")]
        public void NotifyPeformDrag()
        {
            DesignerUIHelpers.PlatformReleaseMouseCapture(_element);

            if (PeformDrag != null)
            {
                PeformDrag(this, new EventArgs());
            }
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = true;
            // Capturing routes the following move and release events to this element even when the
            // pointer leaves it.
            DesignerUIHelpers.PlatformCaptureMouse(_element);
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Every move is recorded, even without a press, before the drag test runs.
            DesignerUIHelpers.PlatformRecordMouseEvent(_element, e);
            // Clearing _mouseDown first makes the drag fire only once per press, and movement that
            // follows no press on this element never raises it.
            if (PlatformMouse.UserStartedDrag(e) && _mouseDown)
            {
                _mouseDown = false;
                NotifyPeformDrag();
            }
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // After a drag has fired, the release is ignored because _mouseDown is already false.
            if (_mouseDown)
            {
                _mouseDown = false;
                NotifyPeformClick();
            }
        }
    }
}
