using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A handle of the designer's adorners that the user drags to move or resize the selection: it draws its
    /// <see cref="Shape"/> in <see cref="Fill"/> (in <see cref="SoftFill"/> while its element is only soft selected),
    /// and reports a drag as offsets from the point it was pressed at, in its parent's space: started once the pointer
    /// has moved past the system's drag distance, then each move, then completed on release, or canceled by Escape or a
    /// lost capture.
    /// </summary>
    public class MoveThumb : Control
    {
        /// <summary>The shape the thumb draws.</summary>
        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(
            nameof(Shape), typeof(Geometry), typeof(MoveThumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The brush of a hard selected thumb.</summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(
            nameof(Fill), typeof(Brush), typeof(MoveThumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The brush of a soft selected thumb.</summary>
        public static readonly DependencyProperty SoftFillProperty = DependencyProperty.Register(
            nameof(SoftFill), typeof(Brush), typeof(MoveThumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Whether the thumb's element is hard selected.</summary>
        public static readonly DependencyProperty IsHardSelectedProperty = DependencyProperty.Register(
            nameof(IsHardSelected), typeof(bool), typeof(MoveThumb),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender, (d, e) => ((MoveThumb)d).OnHardSelectedChanged()));

        private Point _pressPoint;
        private bool _pressed;
        private bool _dragging;
        private Vector _offset;
        private Vector _reportedOffset;

        /// <summary>Gets or sets the shape the thumb draws.</summary>
        public Geometry Shape
        {
            get { return (Geometry)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        /// <summary>Gets or sets the brush of a hard selected thumb.</summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>Gets or sets the brush of a soft selected thumb.</summary>
        public Brush SoftFill
        {
            get { return (Brush)GetValue(SoftFillProperty); }
            set { SetValue(SoftFillProperty, value); }
        }

        /// <summary>Gets or sets whether the thumb's element is hard selected.</summary>
        public bool IsHardSelected
        {
            get { return (bool)GetValue(IsHardSelectedProperty); }
            set { SetValue(IsHardSelectedProperty, value); }
        }

        /// <summary>Gets whether a drag of the thumb is under way.</summary>
        public bool IsDragging => _dragging;

        /// <summary>Gets or sets whether the thumb is drawn as hard selected (<see cref="IsHardSelected"/>).</summary>
        public bool HardSelected
        {
            get { return IsHardSelected; }
            set { IsHardSelected = value; }
        }

        /// <summary>Raised when a drag of the thumb starts (with the offset from the press).</summary>
        public event DragStartedEventHandler DragStarted;

        /// <summary>Raised as the thumb is dragged, with the movement since the last time it was raised.</summary>
        public event DragDeltaEventHandler DragDelta;

        /// <summary>Raised when a drag of the thumb ends, with the whole offset and whether it was canceled.</summary>
        public event DragCompletedEventHandler DragCompleted;

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var shape = Shape;
            if (shape != null)
            {
                drawingContext.DrawGeometry(IsHardSelected ? Fill : SoftFill ?? Fill, null, shape);
            }
        }

        /// <inheritdoc />
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (CaptureMouse())
            {
                _pressPoint = e.GetPosition(Reference);
                _pressed = true;
                _offset = new Vector();
                _reportedOffset = new Vector();
                Focus();
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_pressed)
            {
                return;
            }
            _offset = e.GetPosition(Reference) - _pressPoint;
            if (!_dragging)
            {
                if (System.Math.Abs(_offset.X) < SystemParameters.MinimumHorizontalDragDistance
                    && System.Math.Abs(_offset.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }
                _dragging = true;
                OnDragStarted((float)_offset.X, (float)_offset.Y);
                DragStarted?.Invoke(this, new DragStartedEventArgs(_offset.X, _offset.Y));
            }
            else
            {
                var change = _offset - _reportedOffset;
                OnDragDelta((float)_offset.X, (float)_offset.Y);
                DragDelta?.Invoke(this, new DragDeltaEventArgs(change.X, change.Y));
            }
            _reportedOffset = _offset;
            e.Handled = true;
        }

        /// <inheritdoc />
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (_pressed)
            {
                e.Handled = true;
                EndDrag(false);
            }
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_pressed && e.Key == Key.Escape)
            {
                e.Handled = true;
                EndDrag(true);
            }
        }

        /// <inheritdoc />
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            if (_pressed)
            {
                EndDrag(true);
            }
        }

        /// <summary>Called when a drag starts, with the offset from the press point.</summary>
        protected virtual void OnDragStarted(float deltaX, float deltaY)
        {
        }

        /// <summary>Called as the drag moves, with the offset from the press point.</summary>
        protected virtual void OnDragDelta(float deltaX, float deltaY)
        {
        }

        /// <summary>Called when the drag ends, with the last offset from the press point.</summary>
        protected virtual void OnDragCompleted(float deltaX, float deltaY, bool canceled)
        {
        }

        /// <summary>Called when the thumb's element becomes hard or soft selected.</summary>
        protected virtual void OnHardSelectedChanged()
        {
        }

        private IInputElement Reference => VisualTreeHelper.GetParent(this) as IInputElement ?? this;

        private void EndDrag(bool canceled)
        {
            var wasDragging = _dragging;
            _pressed = false;
            _dragging = false;
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
            if (wasDragging)
            {
                OnDragCompleted((float)_offset.X, (float)_offset.Y, canceled);
                DragCompleted?.Invoke(this, new DragCompletedEventArgs(_offset.X, _offset.Y, canceled));
            }
        }
    }

    /// <summary>
    /// A thumb on an edge (not a corner) of the adorned item, as the list view resize controls build it (351's poser list view):
    /// drawn and dragged as any <see cref="MoveThumb"/>.
    /// </summary>
    public class EdgeMoveThumb : MoveThumb
    {
    }
}
