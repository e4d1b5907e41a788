/*
 * Shows one draggable thumb on a WPF Rectangle in the designer and turns drags of that thumb into
 * new RadiusX and RadiusY values. The rectangle's radii are bound into BoundRadiusX and
 * BoundRadiusY, whose change callbacks move the stored thumb point through UpdatePosition.
 * ArrangeOverride also recomputes that point from the current size and radii on each layout pass.
 * A drag runs DragStarted, DragDelta, DragCompleted: the start hides other adorners and opens a
 * model transaction, each delta moves the point, clamps it and maps it back to radii, and
 * completion restores the adorners and commits. Initialize must run before any drag, because the
 * drag handlers use the adorner manager it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Input;
using Cursors = System.Windows.Input.Cursors;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Derived Adorner that displays a resizing thumb on Rectangles.
    /// </summary>
    public class RoundedRectangleAdorner : Adorner, IDesignerToolAdorner
    {
        /// <summary>
        /// Thumb size in pixels; thumbs are centred on their point by subtracting half of each
        /// value.
        /// </summary>
        private const Double _adornerWidth = 10.0;
        private const Double _adornerHeight = 10.0;

        /// <summary>
        /// Dependency Property for RadiusX property.
        /// </summary>
        public static readonly DependencyProperty BoundRadiusXProperty = DependencyProperty.Register(
            "BoundRadiusX",
            typeof(Double),
            typeof(RoundedRectangleAdorner),
            new PropertyMetadata(0.0, OnBoundRadiusXChanged));

        /// <summary>
        /// Dependency Property for RadiusY property.
        /// </summary>
        public static readonly DependencyProperty BoundRadiusYProperty = DependencyProperty.Register(
            "BoundRadiusYProperty",
            typeof(Double),
            typeof(RoundedRectangleAdorner),
            new PropertyMetadata(0.0, OnBoundRadiusYPropertyChanged));

        /// <summary>
        /// Set by Initialize; HandleDragStarted and HandleDragCompleted use it directly, so
        /// Initialize has to run before the first drag.
        /// </summary>
        AdornerManager _adornerManager;
        /// <summary>
        /// Visual children of the adorner, holding one MoveThumb per entry of _points in the same
        /// order, so an index into one is an index into the other.
        /// </summary>
        internal VisualCollection Thumbs { get; set; }
        /// <summary>
        /// Thumb centres in the adorned element's own coordinates; InitializeCornerOffset fills it
        /// with exactly one point, and UpdatePosition overwrites entry 0.
        /// </summary>
        private List<Point> _points;
        /// <summary>
        /// Smallest distance of the thumb from the corner: a tenth of the element width, capped at
        /// 10. A point at this distance stands for a radius of zero.
        /// </summary>
        private double _cornerOffset = 10;
        private static Color _strokeColor = Color.FromArgb(255, 173, 173, 173);
        /// <summary>
        /// Static, so every instance shares these brushes, and each constructor replaces them
        /// before building its thumbs.
        /// </summary>
        private static LinearGradientBrush _fillBrush;
        private static Brush _strokeBrush;

        /// <summary>
        /// Model element behind the rectangle; when null, drags write radii straight to the
        /// Rectangle and no transaction is opened.
        /// </summary>
        private XamlElement _modelElement;
        private IActiveTransaction _currentTransaction;
        /// <summary>
        /// Parent panel position in model coordinates, taken at drag start or at the latest delta;
        /// each delta moves the point by the difference from it.
        /// </summary>
        private Point _currentPosition;
        /// <summary>
        /// True only while HandleDragDelta writes radii to the model, so UpdatePosition ignores the
        /// radius change callbacks raised by those writes.
        /// </summary>
        private bool _valueChanging;

        /// <summary>
        /// Constructor for the adorner.
        /// </summary>
        /// <param name="adornedElement"></param>
        public RoundedRectangleAdorner(Rectangle adornedElement)
            : base(adornedElement)
        {
            Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");

            Rect elementRect = DesignerNodeHelpers.GetElementRect(adornedElement);

            _points = new List<Point>();
            // BoundRadiusX and BoundRadiusY are still at their default of 0 here, so the first
            // point is computed as for square corners.
            InitializeCornerOffset(elementRect);

            // The point list must already hold its point, since a bound radius other than 0 raises
            // the change callback and UpdatePosition writes _points[0]; Thumbs is still null here,
            // so UpdatePosition skips the thumb update.
            BindToRadii(adornedElement);

            // Brushes must be ready before CreateThumbs, because BuildAdornerCorner copies the
            // static fill and stroke onto each thumb.
            _strokeBrush = new SolidColorBrush(_strokeColor);

            var stops = new GradientStopCollection
            {
                new GradientStop { Color = Color.FromArgb(255, 255, 255, 255), Offset = 0.076 },
                new GradientStop { Color = Color.FromArgb(255, 171, 171, 171), Offset = 0.594 },
                new GradientStop { Color = Color.FromArgb(255, 233, 243, 245), Offset = 1 }
            };

            // Vertical gradient running from the top centre (0.5, 0) to the bottom centre (0.5, 1)
            // of each thumb.
            _fillBrush = new LinearGradientBrush
            {
                GradientStops = stops,
                EndPoint = new Point(0.5, 1),
                StartPoint = new Point(0.5, 0)
            };

            CreateThumbs();

            // A null result here means later drags edit the Rectangle directly.
            _modelElement = DesignerNodeProperties.GetLocalModelElement(adornedElement) as XamlElement;
        }

        private void BindToRadii(Rectangle adornedElement)
        {
            // Binds to the adorned rectangle's radii, so the DependencyProperty callbacks
            // reposition the thumb whenever those radii change.
            Binding radiusXBinding = new Binding("RadiusX") { Source = adornedElement };
            SetBinding(RoundedRectangleAdorner.BoundRadiusXProperty, radiusXBinding);

            Binding radiusYBinding = new Binding("RadiusY") { Source = adornedElement }; ;
            SetBinding(RoundedRectangleAdorner.BoundRadiusYProperty, radiusYBinding);
        }

        private void InitializeCornerOffset(Rect elementRect)
        {
            // Example: width 60 gives 6; width 200 gives 20, which is then capped to 10.
            _cornerOffset = elementRect.Width / 10;

            // To make cornerOffset smaller than 10.
            if (_cornerOffset > 10)
            {
                _cornerOffset = 10;
            }

            var halfWidth = elementRect.Width / 2;
            var halfHeight = elementRect.Height / 2;

            // Maps each radius linearly onto the span from _cornerOffset to the centre: radius 0
            // puts the point at _cornerOffset, a radius equal to the half extent puts it at the
            // centre. With width 200, offset 10 and RadiusX 50: 100 - 90 * 50 / 100 = 55. A zero
            // half extent sets the coordinate to 0 instead of dividing by zero.
            if (_points != null)
            {
                _points.Clear();

                Point bottomRightCorner = new Point();
                if (halfWidth != 0)
                {
                    bottomRightCorner.X = halfWidth - (halfWidth - _cornerOffset) * (halfWidth - this.BoundRadiusX) / halfWidth;
                }
                else
                {
                    bottomRightCorner.X = 0;
                }

                if (halfHeight != 0)
                {
                    bottomRightCorner.Y = halfHeight - (halfHeight - _cornerOffset) * (halfHeight - this.BoundRadiusY) / halfHeight;
                }
                else
                {
                    bottomRightCorner.Y = 0;
                }

                _points.Add(bottomRightCorner);
            }
        }

        private void CreateThumbs()
        {
            // Passing this as parent makes each thumb a visual child of the adorner, exposed
            // through VisualChildrenCount and GetVisualChild.
            Thumbs = new VisualCollection(this);

            foreach (Point point in this._points)
            {
                MoveThumb rb = BuildAdornerCorner(Cursors.Hand);
                Thumbs.Add(rb);
            }

            // Each thumb feeds its drag start, move and end into the Handle methods below.
            foreach (MoveThumb thumb in Thumbs)
            {
                thumb.DragDelta += DragDelta;
                thumb.DragStarted += DragStarted;
                thumb.DragCompleted += DragCompleted;
            }
        }

        private static MoveThumb BuildAdornerCorner(Cursor customizedCursor)
        {
            Verifier.VerifyArgumentIsNotNull(customizedCursor, "customizedCursor");

            MoveThumb cornerThumb = new MoveThumb { Cursor = customizedCursor };
            // The 10 by 10 size matches _adornerWidth and _adornerHeight, which centre the thumb
            // on its point.
            cornerThumb.Height = cornerThumb.Width = 10;
            cornerThumb.HardSelected = true;
            cornerThumb.Fill = _fillBrush;
            cornerThumb.Stroke = _strokeBrush;

            return cornerThumb;
        }

        /// <summary>
        /// Centres each thumb on its point through the Canvas attached properties; ArrangeOverride
        /// positions the thumbs again on the next layout pass.
        /// </summary>
        private void UpdateThumbs()
        {
            var adornerLeft = Canvas.GetLeft(this);
            var adornerTop = Canvas.GetTop(this);
            for (int index = 0; index < _points.Count; index++)
            {
                Canvas.SetLeft(Thumbs[index], _points[index].X - _adornerWidth / 2);
                Canvas.SetTop(Thumbs[index], _points[index].Y - _adornerHeight / 2);
            }
        }

        private void DragStarted(object sender, DragStartedEventArgs e)
        {
            HandleDragStarted(sender as MoveThumb);
        }

        /// <summary>
        /// Method to call when dragging is starting. Useful when testing the code.
        /// </summary>
        /// <param name="thumb"></param>
        internal void HandleDragStarted(MoveThumb thumb)
        {
            // Hides the other adorners while dragging; HandleDragCompleted restores them.
            _adornerManager.HideAllAdorners(this, this);

            DesignerUIHelpers.InvalidateVisual(this);
            // Mouse capture keeps delta events coming to this thumb even when the pointer leaves
            // it.
            thumb.CaptureMouse();

            Panel parent = DesignerNodeHelpers.GetParentPanel(AdornedElement);

            UIPosition position = new UIPosition(parent);
            // Starting reference for the incremental movement computed in HandleDragDelta.
            _currentPosition = DesignerSurfaceProperties.GetAsModelPosition(position, parent);

            // Begin transaction.
            if (_modelElement != null)
            {
                // Every radius write made during the drag goes into this one transaction, which
                // HandleDragCompleted commits.
                _currentTransaction = _modelElement.TransactionManager.BeginTransaction(
                    "Change roundedness", TransactionPurpose.User);
            }
        }

        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            HandleDragCompleted(sender as MoveThumb);
        }

        internal void HandleDragCompleted(MoveThumb thumb)
        {
            // Undoes the hiding done at drag start; releasing the capture afterwards returns the
            // mouse to normal routing.
            _adornerManager.RestoreHiddenAdorners(this);
            
            DesignerUIHelpers.InvalidateVisual(this);

            thumb.ReleaseMouseCapture();

            if (_modelElement != null)
            {
                // Commits the transaction opened in HandleDragStarted, so the whole drag forms a
                // single change.
                _currentTransaction.Commit();
            }
        }

        private void DragDelta(object sender, DragDeltaEventArgs args)
        {
            HandleDragDelta(sender as MoveThumb);
        }

        internal void HandleDragDelta(MoveThumb thumb)
        {
            // Finds the dragged thumb by index and moves only that thumb's point; a null or
            // unknown thumb does nothing.
            if (this.AdornedElement is FrameworkElement && thumb != null)
            {
                for (int index = 0; index < Thumbs.Count; index++)
                {
                    if (thumb.Equals(this.Thumbs[index]))
                    {
                        Rectangle rectangle = this.AdornedElement as Rectangle;

                        UIPosition nodePosition = new UIPosition(rectangle);
                        var point = DesignerSurfaceProperties.GetAsModelPosition(nodePosition, rectangle);
                        // Leaves everything unchanged when the rectangle's model position lies
                        // outside the range from 0 to half its width or height.
                        if (point.X < 0 || point.Y < 0 || point.X > rectangle.Width / 2 || point.Y > rectangle.Height / 2)
                        {
                            return;
                        }

                        var parent = DesignerNodeHelpers.GetParentPanel(this.AdornedElement);
                        UIPosition parentPosition = new UIPosition(parent);
                        
                        Point parentOnCanvas = DesignerSurfaceProperties.GetAsModelPosition(parentPosition, parent);

                        var adornedElementRect = DesignerNodeHelpers.GetElementRect((FrameworkElement)this.AdornedElement);
                        
                        var newPoint = new Point();
                        // Adds the parent's movement since the last event. Example: point (55,
                        // 40), stored position (100, 100), current position (104, 97) gives (59,
                        // 37).
                        newPoint.X = _points[index].X + parentOnCanvas.X - _currentPosition.X;
                        newPoint.Y = _points[index].Y + parentOnCanvas.Y - _currentPosition.Y;

                        // Storing the new position makes the next delta relative to this event
                        // instead of to the drag start.
                        _currentPosition = parentOnCanvas;

                        // Keeps the point between _cornerOffset and the rectangle centre, the
                        // range that maps to radii from 0 up to half the extent.
                        if (newPoint.X > rectangle.Width / 2)
                        {
                            newPoint.X = rectangle.Width / 2;
                        }
                        else if (newPoint.X < _cornerOffset)
                        {
                            newPoint.X = _cornerOffset;
                        }

                        if (newPoint.Y > rectangle.Height / 2)
                        {
                            newPoint.Y = rectangle.Height / 2;
                        }
                        else if (newPoint.Y < _cornerOffset)
                        {
                            newPoint.Y = _cornerOffset;
                        }

                        var halfWidth = rectangle.ActualWidth / 2;
                        var halfHeight = rectangle.ActualHeight / 2;
                        // Inverse of the mapping in InitializeCornerOffset and UpdatePosition.
                        // With half width 100, offset 10 and X 55: 100 * (1 - 45 / 90) = 50. X at
                        // the offset gives 0, and X at the centre gives 100.
                        var newRadiusX = halfWidth * (1 - (halfWidth - newPoint.X) / (halfWidth - _cornerOffset));
                        var newRadiusY = halfHeight * (1 - (halfHeight - newPoint.Y) / (halfHeight - _cornerOffset));

                        if (_modelElement != null)
                        {
                            // The flag makes UpdatePosition return early during these writes, so
                            // the dragged point is kept instead of being recomputed from the
                            // radii.
                            _valueChanging = true;
                            _modelElement.SetValueProperty(new PropertyIdentifier("RadiusX"), newRadiusX);
                            _modelElement.SetValueProperty(new PropertyIdentifier("RadiusY"), newRadiusY);
                            _valueChanging = false;
                        }
                        else
                        {
                            // Without a model element the radii go straight to the Rectangle;
                            // UpdatePosition may recompute the point here, but the assignment
                            // below replaces it.
                            rectangle.RadiusX = newRadiusX;
                            rectangle.RadiusY = newRadiusY;
                        }

                        // Stores the clamped point and moves the thumb at once, without waiting
                        // for the next layout pass.
                        _points[index] = newPoint;
                        UpdateThumbs();
                        DesignerUIHelpers.InvalidateVisual(this);

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Visual children count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // One visual child per thumb.
                return Thumbs.Count;
            }
        }

        /// <summary>
        /// Get visual child.
        /// </summary>
        protected override UIElement GetVisualChild(int index)
        {
            // Indexes outside the range return null instead of throwing.
            if (index >= 0 && index < this.VisualChildrenCount)
            {
                return Thumbs[index];
            }

            return null;
        }

        /// <summary>
        /// IDesignerToolAdorner.Initialize implementation.
        /// This sets the AdornerManager property.
        /// </summary>
        /// <param name="tool">The tool which is hosting the adorner.</param>
        public void Initialize(IDesignerTool tool)
        {
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
            // The tool is cast to DependencyObject to find its designer, so a tool that is not a
            // DependencyObject throws InvalidCastException.
            _adornerManager = DesignerEditControl.GetDesigner((DependencyObject)tool).AdornerManager;
        }

        /// <summary>
        /// Finalize arrangement for thumbs.
        /// </summary>
        /// <param name="finalSize">The final size.</param>
        /// <returns>Correct size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Bounds of the adorned element in this adorner's coordinates, used below to keep
            // thumbs from passing the element centre.
            Rect adornedBound = UIHelpers.GetVisualRect(AdornedElement, this);

            // Recomputing the offset and point on every arrange keeps the thumb in step with
            // resizes and with the current radii.
            InitializeCornerOffset(DesignerNodeHelpers.GetElementRect(AdornedElement));

            var adornerToAdornedTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);

            // Arrange points
            for (int index = 0; index < _points.Count; index++)
            {
                Point point = _points[index];
                // Converts from adorned element coordinates to adorner coordinates before
                // clamping.
                point = adornerToAdornedTransform.Transform(point);

                // Set the point in the boundary.
                if (point.X > adornedBound.Left + adornedBound.Width / 2)
                {
                    point.X = adornedBound.Left + adornedBound.Width / 2;
                }

                if (point.Y > adornedBound.Top + adornedBound.Height / 2)
                {
                    point.Y = adornedBound.Top + adornedBound.Height / 2;
                }

                // A 10 by 10 box centred on the point.
                var arrangeRect = new Rect(
                        point.X - _adornerWidth / 2,
                        point.Y - _adornerHeight / 2,
                        _adornerWidth,
                        _adornerHeight);
                
                (Thumbs[index] as MoveThumb).Arrange(arrangeRect);
            }

            return finalSize;
        }

        /// <summary>
        /// Transform from the adorner coordinate to the adorned element's parent coordinate.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Ignores the incoming transform and returns an identity translation; thumb placement
            // comes from the transform applied in ArrangeOverride.
            return new TranslateTransform();
        }

        /// <summary>
        /// A DependencyProperty copy of RadiusX of the adorned Rectangle.
        /// </summary>
        public double BoundRadiusX
        {
            get { return (double)GetValue(BoundRadiusXProperty); }
            set { SetValue(BoundRadiusXProperty, value); }
        }

        private static void OnBoundRadiusXChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Both radius callbacks only reposition the thumb and leave the model untouched.
            RoundedRectangleAdorner adorner = (RoundedRectangleAdorner)sender;
            adorner.UpdatePosition();
        }

        /// <summary>
        /// A DependencyProperty copy of RadiusY of the adorned Rectangle.
        /// </summary>
        public double BoundRadiusY
        {
            get { return (double)GetValue(BoundRadiusYProperty); }
            set { SetValue(BoundRadiusYProperty, value); }
        }

        private static void OnBoundRadiusYPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            RoundedRectangleAdorner adorner = (RoundedRectangleAdorner)sender;
            adorner.UpdatePosition();
        }

        /// <summary>
        /// Updates position when the adorned element's position is changed.
        /// </summary>
        public void UpdatePosition()
        {
            if (_valueChanging)
            {
                // If this is a suicide bounce from my value changing, ignore it.
                return;
            }

            var rect = DesignerNodeHelpers.GetElementRect(this.AdornedElement);
            var halfWidth = rect.Width / 2;
            var halfHeight = rect.Height / 2;

            Point point = new Point();

            // Same radius-to-point mapping as InitializeCornerOffset, using the current
            // _cornerOffset without recomputing it.
            point.X = halfWidth - (halfWidth - _cornerOffset) * (halfWidth - this.BoundRadiusX) / halfWidth;
            point.Y = halfHeight - (halfHeight - _cornerOffset) * (halfHeight - this.BoundRadiusY) / halfHeight;
            this._points[0] = point;

            // Thumbs is null while the constructor's bindings fire, so moving and redrawing the
            // thumb waits until the thumbs exist.
            if (Thumbs != null && Thumbs.Count > 0)
            {
                this.UpdateThumbs();
                DesignerUIHelpers.InvalidateVisual(this);
            }
        }
    }
}
