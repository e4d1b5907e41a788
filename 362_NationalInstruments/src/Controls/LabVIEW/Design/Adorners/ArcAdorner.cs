/*
 * Lets a designer resize, move and re-angle an LVArc on a panel through seven drag thumbs and a
 * selection rectangle that takes no input, all hosted as the adorner's visual children. Thumb 0
 * moves the arc's start point and thumb 1 its end point. Thumbs 2 to 5 resize the ellipse from a
 * corner while the opposite corner stays put, and thumb 6 moves the centre. A drag begins an async
 * transaction and hides other adorners, each delta edits the path geometry and writes bounds,
 * StartPoint, EndPoint and Data to the model, and completion restores the adorners, ends the
 * transaction and offers the endpoints to ShapeJoinerHelper. Initialize must be called before any
 * drag, since it supplies the adorner manager that the drag handlers use.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using System.Windows.Media;
using System.Windows.Input;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Contains the Adorner for dynamically resizing Arc objects.
    /// </summary>
    public class ArcAdorner : Adorner, IDesignerToolAdorner, IAsyncTransactionCreator
    {
        #region Data members

        /// <summary>
        /// Thumb width and height in adorner coordinates, used by ArrangeOverride to place corner
        /// thumbs outside the arc's bounds and to centre the other thumbs on their point.
        /// </summary>
        private static double _adornerWidth = 10;
        private static double _adornerHeight = 10;
        /// <summary>
        /// Model property names written on every committed drag, so the model's StartPoint and
        /// EndPoint stay in step with the path geometry.
        /// </summary>
        private static readonly PropertyIdentifier _endPointIdentifier = new PropertyIdentifier("EndPoint");
        private static readonly PropertyIdentifier _startPointIdentifier = new PropertyIdentifier("StartPoint");
        /// <summary>
        /// Smallest allowed ellipse radius on either axis. The constructor sets it to 1 only when
        /// the arc has path data, and a drag that would go below it is dropped without writing
        /// anything.
        /// </summary>
        private double _minArcSize;
        /// <summary>
        /// Count of interactive thumbs. Indices 0 to 6 in Thumbs are MoveThumbs and the selection
        /// rectangle is appended after them at index 7, so loops bounded by this value never touch
        /// the rectangle.
        /// </summary>
        private static int _numThumbs = 7;
        /// <summary>
        /// Set only by Initialize; the drag start and drag completion handlers use it to hide and
        /// restore other adorners.
        /// </summary>
        private AdornerManager _adornerManager;
        private static Color _fillColor = Color.FromArgb(255, 183, 220, 229);
        private Rectangle _selectionRect;
        private static Color _strokeColor = Color.FromArgb(255, 135, 197, 209);
        /// <summary>
        /// Mouse position relative to the adorned element, captured at the start of each drag
        /// delta.
        /// </summary>
        private Point _mousePos;
        /// <summary>
        /// Model behind the adorned visual. Every geometry, bounds and point change is written to
        /// it rather than to the visual, and it also supplies the transaction manager.
        /// </summary>
        private UIElementModel _modelElement;

        #endregion Data members

        #region Constructors

        /// <summary>
        /// Constructs an Arc Adorner.
        /// </summary>
        /// <param name="adornedElement"></param>
        public ArcAdorner(FrameworkElement adornedElement)
            : base(adornedElement)
        {
            Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");

            _modelElement = adornedElement.GetModelForVisual() as UIElementModel;

            // The element is treated as an LVArc whose Data is a PathGeometry whose first figure
            // begins with an ArcSegment. A second segment, when present, is a LineSegment that is
            // snapped to the element's centre, e.g. (50, 30) for a 100 by 60 element.
            var pathGeometry = (PathGeometry)(adornedElement as LVArc).Data;
            if (pathGeometry != null)
            {
                var pathFigures = pathGeometry.Figures;
                var pathFigure = pathFigures[0];
                var pathSegments = pathFigure.Segments;
                var arcSegment = (ArcSegment)pathSegments[0];

                _minArcSize = 1;

                if (pathSegments.Count > 1)
                {
                    ((LineSegment)pathSegments[1]).Point = new Point((adornedElement as LVArc).Width / 2, (adornedElement as LVArc).Height / 2);
                }
            }

            CreateThumbs();
        }

        #endregion Constructors

        #region Private properties

        internal VisualCollection Thumbs { get; set; }

        /// <summary>
        /// Gets or sets the transaction occuring in the Arc Adorner.
        /// </summary>
        /// <value>The active transaction.</value>
        private IActiveTransaction ActiveTransaction { get; set; }

        #endregion Private properties

        #region Private Methods

        private void CreateThumbs()
        {
            // Owning VisualCollection parents each thumb to this adorner, and it is what
            // VisualChildrenCount and GetVisualChild expose.
            Thumbs = new VisualCollection(this);

            for (int i = 0; i < _numThumbs; i++)
            {
                Thumbs.Add(BuildAdornerCorner(Cursors.Hand));
            }

            // Every thumb shares the same three handlers; HandleDragDelta tells them apart by
            // their index in Thumbs.
            foreach (MoveThumb collectionThumb in Thumbs)
            {
                collectionThumb.DragDelta += DragDelta;
                collectionThumb.DragStarted += DragStarted;
                collectionThumb.DragCompleted += DragCompleted;
            }

            _selectionRect = new Rectangle();
            // Initial size is 9 larger than the adorned element's rect in its parent panel.
            // ArrangeOverride recomputes it from the rect in adorner coordinates on every layout
            // pass.
            Rect adornedSize = AdornedElement.GetVisualRect(AdornedElement.GetParentPanel());
            _selectionRect.Width = adornedSize.Width + 9;
            _selectionRect.Height = adornedSize.Height + 9;
            _selectionRect.Stroke = new SolidColorBrush(_strokeColor);
            _selectionRect.StrokeThickness = 1;
            _selectionRect.Fill = null;
            // Hit testing is off, so the outline never takes mouse input from the thumbs or the
            // element beneath it.
            _selectionRect.IsHitTestVisible = false;
            Thumbs.Add(_selectionRect);
        }

        /// <summary>
        /// Creates an individual adorner thumb and sets its customized properties
        /// </summary>
        /// <param name="customizedCursor">The Cursor to display when hovering over the thumb.</param>
        /// <returns>The newly built MoveThumb.</returns>
        private static MoveThumb BuildAdornerCorner(Cursor customizedCursor)
        {
            Verifier.VerifyArgumentIsNotNull(customizedCursor, "customizedCursor");

            // All seven thumbs are identical 10 by 10 squares at 40% opacity with the hand cursor;
            // only their arranged position tells them apart.
            MoveThumb thumb = new MoveThumb(_fillColor, _strokeColor);
            thumb.Cursor = customizedCursor;
            thumb.Height = thumb.Width = 10;
            thumb.Opacity = .4;
            return thumb;
        }

        private void DragStarted(object sender, DragStartedEventArgs e)
        {
            HandleDragStarted(sender as MoveThumb);
        }

        internal void HandleDragStarted(MoveThumb thumb)
        {
            // Opens the async transaction that is active while each drag delta writes to the
            // model; HandleDragCompleted closes it with cancel set to false.
            TransactionManager.BeginAsyncTransaction("Arc move point", this);

            _adornerManager.HideAllAdorners(this, this);
            this.InvalidateVisual();

            // Capturing the mouse keeps delta events flowing to this thumb when the pointer leaves
            // it; HandleDragCompleted releases the capture.
            thumb.CaptureMouse();
        }

        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            HandleDragCompleted(sender as MoveThumb);
        }

        internal void HandleDragCompleted(MoveThumb thumb)
        {
            // Undoes the hiding done in HandleDragStarted before the transaction is ended.
            _adornerManager.RestoreHiddenAdorners(this);
            this.InvalidateVisual();

            thumb.ReleaseMouseCapture();
            CompleteTransaction(false);
            // The join check runs after the transaction is closed, using the arc's final
            // endpoints.
            PossibleJoinShapes();
        }

        private void PossibleJoinShapes()
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(AdornedElement);

            double left = _modelElement.Left;
            double top = _modelElement.Top;

            // Calculate the endpoints relative to the parent panel, not relative to the arc.
            Point arcStart = (AdornedElement as LVArc).StartPoint;
            // Example: a start point of (10, 0) on an arc whose model sits at Left 100, Top 50
            // becomes (110, 50) in panel coordinates.
            arcStart.X += left;
            arcStart.Y += top;
            Point arcEnd = (AdornedElement as LVArc).EndPoint;
            arcEnd.X += left;
            arcEnd.Y += top;

            Element containingModel = _modelElement.Parent;
            // The panel passed to the joiner is the visual for the arc's parent model, looked up
            // through the designer.
            Panel panel = (Panel)AdornedElement.GetDesigner().TryGetVisualForModel(containingModel);

            ShapeJoinerHelper.PossiblyJoinShapes(_modelElement, panel, arcStart, arcEnd);
        }

        /// <summary>
        /// Event handler for the DragDelta event of the adorner thumbs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void DragDelta(object sender, DragDeltaEventArgs args)
        {
            Verifier.VerifyArgumentIsNotNull(sender, "sender");
            Verifier.VerifyArgumentIsNotNull(args, "args");
            // The as-cast gives null for any sender that is not a MoveThumb, and HandleDragDelta
            // then does nothing.
            HandleDragDelta(sender as MoveThumb);
        }

        /// <summary>
        /// Callback for the MoveThumb.DragDeltaEvent on the resizing thumbs.
        /// </summary>
        /// <param name="thumb">The thumb that is firing the callback.</param>
        internal void HandleDragDelta(MoveThumb thumb)
        {
            // this thumb may be null if the resize arc adorned element has been deleted by the time the proxy has resolved.
            if (AdornedElement is FrameworkElement && thumb != null)
            {
                for (int i = 0; i < _numThumbs; i++)
                {
                    // Finds the index of the thumb that raised the event. The selection rectangle
                    // beyond _numThumbs is never matched, and a thumb that is not found leaves the
                    // model untouched.
                    if (thumb.Equals(Thumbs[i]))
                    {
                        _mousePos = Mouse.GetPosition(AdornedElement);

                        // Edits are made on the geometry returned by CopyPathGeometry and written
                        // back through the model's Data property at the end; an early return
                        // discards them.
                        PathGeometry data = (PathGeometry)_modelElement.GetValueProperty(new PropertyIdentifier("Data"));
                        PathGeometry pathGeometry = ShapeBuilderBase.CopyPathGeometry(data);

                        PathFigureCollection pathFigures = pathGeometry.Figures;
                        PathFigure pathFigure = pathFigures[0];
                        PathSegmentCollection pathSegments = pathFigure.Segments;
                        ArcSegment arcSegment = (ArcSegment)pathSegments[0];

                        Point center = new Point((AdornedElement as LVArc).Width / 2, (AdornedElement as LVArc).Height / 2);
                        // Angles are parametric: dividing by each radius maps the ellipse onto a
                        // unit circle before Atan2, so centre plus (rx cos a, ry sin a) gives back
                        // the point. Example: radii 50 and 25, centre (50, 25) and start (100, 25)
                        // give an angle of 0.
                        double startAngle = Math.Atan2((pathFigure.StartPoint.Y - center.Y) / arcSegment.Size.Height, (pathFigure.StartPoint.X - center.X) / arcSegment.Size.Width);
                        double endAngle = Math.Atan2((arcSegment.Point.Y - center.Y) / arcSegment.Size.Height, (arcSegment.Point.X - center.X) / arcSegment.Size.Width);
                        double width = arcSegment.Size.Width;
                        double height = arcSegment.Size.Height;
                        // Half the distance from the grabbed thumb's position to the mouse. A
                        // corner drag grows the radius by half the change and moves the centre by
                        // the other half, so the opposite corner stays still. Example: dragging
                        // thumb 2 ten units left gives deltaX 5, so width grows by 5 and center.X
                        // drops by 5, and center.X plus width, the right edge, is unchanged.
                        double deltaX = (GetThumbPosition(i).X - _mousePos.X) / 2;
                        double deltaY = (GetThumbPosition(i).Y - _mousePos.Y) / 2;
                        bool calculationsNeeded = true;
                        switch (i)
                        {
                            // Signs follow each corner's side: 2 is top-left, 3 top-right, 4
                            // bottom-left and 5 bottom-right, and every corner moves the centre by
                            // minus delta. Thumb 6 puts the centre at the mouse without changing
                            // the radii, while thumbs 0 and 1 skip the bounds recalculation and
                            // move an endpoint instead.
                            case 2:
                                width += deltaX;
                                height += deltaY;
                                center.X -= deltaX;
                                center.Y -= deltaY;
                                break;
                            case 3:
                                width -= deltaX;
                                height += deltaY;
                                center.X -= deltaX;
                                center.Y -= deltaY;
                                break;
                            case 4:
                                width += deltaX;
                                height -= deltaY;
                                center.X -= deltaX;
                                center.Y -= deltaY;
                                break;
                            case 5:
                                width -= deltaX;
                                height -= deltaY;
                                center.X -= deltaX;
                                center.Y -= deltaY;
                                break;
                            case 6:
                                center = _mousePos;
                                break;
                            default:
                                calculationsNeeded = false;
                                break;
                        }

                        // Don't allow our size to shrink below the minimum.
                        if (width < _minArcSize)
                        {
                            // Returning here leaves the model, bounds and geometry as they were
                            // for this delta; the next delta is measured again from the current
                            // thumb position.
                            return;
                        }
                        if (height < _minArcSize)
                        {
                            return;
                        }

                        // The new radii are applied before both branches, so the endpoint
                        // projection below uses them.
                        arcSegment.Size = new Size(width, height);

                        if (calculationsNeeded)
                        {
                            // New bounds span both diameters plus the stroke thickness, and Left
                            // and Top shift so the ellipse's centre lands on the computed point.
                            // Example: radii 50 by 30, stroke 2 and centre (51, 31) keep Left and
                            // Top unchanged and give a 102 by 62 rect.
                            double left = _modelElement.Left;
                            double top = _modelElement.Top;
                            double arcWidth = arcSegment.Size.Width * 2 + (AdornedElement as LVArc).StrokeThickness;
                            double arcHeight = arcSegment.Size.Height * 2 + (AdornedElement as LVArc).StrokeThickness;
                            left += center.X - arcSegment.Size.Width - (AdornedElement as LVArc).StrokeThickness / 2;
                            top += center.Y - arcSegment.Size.Height - (AdornedElement as LVArc).StrokeThickness / 2;
                            _modelElement.Bounds = new Rect(left, top, arcWidth, arcHeight);
                            // Centre restated in the element's new local coordinates, inset by
                            // half the stroke so the stroked ellipse fits inside the bounds.
                            center = new Point(arcSegment.Size.Width + (AdornedElement as LVArc).StrokeThickness / 2, arcSegment.Size.Height + (AdornedElement as LVArc).StrokeThickness / 2);

                            // Start and end points are rebuilt from the angles taken before the
                            // resize, so each endpoint keeps its angular position on the reshaped
                            // ellipse.
                            Point startPoint = new Point(center.X + arcSegment.Size.Width * Math.Cos(startAngle), center.Y + arcSegment.Size.Height * Math.Sin(startAngle));
                            _modelElement.SetValueProperty(_startPointIdentifier, startPoint);
                            pathFigure.StartPoint = startPoint;
                            // When the path has extra segments, segment 2 gets the start point
                            // here and segment 1 gets the centre below, which keeps the line
                            // segments joined to the arc and to the centre.
                            if (pathSegments.Count > 1)
                            {
                                ((LineSegment)pathSegments[2]).Point = startPoint;
                            }

                            Point endPoint = new Point(center.X + arcSegment.Size.Width * Math.Cos(endAngle), center.Y + arcSegment.Size.Height * Math.Sin(endAngle));
                            _modelElement.SetValueProperty(_endPointIdentifier, endPoint);
                            arcSegment.Point = endPoint;
                            if (pathSegments.Count > 1)
                            {
                                ((LineSegment)pathSegments[1]).Point = center;
                            }
                        }
                        else
                        {
                            // For endpoint thumbs the mouse is projected onto the ellipse along
                            // its parametric angle, so the endpoint can only slide along the
                            // curve, never off it.
                            center = new Point((AdornedElement as LVArc).Width / 2, (AdornedElement as LVArc).Height / 2);
                            Double mouseAngle = Math.Atan2((_mousePos.Y - center.Y) / arcSegment.Size.Height, (_mousePos.X - center.X) / arcSegment.Size.Width);
                            // With Shift held, ShapeBuilderBase.GetNextAngle replaces the mouse
                            // angle before the point is built.
                            if (KeyboardHelpers.IsShiftKeyDown())
                            {
                                mouseAngle = ShapeBuilderBase.GetNextAngle(mouseAngle);
                            }
                            Point mousePoint = new Point();
                            mousePoint.X = center.X + arcSegment.Size.Width * Math.Cos(mouseAngle);
                            mousePoint.Y = center.Y + arcSegment.Size.Height * Math.Sin(mouseAngle);

                            switch (i)
                            {
                                case 0:
                                    _modelElement.SetValueProperty(_startPointIdentifier, mousePoint);
                                    pathFigure.StartPoint = mousePoint;

                                    if (pathSegments.Count > 1)
                                    {
                                        ((LineSegment)pathSegments[2]).Point = mousePoint;
                                    }

                                    // Updating the angle that moved lets the large-arc test below
                                    // compare the new start with the new end.
                                    startAngle = mouseAngle;
                                    break;
                                case 1:
                                    _modelElement.SetValueProperty(_endPointIdentifier, mousePoint);
                                    arcSegment.Point = mousePoint;

                                    endAngle = mouseAngle;
                                    break;
                            }

                            // Unwrapping makes endAngle minus startAngle the sweep from start to
                            // end, in the range 0 to 2π. Example: a start of 3 and an end of -3
                            // give an end of about 3.28 and a sweep of about 0.28, so IsLargeArc
                            // is false.
                            if (startAngle > endAngle)
                            {
                                endAngle += 2 * Math.PI;
                            }
                            arcSegment.IsLargeArc = ((endAngle - startAngle) > Math.PI);
                            // ArcSegment does not handle rotation correctly, so sweepDirection compensates.
                            if (arcSegment.SweepDirection == SweepDirection.Counterclockwise)
                            {
                                arcSegment.IsLargeArc = !arcSegment.IsLargeArc;
                            }
                        }
                        // The whole geometry is written back as a new Data value on every
                        // committed delta. This is the point where the edits to pathFigure and
                        // arcSegment reach the model.
                        _modelElement.SetValueProperty(new PropertyIdentifier("Data"), pathGeometry);
                        this.InvalidateVisual();
                        return;
                    }
                }
            }
        }

        private Point GetThumbPosition(int index)
        {
            // Positions are in the element's local coordinates; only the width and height of the
            // rect in adorner coordinates are used.
            LVArc arc = (LVArc)AdornedElement;
            Rect arcBound = AdornedElement.GetVisualRect(this);

            // Index map: 0 and 1 are the arc endpoints, 2 to 5 are the bounds corners top-left,
            // top-right, bottom-left and bottom-right, and 6 is the centre. Any other index falls
            // back to the origin.
            var point = index switch
            {
                0 => arc.StartPoint,
                1 => arc.EndPoint,
                2 => new Point(0, 0),
                3 => new Point(arcBound.Width, 0),
                4 => new Point(0, arcBound.Height),
                5 => new Point(arcBound.Width, arcBound.Height),
                6 => new Point(arcBound.Width / 2, arcBound.Height / 2),
                _ => new Point(0, 0),
            };
            return point;
        }

        #endregion Private Methods

        #region Overridden Adorner Properties and Methods

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        protected override int VisualChildrenCount
        {
            // Eight children: the seven thumbs and the selection rectangle.
            get { return Thumbs.Count; }
        }

        /// <summary>
        /// Gets a visual child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>The requested child element, or null if the provided index is out of range.</returns>
        protected override Visual GetVisualChild(int index)
        {
            if (index >= 0 && index < VisualChildrenCount)
            {
                return Thumbs[index];
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region IDesignerToolAdorner Members

        /// <summary>
        /// Initializes the adorner with the given designer tool.
        /// </summary>
        /// <param name="tool">The tool.</param>
        public void Initialize(IDesignerTool tool)
        {
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
            // Only source of _adornerManager; a drag that starts before this call has no manager
            // to hide adorners with.
            _adornerManager = ((DependencyObject)tool).GetDesigner().AdornerManager;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Without a designer, the element's rect and transform are not computed and the
            // children keep their previous arrangement.
            if (AdornedElement.GetDesigner() == null)
                return finalSize;
            Rect adornedSize = this.AdornedElement.GetVisualRect(this);

            _selectionRect.Width = adornedSize.Width + 9;
            _selectionRect.Height = adornedSize.Height + 9;
            // The rectangle is offset 5 up and left and grown by 9, so it sits just outside the
            // element. For example, a 100 by 60 element at (0, 0) gets a 109 by 69 outline at (-5,
            // -5).
            _selectionRect.Arrange(new Rect(adornedSize.Left - 5, adornedSize.Top - 5, _selectionRect.Width, _selectionRect.Height));

            // Maps the element-local points from GetThumbPosition into this adorner's space, so
            // the thumbs follow the element's position and scale.
            var adornerTransform = this.GetAdornerTransform(AdornedElement);
            for (int i = 0; i < _numThumbs; i++)
            {
                Point visiblePoint = adornerTransform.Transform(GetThumbPosition(i));
                Rect _thumbPosition;

                // Each corner thumb is placed outside the corner it belongs to and touches it with
                // its inner corner; the endpoint and centre thumbs are centred on their point.
                switch (i)
                {
                    case 2: _thumbPosition = new Rect(visiblePoint.X - _adornerWidth, visiblePoint.Y - _adornerHeight, _adornerWidth, _adornerHeight); break;
                    case 3: _thumbPosition = new Rect(visiblePoint.X, visiblePoint.Y - _adornerHeight, _adornerWidth, _adornerHeight); break;
                    case 4: _thumbPosition = new Rect(visiblePoint.X - _adornerWidth, visiblePoint.Y, _adornerWidth, _adornerHeight); break;
                    case 5: _thumbPosition = new Rect(visiblePoint.X, visiblePoint.Y, _adornerWidth, _adornerHeight); break;
                    default: _thumbPosition = new Rect(visiblePoint.X - _adornerWidth / 2, visiblePoint.Y - _adornerHeight / 2, _adornerWidth, _adornerHeight); break;
                }

                (Thumbs[i] as MoveThumb).Arrange(_thumbPosition);
            }

            return finalSize;
        }

        #endregion

        #region Overrides of Adorner

        /// <summary>
        /// Shouldn't be possible for the adorner to be clipped.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <returns></returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform) => new TranslateTransform();

        #endregion

        #region IAsyncTransactionCreator Members

        /// <summary>
        /// Gets the transaction manager for the adorned element.
        /// </summary>
        /// <value>The transaction manager.</value>
        public ITransactionManager TransactionManager => _modelElement.TransactionManager;

        /// <summary>
        /// Completes the transaction.
        /// </summary>
        /// <param name="cancel">if set to <c>true</c> [cancel].</param>
        public void CompleteTransaction(bool cancel) => _modelElement.TransactionManager.EndAsyncTransaction(this, cancel);

        /// <summary>
        /// We don't care if any other transactions start while we're processing.
        /// </summary>
        /// <param name="newTransaction">The new transaction.</param>
        /// <returns></returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction) => TransactionTransferPolicy.Reject;

        #endregion
    }
}
