/*
 * Lays a transparent, thick, clickable Path over each segment of each figure of the wrapped path's
 * geometry, so a Shift+Option click on a segment inserts a point into the wrapped path at the
 * clicked position. The constructor creates these overlay paths once, from the figure and segment
 * counts at that time. UpdatePaths must then be called to apply the adorner transform and give
 * each overlay its one-segment geometry. Without the modifiers, mouse input is passed on as a drag
 * to the selection tool, and after a point is added PointAdded reports the old and new geometry.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// The elimination of polyline and polybezier figures from the PathGeometry requirement
    /// means that we no longer have a logical way to select subsegments of the path figures.
    /// For example, previously it was possible to select a single LineSegment in a polyline
    /// figure by highlighting it in the designer. These paths are added back in to enable this
    /// behavior
    /// </summary>
    public class PathPointAdder : Canvas
    {
        /// <summary>
        /// Stroke shown on a segment while Shift and Option are both held, to show that a click
        /// will add a point there.
        /// </summary>
        private static Color _highlightColor = Colors.Yellow;
        /// <summary>
        /// Transparent rather than null, so the overlay paths stay invisible but still receive
        /// mouse hits.
        /// </summary>
        private static Color _normalColor = Colors.Transparent;

        /// <summary>
        /// Backing delegate for the explicit PointAdded accessors; FirePointAdded reads it.
        /// </summary>
        private EventHandler<PointAddedEventArgs> _pointAdded;

        /// <summary>
        /// Indexed [figure][segment], matching the geometry when InitPaths ran; UpdatePaths and the
        /// click handler depend on these indices lining up with the current geometry.
        /// </summary>
        private Path[][] _clickablePaths;
        private Path _path;
        private Adorner _inAdorner;

        /// <summary>
        /// Raised when a point has been added to the path.
        /// </summary>
        public event EventHandler<PointAddedEventArgs> PointAdded
        {
            add
            {
                _pointAdded += value;
            }
            remove
            {
                _pointAdded -= value;
            }
        }

        /// <summary>
        /// Creates a new path clicker from an existing path and adorner.
        /// </summary>
        /// <param name="path">The path this clicker is wrapping.</param>
        /// <param name="adorner">The adorner this clicker is wrapping.</param>
        public PathPointAdder(Path path, Adorner adorner)
        {
            // A null background leaves the canvas itself without hit testing, so only the segment
            // overlays receive mouse input.
            Background = null;
            _path = path;
            _inAdorner = adorner;
            InitPaths();
        }

        /// <summary>
        /// Overlays get no Data here; they have nothing to hit until UpdatePaths fills them in. The
        /// thickness of 5 widens the click target around thin segments.
        /// </summary>
        private void InitPaths()
        {
            PathGeometry geom = _path.Data as PathGeometry;
            _clickablePaths = new Path[geom.Figures.Count][];
            for (int i = 0; i < geom.Figures.Count; i++)
            {
                PathFigure fig = geom.Figures[i];
                _clickablePaths[i] = new Path[fig.Segments.Count];
                for (int j = 0; j < fig.Segments.Count; j++)
                {
                    _clickablePaths[i][j] = new Path();
                    _clickablePaths[i][j].Stroke = new SolidColorBrush(_normalColor);
                    _clickablePaths[i][j].StrokeThickness = 5;
                    _clickablePaths[i][j].MouseLeftButtonDown += new MouseButtonEventHandler(CurrentPath_MouseLeftButtonDown);
                    _clickablePaths[i][j].MouseLeftButtonUp += new MouseButtonEventHandler(CurrentPath_MouseLeftButtonUp);
                    _clickablePaths[i][j].MouseMove += new MouseEventHandler(PathEditorAdorner_MouseMove);
                    _clickablePaths[i][j].MouseLeave += new MouseEventHandler(PathEditorAdorner_MouseLeave);
                    Children.Add(_clickablePaths[i][j]);
                }
            }
        }

        private void PathEditorAdorner_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Path).Stroke = new SolidColorBrush(_normalColor);
        }

        /// <summary>
        /// Highlights while the modifiers are held; otherwise clears the highlight and watches for
        /// a drag start.
        /// </summary>
        private void PathEditorAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            if (Core.Platform.Restricted.KeyboardHelpers.IsShiftKeyDown() &&
                Core.Platform.Restricted.KeyboardHelpers.IsOptionKeyDown())
            {
                (sender as Path).Stroke = new SolidColorBrush(_highlightColor);
            }
            else
            {
                (sender as Path).Stroke = new SolidColorBrush(_normalColor);
                if (Core.Platform.Restricted.PlatformSupport.UserStartedDrag(e))
                {
                    // Mouse capture is released before InitiateDrag so the selection tool, not
                    // this overlay, drives the drag.
                    NationalInstruments.SourceModel.Designer.SelectionTool tool = SelectionTool.GetSelectionTool(_path);
                    (sender as Path).ReleaseMouseCapture();
                    tool.InitiateDrag();
                }
            }
        }

        /// <summary>
        /// Called by this adorner's parents when this adorner recieves a layout pass and requires
        /// a transform update for proper/consistent mouse behavior.
        /// </summary>
        public void UpdatePaths()
        {
            // Applied before the count check, so the transform is updated even when the geometry
            // rebuild below is skipped.
            RenderTransform = (Transform)DesignerNodeHelpers.GetAdornerTransform(_inAdorner, _inAdorner.AdornedElement);
            PathGeometry geom = _path.Data as PathGeometry;
            for (int i = 0; i < geom.Figures.Count; i++)
            {
                // If a figure's segment count no longer matches, for example 3 segments against 2
                // overlays, the rebuild is skipped to avoid indexing past an overlay array.
                if (geom.Figures[i].Segments.Count != _clickablePaths[i].Length)
                {
                    return;
                }
            }

            for (int i = 0; i < geom.Figures.Count; i++)
            {
                PathFigure fig = geom.Figures[i];
                for (int j = 0; j < fig.Segments.Count; j++)
                {
                    Path cPath = _clickablePaths[i][j];
                    PathGeometry oneSegmentGeom = new PathGeometry();
                    cPath.Data = oneSegmentGeom;
                    PathFigureCollection pfc = new PathFigureCollection();
                    PathFigure newFigure = new PathFigure();
                    // Each overlay figure starts where the real segment starts: the figure start
                    // for segment 0, otherwise the end of segment j - 1.
                    if (j == 0)
                    {
                        newFigure.StartPoint = fig.StartPoint;
                    }
                    else
                    {
                        newFigure.StartPoint = PathHelpers.GetEndOfSegment(fig.Segments[j - 1]);
                    }
                    pfc.Add(newFigure);
                    oneSegmentGeom.Figures = pfc;
                    // A clone is added, leaving the original segment only in the wrapped path's
                    // figure.
                    PathSegment segment = PathHelpers.ClonePathSegment(fig.Segments[j]);
                    newFigure.Segments.Add(segment);
                }
            }
        }

        private void CurrentPath_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Core.Platform.Restricted.KeyboardHelpers.IsShiftKeyDown() &&
                Core.Platform.Restricted.KeyboardHelpers.IsOptionKeyDown())
            {
                Point p = e.GetPosition(this);
                Path clicked = sender as Path;
                int badFigure = -1;
                int badSegment = -1;
                // Finds the figure and segment indices of the clicked overlay; both stay -1 if it
                // is not one of them.
                for (int i = 0; i < _clickablePaths.Length; i++)
                {
                    for (int j = 0; j < _clickablePaths[i].Length; j++)
                    {
                        if (_clickablePaths[i][j].Equals(clicked))
                        {
                            badFigure = i;
                            badSegment = j;
                            break;
                        }
                    }
                }
                if (badFigure != -1)
                {
                    // The old geometry is kept for the event, and the path is given the
                    // CopyPathGeometry result before AddPointToPath edits the path at the found
                    // figure and segment.
                    PathGeometry oldGeom = (PathGeometry)_path.Data;
                    PathGeometry newGeometry = ShapeBuilderBase.CopyPathGeometry(_path.Data as PathGeometry);
                    _path.Data = newGeometry;
                    PathHelpers.AddPointToPath(_path, p, badFigure, badSegment);
                    FirePointAdded(oldGeom, _path.Data as PathGeometry);
                }
            }
            else
            {
                (sender as Path).CaptureMouse();
            }
        }

        private void CurrentPath_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Path).ReleaseMouseCapture();
        }

        private void FirePointAdded(PathGeometry oldPathGeometry, PathGeometry newPathGeometry)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // leave a null delegate to invoke.
            EventHandler<PointAddedEventArgs> localHandler = _pointAdded;
            if (localHandler != null)
            {
                PointAddedEventArgs args = new PointAddedEventArgs(oldPathGeometry, newPathGeometry);
                localHandler(this, args);
            }
        }
    }
}
