using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (341's cable wires make it as their selection visual, WireViewModel.CreateSelectionVisual): the panel that
    // draws the selected segments of a wire over its wire control.

    /// <summary>
    /// A panel that draws the selected segments of a wire in the highlight brush.
    /// </summary>
    public class WireSegmentHighlightPanel : Panel
    {
        private readonly WireViewModel _wireViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="WireSegmentHighlightPanel"/> class.
        /// </summary>
        /// <param name="wireViewModel">The view model of the wire whose selected segments are drawn.</param>
        public WireSegmentHighlightPanel(WireViewModel wireViewModel)
        {
            _wireViewModel = wireViewModel;
            IsHitTestVisible = false;
            _wireViewModel.SelectedSegments.CollectionChanged += HandleSelectedSegmentsChanged;
        }

        /// <summary>Gets the wire's control (its view), or null while it has none.</summary>
        public WireControl WireControl => _wireViewModel.View.AsUIElement as WireControl;

        /// <inheritdoc />
        protected override void OnRender(DrawingContext dc)
        {
            var wireControl = WireControl;
            if (wireControl == null || !wireControl.IsLoaded)
            {
                return;
            }
            GeneralTransform transform;
            try
            {
                transform = wireControl.TransformToVisual(this);
            }
            catch (System.InvalidOperationException)
            {
                // No common ancestor yet: nothing to draw.
                return;
            }
            var zoom = _wireViewModel.EditControl?.EditControl?.ControlZoomValue ?? 1.0;
            var pen = new Pen(PlatformBrushes.NIHighlightBrush, 2 * zoom);
            var offset = wireControl.Offset;
            foreach (var segment in _wireViewModel.ValidSelectedSegments)
            {
                var points = new[] { segment.FirstJoint, segment.SecondJoint }
                    .Select(joint => transform.Transform(new Point(joint.X - offset.X, joint.Y - offset.Y)))
                    .ToList();
                dc.DrawLine(pen, points[0], points[1]);
            }
        }

        private void HandleSelectedSegmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateVisual();
        }
    }
}
