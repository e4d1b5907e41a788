using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the thumbs of a resize adorner, one for each edge and corner
    // the options offer (351's sequence frames and list-view nodes make their own thumbs and arrange them their way).

    /// <summary>
    /// Arranges the thumbs of a <see cref="ResizeControl"/>: by default at the corners and along the edges of its size.
    /// </summary>
    public class ArrangeMoveThumbStrategy
    {
        /// <summary>The size of a corner thumb and the thickness of an edge thumb.</summary>
        public const double ThumbSize = 6;

        /// <summary>Arranges the thumbs of a resize control in a size.</summary>
        /// <param name="resizeControl">The control.</param>
        /// <param name="size">The size.</param>
        /// <returns>The size used.</returns>
        public virtual SMSize ArrangeMoveThumbs(ResizeControl resizeControl, SMSize size)
        {
            double width = size.Width, height = size.Height, half = ThumbSize / 2;
            resizeControl.TopLeftThumb.Arrange(new Rect(-half, -half, ThumbSize, ThumbSize));
            resizeControl.TopRightThumb.Arrange(new Rect(width - half, -half, ThumbSize, ThumbSize));
            resizeControl.BottomLeftThumb.Arrange(new Rect(-half, height - half, ThumbSize, ThumbSize));
            resizeControl.BottomRightThumb.Arrange(new Rect(width - half, height - half, ThumbSize, ThumbSize));
            resizeControl.TopThumb.Arrange(new Rect(half, -half, Math.Max(0, width - ThumbSize), ThumbSize));
            resizeControl.BottomThumb.Arrange(new Rect(half, height - half, Math.Max(0, width - ThumbSize), ThumbSize));
            resizeControl.LeftThumb.Arrange(new Rect(-half, half, ThumbSize, Math.Max(0, height - ThumbSize)));
            resizeControl.RightThumb.Arrange(new Rect(width - half, half, ThumbSize, Math.Max(0, height - ThumbSize)));
            return size;
        }
    }

    /// <summary>
    /// The thumbs of a resize adorner: dragging one resizes the adorned element at its edges through the options'
    /// <see cref="ResizeAdornerHelper"/>.
    /// </summary>
    public class ResizeControl : Control
    {
        private readonly List<MoveThumb> _thumbs = new List<MoveThumb>();
        private readonly ArrangeMoveThumbStrategy _arrangeStrategy;

        /// <summary>Initializes a new instance of the <see cref="ResizeControl"/> class with the standard thumbs.</summary>
        /// <param name="options">The adorner's options.</param>
        public ResizeControl(ResizeAdornerOptions options)
            : this(options, null, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ResizeControl"/> class with thumbs of its own.</summary>
        /// <param name="options">The adorner's options.</param>
        /// <param name="thumbFactory">Makes the thumb of an edge or corner.</param>
        public ResizeControl(ResizeAdornerOptions options, Func<ResizeDirections, ResizeAdornerOptions, MoveThumb> thumbFactory)
            : this(options, thumbFactory, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ResizeControl"/> class with thumbs and an arrangement of its
        /// own.</summary>
        /// <param name="options">The adorner's options.</param>
        /// <param name="thumbFactory">Makes the thumb of an edge or corner (null: a standard thumb).</param>
        /// <param name="arrangeStrategy">Arranges the thumbs (null: at the corners and along the edges).</param>
        public ResizeControl(ResizeAdornerOptions options, Func<ResizeDirections, ResizeAdornerOptions, MoveThumb> thumbFactory, ArrangeMoveThumbStrategy arrangeStrategy)
        {
            Options = options ?? new ResizeAdornerOptions();
            _arrangeStrategy = arrangeStrategy ?? new ArrangeMoveThumbStrategy();
            thumbFactory = thumbFactory ?? ((direction, thumbOptions) => new MoveThumb());
            TopLeftThumb = MakeThumb(ResizeDirections.TopLeft, thumbFactory);
            TopRightThumb = MakeThumb(ResizeDirections.TopRight, thumbFactory);
            BottomLeftThumb = MakeThumb(ResizeDirections.BottomLeft, thumbFactory);
            BottomRightThumb = MakeThumb(ResizeDirections.BottomRight, thumbFactory);
            TopThumb = MakeThumb(ResizeDirections.Top, thumbFactory);
            BottomThumb = MakeThumb(ResizeDirections.Bottom, thumbFactory);
            LeftThumb = MakeThumb(ResizeDirections.Left, thumbFactory);
            RightThumb = MakeThumb(ResizeDirections.Right, thumbFactory);
            SetColors(Options.SoftSelect);
        }

        /// <summary>Raised when a thumb's drag starts.</summary>
        public event DragStartedEventHandler DragStarted;

        /// <summary>Raised when a thumb's drag ends.</summary>
        public event DragCompletedEventHandler DragCompleted;

        /// <summary>Gets the adorner's options.</summary>
        public ResizeAdornerOptions Options { get; }

        /// <summary>Gets the adorner the control is in (set by the adorner).</summary>
        public ResizeAdorner ResizeAdorner { get; internal set; }

        /// <summary>Gets the edges of the drag under way (none between drags).</summary>
        public ResizeDirections ResizeDirection { get; private set; }

        /// <summary>Gets or sets the rectangle the thumbs are arranged around (empty: the control's size).</summary>
        public SMRect Rect { get; set; } = SMRect.EmptySMRect;

        /// <summary>Gets the top-left corner thumb.</summary>
        public MoveThumb TopLeftThumb { get; }

        /// <summary>Gets the top-right corner thumb.</summary>
        public MoveThumb TopRightThumb { get; }

        /// <summary>Gets the bottom-left corner thumb.</summary>
        public MoveThumb BottomLeftThumb { get; }

        /// <summary>Gets the bottom-right corner thumb.</summary>
        public MoveThumb BottomRightThumb { get; }

        /// <summary>Gets the top edge thumb.</summary>
        public MoveThumb TopThumb { get; }

        /// <summary>Gets the bottom edge thumb.</summary>
        public MoveThumb BottomThumb { get; }

        /// <summary>Gets the left edge thumb.</summary>
        public MoveThumb LeftThumb { get; }

        /// <summary>Gets the right edge thumb.</summary>
        public MoveThumb RightThumb { get; }

        /// <summary>Gives the thumbs the brush of a soft or a hard selection.</summary>
        /// <param name="soft">Whether the selection is soft.</param>
        public virtual void SetColors(bool soft)
        {
            foreach (var thumb in _thumbs)
            {
                thumb.IsHardSelected = !soft;
                if (Options.FillBrush != null)
                {
                    thumb.Fill = Options.FillBrush;
                }
                if (Options.SoftFillBrush != null)
                {
                    thumb.SoftFill = Options.SoftFillBrush;
                }
            }
        }

        /// <summary>Measures the edge thumbs against the space they run along; false when there is none to measure.</summary>
        /// <param name="finalSize">The control's size.</param>
        /// <param name="transform">The transform of the space, or null.</param>
        /// <returns>Whether the edge thumbs were measured.</returns>
        protected bool MeasureEdgeThumbs(Size finalSize, GeneralTransform transform)
        {
            if (transform == null)
            {
                return false;
            }
            var size = new Size(Math.Max(0, finalSize.Width - 2 * ArrangeMoveThumbStrategy.ThumbSize), Math.Max(0, finalSize.Height - 2 * ArrangeMoveThumbStrategy.ThumbSize));
            TopThumb.Measure(new Size(size.Width, ArrangeMoveThumbStrategy.ThumbSize));
            BottomThumb.Measure(new Size(size.Width, ArrangeMoveThumbStrategy.ThumbSize));
            LeftThumb.Measure(new Size(ArrangeMoveThumbStrategy.ThumbSize, size.Height));
            RightThumb.Measure(new Size(ArrangeMoveThumbStrategy.ThumbSize, size.Height));
            return true;
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => _thumbs.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => _thumbs[index];

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            foreach (var thumb in _thumbs)
            {
                thumb.Measure(new Size(ArrangeMoveThumbStrategy.ThumbSize, ArrangeMoveThumbStrategy.ThumbSize));
            }
            return new Size(0, 0);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            var size = Rect != SMRect.EmptySMRect ? new SMSize(Rect.Width, Rect.Height) : new SMSize((float)finalSize.Width, (float)finalSize.Height);
            _arrangeStrategy.ArrangeMoveThumbs(this, size);
            return finalSize;
        }

        private MoveThumb MakeThumb(ResizeDirections direction, Func<ResizeDirections, ResizeAdornerOptions, MoveThumb> thumbFactory)
        {
            var thumb = thumbFactory(direction, Options) ?? new MoveThumb();
            if (thumb.Shape == null && (direction == ResizeDirections.TopLeft || direction == ResizeDirections.TopRight
                || direction == ResizeDirections.BottomLeft || direction == ResizeDirections.BottomRight))
            {
                // A standard corner thumb: a small square (the edges are dragged through thumbs that draw themselves).
                thumb.Shape = new RectangleGeometry(new Rect(0, 0, ArrangeMoveThumbStrategy.ThumbSize, ArrangeMoveThumbStrategy.ThumbSize));
                thumb.Fill = thumb.Fill ?? Brushes.Black;
                thumb.SoftFill = thumb.SoftFill ?? Brushes.Gray;
            }
            var offered = (Options.Directions & direction) == direction;
            thumb.Visibility = offered ? Visibility.Visible : Visibility.Collapsed;
            thumb.IsHitTestVisible = offered;
            thumb.DragStarted += (sender, e) =>
            {
                ResizeDirection = direction;
                ResizeAdorner?.StartDragFromControl(direction);
                DragStarted?.Invoke(this, e);
            };
            thumb.DragDelta += (sender, e) => ResizeAdorner?.DragDeltaFromControl(direction, (float)e.HorizontalChange, (float)e.VerticalChange);
            thumb.DragCompleted += (sender, e) =>
            {
                ResizeAdorner?.DragCompletedFromControl(e.Canceled);
                ResizeDirection = ResizeDirections.None;
                DragCompleted?.Invoke(this, e);
            };
            _thumbs.Add(thumb);
            AddVisualChild(thumb);
            return thumb;
        }
    }
}
