using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Specialized adorner that holds and lays out the breakpoint probe control.
    /// </summary>
    public class BreakpointProbeNodeAdorner : ContentAdorner
    {
        private readonly BreakpointProbeControl _breakpointProbeControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakpointProbeNodeAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element to be adorned.</param>
        /// <param name="adornerControl">The breakpoint probe control associated with the breakpoint or probe.</param>
        public BreakpointProbeNodeAdorner(FrameworkElement adornedElement, BreakpointProbeControl adornerControl) 
            : base(adornedElement, adornerControl)
        {
            _breakpointProbeControl = adornerControl;
        }

        /// <summary>
        /// Measures the adorner control.
        /// </summary>
        /// <param name="availableSize">The available size.</param>
        /// <returns>The resulting size.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Unbounded size, so the probe control is measured at its full natural size whatever
            // the adorned element's bounds.
            var availableProbeSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

            _breakpointProbeControl.Measure(availableProbeSize);
            return _breakpointProbeControl.DesiredSize;
        }

		/// <summary>
		/// Arranges the adorner control.
		/// </summary>
		/// <param name="finalSize">The final size.</param>
		/// <returns>The arranged size.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			var probeImageHeight = _breakpointProbeControl.ProbeImage.DesiredSize.Height;
			// The viewer is placed above the anchor by the probe icon's height.
			var topMargin = -probeImageHeight;
			var probeRect = new SMRect(0, topMargin, _breakpointProbeControl.ProbeViewerWindow.DesiredSize.Width, _breakpointProbeControl.ProbeViewerWindow.DesiredSize.Height);
			_breakpointProbeControl.ProbeViewerWindow.Arrange(probeRect);

			// The control is moved up by the viewer's height, so it stays aligned with the viewer
			// arranged above. This needs the template parts applied, or ProbeImage is null.
			var breakpointRect = new SMRect(0, -_breakpointProbeControl.ProbeViewerWindow.DesiredSize.Height, _breakpointProbeControl.DesiredSize.Width, _breakpointProbeControl.DesiredSize.Height);
			_breakpointProbeControl.Arrange(breakpointRect);

			return finalSize;
		}
    }
}
