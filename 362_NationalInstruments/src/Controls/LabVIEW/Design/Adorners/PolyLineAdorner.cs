using System;
using System.Collections.Generic;
using System.Windows.Ink;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.ComponentModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Proxies.Primitives;

using Path = System.Windows.Shapes.Path;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// This class provides an adorner for polyline.
    /// The adorner will add thumbs for each of the end points allowing the polyline to be modified
    /// </summary>
    public class PolyLineAdorner : Adorner, IDesignerToolAdorner, IWeakEventListener
    {
        /// <summary>
        /// Thumb size used to centre each thumb on its point in ArrangeOverride and in the anchor
        /// offset of HandleDragDelta; BuildAdornerCorner sets the thumb size to 10 on its own, so
        /// both must be changed together.
        /// </summary>
        private static double _adornerWidth = 10;
        private static double _adornerHeight = 10;
        /// <summary>
        /// Set only by Initialize; HandleDragStarted and HandleDragCompleted call through it, so
        /// Initialize has to run before the first drag.
        /// </summary>
        private AdornerManager _adornerManager = null;

        ///<summary>
        /// DependencyProperty for NoPointEdit:true or false.
        /// If the property is true, user mouse input will not be captured to add new point
        /// to a path or delete existing points
        ///</summary>
        [PropertyUsage(ModelUsage.FullModel, XamlUsage.FullModelOnly)]
        public static readonly DependencyProperty NoPointEditProperty =
            DependencyProperty.RegisterAttached("NoPointEdit", typeof(bool), typeof(PolyLineAdorner), new PropertyMetadata(false));
        
        /// <summary>
        /// Always visual child 0 of the adorner; ArrangeOverride calls its UpdatePaths on each
        /// pass, and its PointAdded event is handled by PointAdded below.
        /// </summary>
        private PathPointAdder _pathPointAdder;
        /// <summary>
        /// Created only when thumbs exist, and given the same Thumbs collection, so it sees the
        /// thumbs in the same order as _points.
        /// </summary>
        private PathPointDeleter _pathPointDeleter;
        /// <summary>
        /// Every geometry point in figure and segment order, including curve control points; index
        /// i matches Thumbs[i] whenever the counts agree.
        /// </summary>
        private List<Point> _points = null;
        /// <summary>
        /// Two guide lines per quadratic or cubic Bezier segment, in segment order;
        /// ConnectThumbsToEndPoints takes them from the front in the same order.
        /// </summary>
        private VisualCollection _lines; //This visual contains lines with no arrows.
        /// <summary>
        /// Set once per drag in HandleDragStarted and subtracted from the anchor on every
        /// HandleDragDelta.
        /// </summary>
        private Point _thumbOffset;
        /// <summary>
        /// PossiblyJoinShapes can replace this with the model of the joined shape, after which
        /// later edits from this adorner go to that model.
        /// </summary>
        private PathModelElement _modelElement;
        private Path _adornedPath;
        	
		// Colors for thumbs that don't use the default color
        private static Color _fillColor = Color.FromArgb(0xFF, 0xAB, 0xAB, 0x00);
        /// <summary>
        /// Used only by thumbs built with useDefaultColor false; every CreateThumb call in this
        /// class passes true.
        /// </summary>
        private static Color _strokeColor = Color.FromArgb(0xFF, 0x7c, 0x7c, 0x7c);
        /// <summary>
        /// Seeded from the path bounds in HandleDragStarted, then passed to and replaced by
        /// CommonPathDragBoundsUpdate on each delta.
        /// </summary>
        private Point _initPoint;   // Initial location of starting point

        /// <summary>
        /// Stays null when UseAdornerThumbs is false; then there are no thumbs, no guide lines and
        /// no point deleter, and VisualChildrenCount reports zero.
        /// </summary>
        internal VisualCollection Thumbs { get; set; }

        /// <summary>
        /// Active transaction
        /// </summary>
        private IActiveTransaction ActiveTransaction { get; set; }

        /// <summary>
        /// PolyLine adorner constructor
        /// </summary>
        /// <param name="adornedElement"></param>
        public PolyLineAdorner(Path adornedElement)
            : base(adornedElement)
        {
            // Throws for a null element before anything else is set up.
            Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");
            _adornedPath = adornedElement;

            // Listen for changes to the model
            _modelElement = (PathModelElement)adornedElement.GetModelForVisual();
            // Listens only for "Data" changes on the model, through the weak event pattern, so the
            // model does not hold a strong reference to this adorner; notifications arrive in
            // ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(_modelElement,
                this, "Data");
            _points = new List<Point>();

            // The value is unboxed straight to bool, so the property is expected to be registered
            // with a bool type.
            bool useThumbs = (bool)adornedElement.GetValue(DesignerNodeProperties.UseAdornerThumbsProperty);
            if (useThumbs)
            {
                this.Thumbs = new VisualCollection(this);
                _lines = new VisualCollection(this);
                // Passing true creates one thumb per point and two lines per curve segment, which
                // fixes the thumb and line counts for the life of this adorner.
                RefreshPoints(true);
            }
            // The point adder is created whether or not thumbs are used.
            _pathPointAdder = new PathPointAdder(this.AdornedElement as Path, this);
            _pathPointAdder.PointAdded += new EventHandler<PointAddedEventArgs>(PointAdded);
            // Adding the adder to a VisualCollection owned by this adorner makes it a visual
            // child; the collection itself is not kept, and GetVisualChild returns the adder at
            // index 0.
            VisualCollection collection = new VisualCollection(this);
            collection.Add(_pathPointAdder);
            if (this.Thumbs != null)
            {
                _pathPointDeleter = new PathPointDeleter(adornedElement, this, this.Thumbs);
            }
        }

        /// <summary>
        /// Returns true when the geometry is missing or has no figures; otherwise the result comes
        /// from PointLineChecker.CheckPoints, given the current number of points and guide lines.
        /// </summary>
        private bool NeedsRefresh(PathGeometry pg)
        {
            int points = 0;
            int lines = 0;
            // Null collections count as zero, so the checker always receives a number.
            if (_points != null)
                points = _points.Count;
            if (_lines != null)
                lines = _lines.Count;
            if (pg == null || pg.Figures == null || pg.Figures.Count < 1)
            {
                return true;
            }
            PointLineChecker plChecker = new PointLineChecker();
            return plChecker.CheckPoints(pg, points, lines);
        }

        /// <summary>
        /// Other property names are ignored even though the weak listener was registered for "Data"
        /// only.
        /// </summary>
        private void ModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Data")
            {
                // Unlike GetPathGeometry, this direct cast expects the model's Data to be a
                // PathGeometry itself, not a GeometryGroup.
                PathGeometry pg = (PathGeometry)(sender as XamlElement).GetValueProperty(new PropertyIdentifier("Data"));
                if (NeedsRefresh(pg))
                {
                    // Passing false only rebuilds _points; existing thumbs and lines stay as they
                    // are.
                    RefreshPoints(false);
                    // Remove the listener to prevent endless update loop.
                    PropertyChangedEventManager.RemoveListener(_modelElement,
                        this, "Data");
                    // Deferred to the dispatcher so the deselect and reselect in RefreshAdorner
                    // run after this notification finishes; because the listener was removed just
                    // before, this adorner does not handle further Data changes.
                    Dispatcher.BeginInvoke(() =>
                       {
                           RefreshAdorner();
                       });
                }
                else if (pg != null)
                {
                    // A listener is added where the thumbs have been updated and listeners are removed. 
                    //That causes an infinite loop. Hence the check if(pg) exists.
                    Dispatcher.BeginInvoke(() =>
                    {
                        // The next layout pass runs ArrangeOverride, which rereads the points and
                        // moves thumbs and guide lines.
                        InvalidateArrange();
                    });
                }
            }
        }


        /// <summary>
        /// Walks each figure: its start point, then per segment all PolyLineSegment points,
        /// quadratic Point1 and Point2, cubic Point1 to Point3, or the single point of a line or
        /// arc. Example: a start point followed by a LineSegment and a BezierSegment yields 5
        /// points (start, line end, two control points, Bezier end) and, with createThumbs, 5
        /// thumbs and 2 lines. Any other segment type throws.
        /// </summary>
        private void RefreshPoints(bool createThumbs)
        {
            // Cleared before the null check, so a missing geometry leaves _points empty;
            // ArrangeOverride then sees a count mismatch and places nothing.
            _points.Clear();
            // Reads the geometry shown by the Path visual, while drags and deletes work on the
            // model's Data through GetPathGeometry.
            PathGeometry pg = ShapeBuilders.PathHelpers.GetPathGeometry(this.AdornedElement as Path);
            if (pg == null)
            {
                return;
            }

            foreach (PathFigure figure in pg.Figures)
            {
                _points.Add(figure.StartPoint);
                if (createThumbs)
                {
                    CreateThumb(true);
                }

                foreach (PathSegment segment in figure.Segments)
                {
                    if (segment is PolyLineSegment)
                    {
                        PolyLineSegment line = segment as PolyLineSegment;
                        foreach (Point point in line.Points)
                        {
                            _points.Add(point);
                            if (createThumbs)
                            {
                                CreateThumb(true);
                            }
                        }
                    }
                    else if (segment is QuadraticBezierSegment)
                    {
                        Point point = ((QuadraticBezierSegment)segment).Point1;
                        _points.Add(point);
                        if (createThumbs)
                        {
                            CreateThumb(true);
                        }

                        point = ((QuadraticBezierSegment)segment).Point2;
                        _points.Add(point);

                        // Point1 is intermediate control point and Point2 is the ending point
                        if (createThumbs)
                        {
                            CreateThumb(true);
                            // The two lines of a quadratic segment run from the previous point to
                            // Point1 and from Point1 to Point2, as drawn in
                            // ConnectThumbsToEndPoints.
                            CreateLine();
                            CreateLine();
                        }
                    }
                    else if (segment is BezierSegment)
                    {
                        Point point = ((BezierSegment)segment).Point1;
                        _points.Add(point);

                        if (createThumbs)
                        {
                            CreateThumb(true);
                        }

                        point = ((BezierSegment)segment).Point2;
                        _points.Add(point);

                        if (createThumbs)
                        {
                            CreateThumb(true);
                        }

                        // Point3 is the end point
                        point = ((BezierSegment)segment).Point3;
                        _points.Add(point);

                        if (createThumbs)
                        {
                            CreateThumb(true);
                            // The two lines of a cubic segment run from the previous point to
                            // Point1 and from Point2 to Point3.
                            CreateLine();
                            CreateLine();
                        }
                    }
                    else if (segment is LineSegment)
                    {
                        Point point = ((LineSegment)segment).Point;
                        _points.Add(point);
                        if (createThumbs)
                        {
                            CreateThumb(true);
                        }
                    }
                    else if (segment is ArcSegment)
                    {
                        Point point = ((ArcSegment)segment).Point;
                        _points.Add(point);
                        if (createThumbs)
                        {
                            CreateThumb(true);
                        }
                    }
                    else
                    {
                        // If this causes us to crash, take a look at the generated Xaml and debug XamlReader
                        // when it loads the generate xaml file
                        throw new ArgumentException("Unknown segment type");
                    }
                }
            }
        }

        /// <summary>
        /// Each new thumb is appended to Thumbs, so its index equals the index of the point just
        /// added to _points.
        /// </summary>
        private void CreateThumb(bool useDefaultColor)
        {
            var thumb = BuildAdornerCorner(Cursors.Hand, useDefaultColor);
            Thumbs.Add(thumb);

            thumb.DragDelta += DragDelta;
            thumb.DragStarted += DragStarted;
            thumb.DragCompleted += DragCompleted;
            // HandleDragStarted captures the mouse and HandleDragCompleted releases it, so capture
            // loss is also raised on a normal drag end; DragCancelled tells the two apart by the
            // left button state.
            thumb.LostMouseCapture += DragCancelled;
        }

        private void DragCancelled(object sender, MouseEventArgs e)
        {
            // Cancelling rolls back the transaction opened when the drag started. Capture lost
            // after the button is released belongs to a normal completion, which commits instead.
            if (ActiveTransaction != null && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                ActiveTransaction.Cancel();
                // Clearing it keeps HandleDragCompleted from committing a transaction that has
                // already been cancelled.
                ActiveTransaction = null;
            }
        }
        /// <summary>
        /// The line sits in a canvas that is not hit-test visible, so the guide lines do not take
        /// mouse input; ConnectThumbsToEndPoints arranges the canvas over the two points and
        /// UpdateLine sets coordinates relative to it.
        /// </summary>
        private void CreateLine() //Create a line with no arrows
        {
            var canvas = new Canvas();
            canvas.IsHitTestVisible = false;
            var line = MakeLine();
            canvas.Children.Add(line);
            _lines.Add(canvas);
        }

        /// <summary>
        /// Takes the model's Data as a PathGeometry directly, or the first PathGeometry child of a
        /// GeometryGroup; if neither exists, null goes to CopyPathGeometry. Callers edit the
        /// returned geometry and then store it back with SetValueProperty.
        /// </summary>
        private PathGeometry GetPathGeometry()
        {
            PathGeometry pathGeometry = null;
            var geometry = (_modelElement as XamlElement).GetValueProperty(new PropertyIdentifier("Data")) as Geometry;
            if (geometry is PathGeometry)
            {
                pathGeometry = (PathGeometry)geometry;
            }
            else if (geometry is GeometryGroup)
            {
                var group = (GeometryGroup)geometry;
                pathGeometry = (PathGeometry)group.Children.FirstOrDefault(o =>
                            o is PathGeometry);
            }
            return ShapeBuilderBase.CopyPathGeometry(pathGeometry);
        }

        /// <summary>
        /// Default-colour thumbs are marked HardSelected; the others use the two static colours.
        /// All thumbs get the given cursor, a 10 by 10 size and 0.6 opacity.
        /// </summary>
        private static MoveThumb BuildAdornerCorner(Cursor customizedCursor, bool useDefaultColor)
        {
            Verifier.VerifyArgumentIsNotNull(customizedCursor, "customizedCursor");

            MoveThumb thumb;
            if (useDefaultColor)
            {
                thumb = new MoveThumb();
                thumb.HardSelected = true;
            }
            else
            {
                thumb = new MoveThumb(_fillColor, _strokeColor);
            }

            thumb.Cursor = customizedCursor;
            thumb.Height = thumb.Width = 10;
            thumb.Opacity = 0.6;
            return thumb;
        }
        private void UpdateThumbs()
        {
            for(int i =0; i<_points.Count;i++)
            {
                Canvas.SetLeft(this.Thumbs[i],_points[i].X -_adornerWidth/2);
                Canvas.SetTop(this.Thumbs[i],_points[i].Y -_adornerHeight/2);
            }
        }

        private void DragStarted(object sender, DragStartedEventArgs e)
        {
            HandleDragStarted(sender as MoveThumb);
        }
        /// <summary>
        /// Internal API for Drag started
        /// </summary>
        /// <param name="thumb"></param>
        internal void HandleDragStarted(MoveThumb thumb)
        {
            // Stays open for the whole drag; HandleDragCompleted commits it and DragCancelled
            // cancels it, and the per-move transactions in HandleDragDelta begin while it is still
            // open.
            ActiveTransaction = _modelElement.TransactionManager.BeginTransaction(
               "Polyline move point", TransactionPurpose.User);
            // Other adorners stay hidden until HandleDragCompleted calls RestoreHiddenAdorners.
            _adornerManager.HideAllAdorners(this, this);
            DesignerUIHelpers.InvalidateVisual(this);
            // Capture keeps drag events going to this thumb when the pointer leaves it; losing
            // capture runs DragCancelled.
            thumb.CaptureMouse();

            // "Thumb" position relative to grid
            Panel panel = AdornedElement.GetParentPanel();
            UIPosition position = new UIPosition(panel);
            DesignerSurfaceProperties.GetAsModelPosition(position, this);
            // The position reported for the grabbed thumb against the parent panel is kept as
            // _thumbOffset; the position computed for the adorner on the previous line is not
            // stored.
            _thumbOffset = DesignerSurfaceProperties.GetAsModelPosition(position, thumb);

            //Compute initial position based on path bounds
            Rect pathBounds = GetPathGeometry().Bounds;
            // Bounds of the model geometry go through the path's GeometryTransform and then into
            // the coordinate space of the Path's parent, which is cast to Panel.
            pathBounds = _adornedPath.GeometryTransform.TransformBounds(pathBounds);
            // transform initPoint to the coordinate system of the parent of the adorned element
            pathBounds = _adornedPath.TransformToVisual((Panel)_adornedPath.Parent).TransformBounds(pathBounds);
            // The top-left of those bounds is the starting _initPoint for
            // CommonPathDragBoundsUpdate.
            _initPoint = MathUtilities.TopLeft(pathBounds);

            // The path is switched away from stretching for the drag; HandleDragCompleted converts
            // it back with Stretch.Fill.
            PathEditingUtilities.ConvertPathToNoStretch(_adornedPath);
        }

        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            HandleDragCompleted(sender as MoveThumb);
        }
        /// <summary>
        /// Internal API for Drag Completed
        /// </summary>
        /// <param name="thumb"></param>
        internal void HandleDragCompleted(MoveThumb thumb)
        {
            // Pairs with HideAllAdorners in HandleDragStarted.
            _adornerManager.RestoreHiddenAdorners(this);
            DesignerUIHelpers.InvalidateVisual(this);
            thumb.ReleaseMouseCapture();

            // restore the poly line to fit within the stretching ratio
            PathEditingUtilities.ConvertPathToStretch(_adornedPath, Stretch.Fill);

            // Null here when DragCancelled has already rolled the drag back.
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Commit();
                ActiveTransaction = null;
            }

            // possibly joining shapes together if they're both inside a "super shape" structure 
            PossiblyJoinShapes();
        }

        /// <summary>
        /// Throws when the model has no PathGeometry or no figures, and returns at the first closed
        /// figure or when the last figure has no segments. Otherwise each figure's start point is
        /// paired with the end of the last figure's last segment, both are mapped into the parent
        /// designer panel, and ShapeJoinerHelper may join and then close the shape; if the result
        /// differs from the original, this adorner removes itself and the joined element is
        /// selected.
        /// </summary>
        private void PossiblyJoinShapes()
        {
            // Taken before any join, because this adorner removes itself from this layer when the
            // joined shape differs.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(AdornedElement);
            Point startPoint;
            Point endPoint = new Point(0, 0);
            PathGeometry pg = GetPathGeometry();
            if (pg == null)
            {
                throw new ArgumentException("Empty polyline cannot be adorned");
            }

            PathFigureCollection pfc = pg.Figures;
            if (pfc.Count == 0)
            {
                throw new ArgumentException("Empty polyline cannot be adorned");
            }

            foreach (PathFigure pf in pg.Figures)
            {
                // A closed figure ends the whole method, including for any figures after it.
                if (pf.IsClosed)
                {
                    // exit if the polyline has been closed
                    // there is not way to join a close shape into another shape
                    return;
                }

                startPoint = pf.StartPoint;

                if (pfc.Count == 0)
                {
                    return;
                }

                // The last figure supplies the end point on every pass, so with one figure this
                // pairs its start with the end of its own last segment.
                PathFigure lastFigure = pfc[pfc.Count - 1];
                if (lastFigure.Segments.Count == 0)
                {
                    // this PathFigure doesn't contain any segments, therefore no point to continue
                    return;
                }

                PathSegment lastPathSegment = lastFigure.Segments[lastFigure.Segments.Count - 1];
                if (lastPathSegment is LineSegment)
                {
                    LineSegment line = lastPathSegment as LineSegment;
                    endPoint = line.Point;
                }
                else if (lastPathSegment is BezierSegment)
                {
                    BezierSegment bezier = lastPathSegment as BezierSegment;
                    endPoint = bezier.Point3;
                }
                else if (lastPathSegment is QuadraticBezierSegment)
                {
                    QuadraticBezierSegment quadraticBezier = lastPathSegment as QuadraticBezierSegment;
                    endPoint = quadraticBezier.Point2;
                }
                else if (lastPathSegment is ArcSegment)
                {
                    ArcSegment ArcSegment = lastPathSegment as ArcSegment;
                    endPoint = ArcSegment.Point;
                }

                // The parent designer panel is the visual for the model's parent; both points are
                // mapped into it before joining.
                var parentModel = _modelElement.Parent;
                var parentDesigner = (Panel)DesignerEditControl.GetDesigner(this.AdornedElement).TryGetVisualForModel(parentModel);
                // Captured before _modelElement is replaced, so CompareShapes can tell whether a
                // join took place.
                var adornedModel = (UIElementModel)AdornedElement.GetModelForVisual();
                // this part of the adorner is only used by the SelectionTool or the Connecting tool, any other tool, the adorner will crash

                var selectionTool = SelectionTool.GetSelectionTool(AdornedElement);

                // Transform start point from "this.AdornedElement" coordinate system to the coordinate system of 
                // the parent of this.AdornedElement
                startPoint = _adornedPath.GeometryTransform.Transform(startPoint);
                // Two steps: the geometry transform into the Path's own space, then from the Path
                // to the parent designer panel.
                startPoint = PlatformSupport.TransformToAncestor(_adornedPath, parentDesigner).Transform(startPoint);

                // Transform end point from "this.AdornedElement" coordinate system to the coordinate system of 
                // the parent of this.AdornedElement
                endPoint = _adornedPath.GeometryTransform.Transform(endPoint);
                endPoint = PlatformSupport.TransformToAncestor(_adornedPath, parentDesigner).Transform(endPoint);

                // From here on this adorner works on the returned model, which may be a different
                // element than the one adorned.
                _modelElement = (PathModelElement)ShapeJoinerHelper.PossiblyJoinShapes(adornedModel, parentDesigner, startPoint, endPoint);

                // Runs after the drag transaction was already committed in HandleDragCompleted, so
                // closing is committed on its own.
                using (var transaction = _modelElement.TransactionManager.BeginTransaction("closing shape",
                    TransactionPurpose.User))
                {
                    ShapeJoinerHelper.PossiblyCloseShape(parentDesigner, _modelElement);
                    transaction.Commit();
                }

                // PossiblyJoinShapes is called after the changes to the geometry of the xamlelement being dragged are stored.  If the joined 
                // element is not the same as the underlying element, restore the original element (by undo/redo) and then select the joined 
                // element. 
                if (!ShapeJoinerHelper.CompareShapes(adornedModel, _modelElement))
                {
                    // Removed before the selection changes, then the joined element's proxied
                    // visual is selected.
                    adornerLayer.Remove(this);
                    selectionTool.DeselectAll();
                    selectionTool.SelectItem((FrameworkElement)((_modelElement as XamlElement).ProxiedObject), true);
                }
            }
        }
            
        private void DragDelta(object sender, DragDeltaEventArgs args)
        {
            HandleDragDelta(sender as MoveThumb);
        }
        
        /// <summary>
        /// Finds the dragged thumb's index i, searches a geometry from GetPathGeometry for a point
        /// equal to _points[i] (the start point first, then segments in order), moves the first
        /// match, updates _points[i], refreshes the bounds, stores the geometry as Data, and
        /// invalidates arrange. Matching is by exact value, so when two points coincide the first
        /// in figure and segment order moves, and when none matches no point moves.
        /// </summary>
        internal void HandleDragDelta(MoveThumb thumb)
        {
            Panel panel = this.AdornedElement.GetParentPanel();
            UIPosition position = new UIPosition(panel);
            // Get current anchor position
            var anchorPoint = DesignerSurfaceProperties.GetAsModelPosition(position, this);

            // The adorner calls invalidate arrange to update the thumb positions.
            // This should be done in the arrange phase, but it looks like changes to
            // the "Data" property happen AFTER the arrange pass and BEFORE the render pass
            // The fix for this is to not listen to model element changes, but to instead
            // listen to the app's "Dispatcher.NotifyAfterLayout" event and do a second arrange.
            // For now, all we're doing is invalidating arrange.

            anchorPoint.X += (_adornerWidth / 2) - _thumbOffset.X;
            // Adds half the thumb size and removes the grab offset. Example: anchor (100, 50) and
            // _thumbOffset (20, 10) give (100 + 5 - 20, 50 + 5 - 10) = (85, 45).
            anchorPoint.Y += (_adornerHeight / 2) - _thumbOffset.Y;

            if (this.AdornedElement is FrameworkElement && thumb != null)
            {
                PathGeometry pg = this.GetPathGeometry();
                if (pg == null)
                {
                    throw new ArgumentException("Empty polyline cannot be adorned");
                }
                // Linear search for the dragged thumb; its index selects the point in _points.
                for (int i = 0; i < this.Thumbs.Count; i++)
                {
                    if (thumb.Equals(this.Thumbs[i]) && pg.Figures.Count > 0)
                    {
                        bool foundSegment = false;
                        var segments = pg.Figures;
                        foreach (PathFigure pathFig in segments)
                        {
                            // After the first figure with a match, later figures are skipped.
                            if (foundSegment == true)
                            {
                                break;
                            }

                            ShapeBuilderBase.TopLeft(pg);

                            int jj = 0;
                            int bitMask = -1;
                            // This stored value is the search key; it must equal a point in the
                            // model geometry exactly.
                            Point oldPoint = this._points[i];

                            var transform = this.GetAdornerTransform(this.AdornedElement);

                            // The inverse of the adorner transform maps the anchor back into the
                            // coordinates the geometry points are compared in.
                            Point newPoint = transform.Inverse.Transform(anchorPoint);

                            // The start point is checked before any segment, so it wins when a
                            // segment point has the same value.
                            if (pathFig.StartPoint.Equals(oldPoint))
                            {
                                bitMask = 0;
                                pathFig.StartPoint = newPoint;
                                // Index i is updated, because the dragged start point sits at
                                // _points[i].
                                this._points[i] = pathFig.StartPoint;
                                foundSegment = true;
                            }
                            else
                            {
                                pathFig.Segments.ToArray();
                                for (jj = 0; jj < pathFig.Segments.Count; jj++)
                                {
                                    // The result is used as a 1-based position of the matched
                                    // point inside the segment, with zero or less meaning no
                                    // match; the first segment with a positive result is taken.
                                    bitMask = PathHelpers.PathSegmentContainsPoint(pathFig.Segments[jj], oldPoint);
                                    if (bitMask > 0)
                                    {
                                        break;
                                    }
                                }

                                // jj equal to the segment count means this figure had no match, so
                                // the next figure is tried.
                                if (jj < pathFig.Segments.Count)
                                {
                                    foundSegment = true;
                                    if (pathFig.Segments[jj] is QuadraticBezierSegment)
                                    {
                                        // The position picks which point to move; a value outside
                                        // the listed cases leaves the segment unchanged, though
                                        // the figure still counts as found.
                                        switch (bitMask)
                                        {
                                            case 1:
                                                ((QuadraticBezierSegment)pathFig.Segments[jj]).Point1 = newPoint;
                                                this._points[i] = ((QuadraticBezierSegment)pathFig.Segments[jj]).Point1;
                                                break;
                                            case 2:
                                                ((QuadraticBezierSegment)pathFig.Segments[jj]).Point2 = newPoint;
                                                this._points[i] = ((QuadraticBezierSegment)pathFig.Segments[jj]).Point2;
                                                break;
                                        }
                                    }
                                    else if (pathFig.Segments[jj] is BezierSegment)
                                    {
                                        switch (bitMask)
                                        {
                                            case 1:
                                                ((BezierSegment)pathFig.Segments[jj]).Point1 = newPoint;
                                                this._points[i] = ((BezierSegment)pathFig.Segments[jj]).Point1;
                                                break;
                                            case 2:
                                                ((BezierSegment)pathFig.Segments[jj]).Point2 = newPoint;
                                                this._points[i] = ((BezierSegment)pathFig.Segments[jj]).Point2;
                                                break;
                                            case 3:
                                                ((BezierSegment)pathFig.Segments[jj]).Point3 = newPoint;
                                                this._points[i] = ((BezierSegment)pathFig.Segments[jj]).Point3;
                                                break;
                                        }
                                    }
                                    else if (pathFig.Segments[jj] is LineSegment)
                                    {
                                        switch (bitMask)
                                        {
                                            case 1:
                                                ((LineSegment)pathFig.Segments[jj]).Point = newPoint;
                                                this._points[i] = ((LineSegment)pathFig.Segments[jj]).Point;
                                                break;
                                        }
                                    }
                                    else if (pathFig.Segments[jj] is ArcSegment)
                                    {
                                        switch (bitMask)
                                        {
                                            case 1:
                                                ((ArcSegment)pathFig.Segments[jj]).Point = newPoint;
                                                this._points[i] = ((ArcSegment)pathFig.Segments[jj]).Point;
                                                break;
                                        }
                                    }
                                    else if (pathFig.Segments[jj] is PolyLineSegment)
                                    {
                                        // Removing and inserting at the same index replaces the
                                        // point in place. Example: a position of 3 replaces
                                        // Points[2].
                                        PointCollection points = (pathFig.Segments[jj] as PolyLineSegment).Points;
                                        points.RemoveAt(bitMask - 1);
                                        points.Insert(bitMask - 1, newPoint);
                                        (pathFig.Segments[jj] as PolyLineSegment).Points = points;

                                        points = (pathFig.Segments[jj] as PolyLineSegment).Points;
                                        this._points[i] = points[bitMask - 1];
                                    }
                                }
                            }
                        }

                        // fix code to finalize the location and generate the path geometry
                        _initPoint = PathEditingUtilities.CommonPathDragBoundsUpdate(_modelElement,
                             pg, panel, _initPoint);

                        // Each move stores Data in its own small transaction after the bounds
                        // update has produced the new _initPoint.
                        using (var transaction = _modelElement.TransactionManager.BeginTransaction("update polyline geometry",
                            TransactionPurpose.User))
                        {
                            _modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);
                            transaction.Commit();
                        }

                        // The arrange pass rereads the points and moves thumbs and guide lines to
                        // the new geometry.
                        this.InvalidateArrange();
                        // Data is stored only when the dragged thumb is found among Thumbs; an
                        // unknown thumb changes nothing.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Delete a point from polyline
        /// </summary>
        /// <param name="thumb">
        /// A thumb which corresponds to the point being deleted
        /// </param>
        public void DeletePoint(MoveThumb thumb)
        {
            // A thumb that is not in this adorner's collection is ignored.
            int thumbIndex = this.Thumbs.IndexOf(thumb);
            if (thumbIndex < 0)
            {
                return;
            }

            // The point value is the key, compared by exact equality as in dragging.
            Point deletePoint = this._points[thumbIndex];

            PathGeometry pg = this.GetPathGeometry();
            if (pg == null)
            {
                throw new ArgumentException("Empty polyline cannot be adorned");
            }

            PathFigureCollection segments = pg.Figures;
            if (segments.Count == 0)
            {
                throw new ArgumentException("Empty polyline cannot be adorned");
            }

            // Every figure is searched, so if several figures hold the point, each gets a segment
            // removed in its own transaction.
            foreach (PathFigure pathFig in segments)
            {
                // Figures with zero or one segment are skipped, so a figure keeps its start point
                // and at least one more point.
                if (pathFig.Segments.Count <= 1)
                {
                    // The polyline must have at least two points.
                    continue;
                }

                PathSegment deletedSegment = null;

                ShapeBuilderBase.TopLeft(pg);

                // Deleting the start point moves the start to the end of the first segment and
                // removes that segment. Example: start A with segments to B and C becomes start B
                // with a segment to C.
                if (deletePoint.Equals(pathFig.StartPoint))
                {
                    pathFig.StartPoint = PathHelpers.GetEndOfSegment(pathFig.Segments[0]);
                    deletedSegment = pathFig.Segments[0];
                }
                else
                {
                    // Only the value PathHelpers.GetEndOfSegment gives for each segment is
                    // compared; a thumb whose point matches none of these removes nothing.
                    foreach (var segment in pathFig.Segments)
                    {
                        if (deletePoint.Equals(PathHelpers.GetEndOfSegment(segment)))
                        {
                            deletedSegment = segment;
                            break;
                        }
                    }
                }

                // Remove the segment and update the path geometry.
                if (deletedSegment != null)
                {
                    this.ActiveTransaction = _modelElement.TransactionManager.BeginTransaction(
                       "Polyline delete point", TransactionPurpose.User);
                    pathFig.Segments.Remove(deletedSegment);
                    var panel = this.AdornedElement.GetParentPanel();
                    // Bounds come from the edited geometry and are stored before Data, inside the
                    // same transaction.
                    Rect bounds = PathEditingUtilities.ComputePathBoundingBox(_adornedPath, pg, panel);
                    PathEditingUtilities.UpdatePathBounds(_modelElement, bounds);
                    _modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);

                    if (this.ActiveTransaction != null)
                    {
                        this.ActiveTransaction.Commit();
                        this.ActiveTransaction = null;
                    }
                }
            }
        }

        /// <summary>
        /// Children are the point adder, then the thumbs, then the guide lines; the adder is
        /// counted only when Thumbs exists. Example: 5 thumbs and 2 lines give 8.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                int count = 0;
                if (this.Thumbs != null)
                {
                    count = this.Thumbs.Count + 1;
                }
                if (_lines != null)
                {
                    count = count + _lines.Count;
                }
                return count;
           }
        }

        /// <summary>
        /// Index 0 is the adder, 1 to Thumbs.Count map to Thumbs[index - 1], and higher indexes map
        /// into _lines. Example with 5 thumbs: index 6 returns _lines[0].
        /// </summary>
        protected override UIElement GetVisualChild(int index)
        {
            if (index == 0)
            {
                return _pathPointAdder;
            }
            else if (this.Thumbs != null && index < (this.Thumbs.Count + 1))
            {
                return this.Thumbs[index - 1];
            }
            else if (_lines != null)
            {
                int beginNum = this.Thumbs == null ? 1 : (this.Thumbs.Count + 1); 
                
                return _lines[index - beginNum];            
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Initialize adorner manager
        /// </summary>
        /// <param name="tool">
        /// A IDesignerTool object
        /// </param>
        public void Initialize(IDesignerTool tool)
        {
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
            // Takes the adorner manager of the designer that holds the tool; the tool is cast to
            // DependencyObject for that lookup.
            _adornerManager = DesignerEditControl.GetDesigner((DependencyObject)tool).AdornerManager;
        }

        /// <summary>
        /// Arranges nothing when the element has no designer.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            DesignerEditControl designer = DesignerEditControl.GetDesigner(this.AdornedElement);

            if (designer == null)
                return finalSize;
            // Rereads the points on every pass so the thumbs follow the visual geometry.
            RefreshPoints(false);

            // When the point count no longer matches the thumbs, as after points are added or
            // removed, nothing is moved; the reselection started in ModelElementPropertyChanged is
            // what rebuilds the thumbs.
            if (this.Thumbs == null || this.Thumbs.Count != this._points.Count)
            {
                return finalSize;
            }

            UIHelpers.GetVisualRect(this.AdornedElement, this);
            this.GetAdornerTransform(this.AdornedElement);

            for (int i = 0; i < this._points.Count; i++)
            {
                Point ArchPoint = ConvertGeometryPoint(_points[i]);
                // Centres a 10 by 10 box on the converted point. Example: a point at (50, 20)
                // gives the rect (45, 15, 10, 10).
                Rect ArchitecturalPointRect = new Rect(ArchPoint.X - (_adornerWidth / 2),
                     ArchPoint.Y - (_adornerHeight / 2), _adornerWidth, _adornerHeight);

                if ((this.Thumbs.Count > 0) && (this.Thumbs[i] as MoveThumb != null))
                {
                    ((this.Thumbs[i] as MoveThumb) as UIElement).Arrange(ArchitecturalPointRect);
                }
            }
            // Guide lines are placed after the thumbs, then the adder updates its own paths.
            ConnectThumbsToEndPoints();
            _pathPointAdder.UpdatePaths();
            return finalSize;
        }

        private System.Windows.Shapes.Line MakeLine()
        {
            Line line = new Line();
            line.Stroke = new SolidColorBrush(Colors.Black);
            line.StrokeThickness = 0.5;
            return line;
        }

        /// <summary>
        /// Sets coordinates relative to the top-left of the rect spanned by the two points, which
        /// is where the canvas is arranged. Example: p1 (10, 40) and p2 (30, 20) give X1 0, X2 20,
        /// Y1 20, Y2 0; offset by the rect corner (10, 20) the line runs from (10, 40) to (30, 20).
        /// </summary>
        private void UpdateLine(Line _line, Point p1, Point p2)
        {
            if (p1.X < p2.X)
            {
                _line.X1 = 0;
                _line.X2 = p2.X - p1.X;
            }
            else
            {
                _line.X1 = p1.X - p2.X;
                _line.X2 = 0;
            }
            if (p1.Y < p2.Y)
            {
                _line.Y1 = 0;
                _line.Y2 = p2.Y - p1.Y;
            }
            else
            {
                _line.Y1 = p1.Y - p2.Y;
                _line.Y2 = 0;
            }
        }
        /// <summary>
        /// Walks the model geometry in the same order RefreshPoints used, keeping i as the index
        /// just past the current point and k as the next guide line, so both methods must count
        /// segment points alike. Example: a start point then a BezierSegment gives i = 1, lines
        /// from _points[0] to [1] and from [2] to [3], and i ends at 4.
        /// </summary>
        private void ConnectThumbsToEndPoints()
        {

            int i = 0; //index into _points[]
            int k = 0; //counts index of _lines[]
            foreach (PathFigure fig in GetPathGeometry().Figures)
            {
                i++; // the figure's start point
                foreach (PathSegment segment in fig.Segments)
                {
                    if (segment is PolyLineSegment)
                    {
                        // Polyline, line and arc points only advance the index; they have no guide
                        // lines.
                        i += ((PolyLineSegment)segment).Points.Count;
                    }
                    else if (segment is LineSegment || segment is ArcSegment)
                    {
                        i++;
                    }
                    else if (segment is QuadraticBezierSegment)
                    {
                        Point x1 = _points[i - 1];
                        x1 = ConvertGeometryPoint(x1);
                        Canvas cnvs = (Canvas)(_lines[k++]);
                        Line ln = (Line)(cnvs.Children[0]);

                        Point x2 = _points[i];
                        x2 = ConvertGeometryPoint(x2);

                        UpdateLine(ln, x1, x2);
                        // The canvas is arranged over the rect spanning both converted points, so
                        // the relative coordinates from UpdateLine land on them.
                        cnvs.Arrange(new Rect(x1, x2));
                        cnvs = (Canvas)(_lines[k++]);
                        ln = (Line)(cnvs.Children[0]);
                        x1 = x2;
                        x2 = _points[i + 1];
                        x2 = ConvertGeometryPoint(x2);
                        UpdateLine(ln, x1, x2);
                        i += 2;
                        cnvs.Arrange(new Rect(x1, x2));
                    }
                    else if (segment is BezierSegment)
                    {
                        Point x1 = _points[i - 1];
                        Canvas cnvs = (Canvas)(_lines[k++]);
                        Line ln = (Line)(cnvs.Children[0]);
                        x1 = ConvertGeometryPoint(x1);
                        Point x2 = _points[i];
                        x2 = ConvertGeometryPoint(x2);
                        UpdateLine(ln, x1, x2);
                        cnvs.Arrange(new Rect(x1, x2));

                        cnvs = (Canvas)(_lines[k++]);
                        ln = (Line)(cnvs.Children[0]);
                        x1 = _points[i + 1];
                        x1 = ConvertGeometryPoint(x1);
                        x2 = _points[i + 2];
                        x2 = ConvertGeometryPoint(x2);
                        UpdateLine(ln, x1, x2);

                        i += 3;
                        cnvs.Arrange(new Rect(x1, x2));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a raw geometry point to adorner coordinates: first the path's GeometryTransform,
        /// then the element-to-adorner transform.
        /// </summary>
        private Point ConvertGeometryPoint(Point geometryPoint)
        {
            GeneralTransform adornerTransform = this.GetAdornerTransform(this.AdornedElement);

            // First transform the point to geometry coords
            Point newPoint = _adornedPath.GeometryTransform.Transform(geometryPoint);

            return adornerTransform.Transform(newPoint);
        }

        /// <summary>
        /// The incoming transform is ignored; thumb and line positions are instead computed through
        /// ConvertGeometryPoint in ArrangeOverride.
        /// </summary>
        public override System.Windows.Media.GeneralTransform GetDesiredTransform(System.Windows.Media.GeneralTransform transform)
        {
            // The adorner buttons are children of the adorner.  If the adorner does anything other than a translate transform
            // the buttons themselves get scaled (and the result is quite ugly).  Looks like we must get no transforms
            return new TranslateTransform();
        }

        void PointAdded(object adder, PointAddedEventArgs args)
        {
            Path path = this.AdornedElement as Path;
            // The visual's Data is first set back to OldPathGeometry; the new geometry then
            // reaches the element only through the model, with bounds stored before Data in one
            // transaction.
            path.Data = args.OldPathGeometry;

            using (var tx = _modelElement.TransactionManager.BeginTransaction("Add polyline vertex", TransactionPurpose.User))
            {
                Panel panel = this.AdornedElement.GetParentPanel();
                Rect bounds = PathEditingUtilities.ComputePathBoundingBox(_adornedPath, args.NewPathGeometry, panel);
                PathEditingUtilities.UpdatePathBounds(_modelElement, bounds);
                _modelElement.SetValueProperty(new PropertyIdentifier("Data"), args.NewPathGeometry);
                tx.Commit();
            }
        }
		//This method refreshes the adorner by internally deselecting and then re selecting the same element
        private void RefreshAdorner()
        {
            // Without a selection tool nothing is refreshed.
            var selTool = SelectionTool.GetSelectionTool(this.AdornedElement as FrameworkElement);
            if (selTool != null)
            {
                selTool.DeselectAll();
                selTool.SelectItem(this.AdornedElement as FrameworkElement, false);
            }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property change notifications are handled; any other manager type returns
            // false.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                ModelElementPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Gets the NoPointEdit attached property of a model element.
        /// </summary>
        /// <param name="obj">The element to get the property for.</param>
        /// <returns>True for no polyine point edit. False otherwise</returns>
        public static bool GetNoPointEdit(System.Windows.DependencyObject obj)
        {
            // Elements where the property is not set return the registered default of false.
            return (bool)obj.GetValue(NoPointEditProperty);
        }

        /// <summary>
        /// Sets the NoPointEdit attached property of a model element.
        /// </summary>
        /// <param name="obj">The element to set the property for.</param>
        /// <param name="value">True for no polyine point edit. False otherwise</param>
        public static void SetNoPointEdit(System.Windows.DependencyObject obj, bool value)
        {
            obj.SetValue(NoPointEditProperty, value);
        }
    }
}
