/*
 * Draws a highlight over the highlightable segments of one hierarchy wire. On each render it reads
 * HighlightableSegments from the wire view model and maps each segment's joints from wire-control
 * space into this panel. It then strokes each segment as a closed polyline with the highlight
 * brush, at a width of twice the editor zoom. It listens weakly for the edit control's
 * ControlZoomValue changes, so a zoom change invalidates the panel and redraws it with the new
 * width.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>A panel for rendering the highlight on route segment of hierarchy wires.</summary>
    public class HierarchyWireSegmentHighlightPanel : Panel, IWeakEventListener
    {
        private readonly HierarchyWireViewModel _hierarchyWireViewModel;

        /// <summary>
        /// The edit control whose zoom changes are being listened to. It is kept so that a
        /// different edit control replaces the old subscription instead of adding a second one.
        /// </summary>
        private DocumentEditControl _listenedEditControl;

        /// <summary>The wire control related to this panel.</summary>
        public HierarchyWireControl WireControl => (HierarchyWireControl)(FrameworkElement)_hierarchyWireViewModel.View;

        /// <summary>Initializes a new instance of the <see cref="HierarchyWireSegmentHighlightPanel"/> class.</summary>
        public HierarchyWireSegmentHighlightPanel(HierarchyWireViewModel wireViewModel)
        {
            _hierarchyWireViewModel = wireViewModel;
        }

        /// <inheritdoc/>
        protected override void OnRender(DrawingContext dc)
        {
            RenderSegments(dc);
        }

        private void RenderSegments(DrawingContext dc)
        {
            SelectionToolViewModel st = _hierarchyWireViewModel.EditControl.FindTool<SelectionToolViewModel>();

            // Nothing is drawn until the wire control exists and is loaded and a selection tool is
            // found.
            if (WireControl == null || st == null || !WireControl.IsLoaded)
            {
                return;
            }

            DocumentEditControl editControl = ((ElementViewModel)WireControl.ViewModel)?.EditControl?.EditControl;
            double zoom = 0;

            if (editControl != null)
            {
                // The pen width is twice the zoom, so zoom 1.5 gives a 3-unit stroke. Without an
                // edit control the width stays 0.
                zoom = 2 * editControl.ControlZoomValue;
                ListenForZoom(editControl);
            }

            PlatformBrush highlightBrush = PlatformBrushes.NIHighlightBrush;

            // Transform
            GeneralTransform transform;
            try
            {
                // TransformToVisual throws InvalidOperationException when the two visuals share no
                // common ancestor. In that case this render is skipped.
                transform = WireControl.TransformToVisual(this);
            }
            catch (System.InvalidOperationException)
            {
                return;
            }

            RenderSelectedSegments(dc, transform, zoom, highlightBrush);
        }

        private void ListenForZoom(DocumentEditControl editControl)
        {
            if (editControl == _listenedEditControl)
            {
                // The same edit control is already being listened to.
                return;
            }

            if (_listenedEditControl != null)
            {
                // The old subscription is removed before the new one is added, so only one edit
                // control triggers redraws.
                PropertyChangedEventManager.RemoveListener(_listenedEditControl, this, nameof(DocumentEditControl.ControlZoomValue));
            }

            PropertyChangedEventManager.AddListener(editControl, this, nameof(DocumentEditControl.ControlZoomValue));
            _listenedEditControl = editControl;
        }

        private void RenderSelectedSegments(DrawingContext dc, GeneralTransform transform, double penWidth, PlatformBrush brush)
        {
            List<Point> points = new List<Point>();

            foreach (WireSegment segment in _hierarchyWireViewModel.HighlightableSegments)
            {
                // The point list is reused for each segment, so it is cleared first.
                points.Clear();
                points.AddRange(GetTransformedPointsForWireJoints(segment, transform));
                StreamGeometry geometry = GetStream(points);
                dc.DrawGeometry(null, new Pen(brush, penWidth), geometry);
            }
        }

        private IEnumerable<Point> GetTransformedPointsForWireJoints(WireSegment segment, GeneralTransform transform)
        {
            foreach (WireJoint wireJoint in segment.Joints)
            {
                // Each joint is shifted by the wire control's Offset before it is transformed. For
                // example, joint (100,50) with Offset (80,40) becomes (20,10).
                SMPoint pos = new SMPoint(wireJoint.X, wireJoint.Y).OffsetBy(-WireControl.Offset.X, -WireControl.Offset.Y);
                yield return transform.Transform((Point)pos);
            }
        }

        private StreamGeometry GetStream(List<Point> points)
        {
            StreamGeometry geometry = new StreamGeometry();
            StreamGeometryContext ctx = geometry.Open();
            // The figure starts at the first joint and is marked closed, so the last joint links
            // back to the first.
            ctx.BeginFigure(points[0], true, true);
            ctx.PolyLineTo(points, false, false);
            ctx.Close();
            // Freezing makes the geometry read-only before it is handed to the drawing context.
            geometry.Freeze();
            return geometry;
        }

        /// <inheritdoc/>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propEvent = (PropertyChangedEventArgs)e;

                // If zoom value is changed, reevaluate the highlight's stroke width
                if (sender is DocumentEditControl)
                {
                    HandleDesignerPropertyChanged(sender, propEvent);
                }
            }

            // The event is reported as handled for every manager type.
            return true;
        }

        private void HandleDesignerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DocumentEditControl.ControlZoomValue):
                    // Only a zoom change triggers a redraw, which recomputes the pen width.
                    InvalidateVisual();
                    break;
                default:
                    break;
            }
        }
    }
}
