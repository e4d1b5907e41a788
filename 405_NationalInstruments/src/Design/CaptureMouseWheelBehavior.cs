using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Capture the mouse wheel scroll event until either:
    /// 1. The mouse exceeds tolerance distance from the site of the initial mouse wheel scroll event.
    /// 2. Either ctrl or shift modifier keys are used.
    /// This has no effect until scroll occurs and can be disabled by detaching the behavior.
    /// </summary>
    public class CaptureMouseWheelBehavior
    {
        private bool _capturingMouseWheel;
        private readonly FrameworkElement _visual;
        private UIElement _root;
        private Point _startPosition;
        
        /// <summary>
        /// Create a new instance of this behavior.
        /// </summary>
        /// <param name="visual">The visual element scrolled over will behave as captured if scroll wheel event has occurred.</param>
        public CaptureMouseWheelBehavior(FrameworkElement visual)
        {
            Verifier.VerifyArgumentIsNotNull(visual, "visual");
            visual.MouseWheel += VisualOnMouseWheel;
            visual.PreviewMouseMove += VisualOnPreviewMouseMove;
            visual.MouseLeave += VisualOnMouseLeave;
            visual.KeyDown += VisualOnKeyDown;
            visual.KeyUp += VisualOnKeyUp;
            _visual = visual;
        }

        private void VisualOnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            ReleaseCapture();
        }

        private void VisualOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            ReleaseCapture();
        }

        private void VisualOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            ReleaseCapture();
        }

        private void VisualOnPreviewMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // _root is null until the first wheel event. GetPosition(null) measures relative to
            // the window.
            var relativePoint = mouseEventArgs.GetPosition(_root);
            var deltaPosition = relativePoint - _startPosition;

            // Moving more than 10 device-independent units from where the wheel scroll started
            // ends the capture.
            if (_capturingMouseWheel && deltaPosition.Length > 10)
            {
                ReleaseCapture();
            }
        }

        private void ReleaseCapture()
        {
            if (_capturingMouseWheel)
            {
                _visual.ReleaseMouseCapture();
                _capturingMouseWheel = false;
            }
        }

        private void VisualOnMouseWheel(object sender, MouseWheelEventArgs mouseWheelEventArgs)
        {
            // Capture is taken only when no other element holds the mouse. An existing capture is
            // left in place.
            if(!(Mouse.Captured is DependencyObject))
            {
                // CaptureMouse returns false on failure, so _capturingMouseWheel only ever
                // reflects a capture that actually succeeded.
                _capturingMouseWheel = _visual.CaptureMouse();
            }
            _root = (FrameworkElement) VisualTreeWalker.GetRootVisual(_visual);
            // The start point is reset on every wheel event, so the distance check always measures
            // from the latest scroll.
            _startPosition = mouseWheelEventArgs.GetPosition(_root);
        }
    }
}
