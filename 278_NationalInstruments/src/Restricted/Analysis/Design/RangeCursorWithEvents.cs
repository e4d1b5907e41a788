using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// The <see cref="EventArgs"/> subclass for the <see cref="RangeCursorWithEvents.DragStarted"/> and <see cref="RangeCursorWithEvents.DragCompleted"/> events.
    /// </summary>
    public class RangeCursorDragEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the portion of the <see cref="RangeCursorWithEvents"/> that the mouse originally interacted with.
        /// </summary>
        public RangeCursorMouseInteractionAreas InteractionArea { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeCursorDragEventArgs"/> class.
        /// </summary>
        public RangeCursorDragEventArgs() : this(RangeCursorMouseInteractionAreas.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeCursorDragEventArgs"/> class.
        /// </summary>
        /// <param name="area">
        /// The portion of the <see cref="RangeCursorWithEvents"/> that the mouse originally interacted with.
        /// </param>
        public RangeCursorDragEventArgs(RangeCursorMouseInteractionAreas area)
        {
            InteractionArea = area;
        }
    }

    /// <summary>
    /// A version of <see cref="RangeCursor"/> that fires an event when a drag operation is started and completed.
    /// </summary>
    internal class RangeCursorWithEvents : RangeCursor
    {
        /// <summary>
        /// Identifies the <see cref="IsDraggingVerticalBorder"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraggingVerticalBorderProperty = DependencyProperty.Register(nameof(IsDraggingVerticalBorder), typeof(bool), typeof(RangeCursorWithEvents), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDraggingHorizontalBorder"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraggingHorizontalBorderProperty = DependencyProperty.Register(nameof(IsDraggingHorizontalBorder), typeof(bool), typeof(RangeCursorWithEvents), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDraggingFill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraggingFillProperty = DependencyProperty.Register(nameof(IsDraggingFill), typeof(bool), typeof(RangeCursorWithEvents), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="TargetFillBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetFillBrushProperty = DependencyProperty.Register(nameof(TargetFillBrush), typeof(Brush), typeof(RangeCursorWithEvents), new PropertyMetadata(Brushes.White, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(nameof(Background), typeof(Brush), typeof(RangeCursorWithEvents), new PropertyMetadata(Brushes.White, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsVerticalMirrorEffectOn"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsVerticalMirrorEffectOnProperty = DependencyProperty.Register(nameof(IsVerticalMirrorEffectOn), typeof(bool), typeof(RangeCursorWithEvents), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="RelativeHorizontalBoundary"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeHorizontalBoundaryProperty = DependencyProperty.Register(nameof(RelativeHorizontalBoundary), typeof(Range<double>), typeof(RangeCursorWithEvents), new PropertyMetadata(new Range<double>()));


        /// <summary>
        /// Gets a value indicating whether or not the user is dragging the horizontal border of the <see cref="RangeCursorWithEvents"/>.
        /// </summary>
        public bool IsDraggingVerticalBorder
        {
            get => (bool)this.GetValue(IsDraggingVerticalBorderProperty);
            private set => this.SetValue(IsDraggingVerticalBorderProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether or not the user is dragging the vertical border of the <see cref="RangeCursorWithEvents"/>.
        /// </summary>
        public bool IsDraggingHorizontalBorder
        {
            get => (bool)this.GetValue(IsDraggingHorizontalBorderProperty);
            private set => this.SetValue(IsDraggingHorizontalBorderProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether or not the user is dragging the fill of the <see cref="RangeCursorWithEvents"/>.
        /// </summary>
        public bool IsDraggingFill
        {
            get => (bool)this.GetValue(IsDraggingFillProperty);
            private set => this.SetValue(IsDraggingFillProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush that corresponds to the area between the top and the bottom handles of the cursor.
        /// </summary>
        public Brush TargetFillBrush
        {
            get => (Brush)this.GetValue(TargetFillBrushProperty);
            set => this.SetValue(TargetFillBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the background brush that sets the overall background of the cursor.
        /// </summary>
        public Brush Background
        {
            get => (Brush)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the vertical mirror effect is on or off.
        /// The vertical mirror effect causes the cursor to be symmetric relative to the horizontal axis.
        /// </summary>
        public bool IsVerticalMirrorEffectOn
        {
            get => (bool)this.GetValue(IsVerticalMirrorEffectOnProperty);
            set => this.SetValue(IsVerticalMirrorEffectOnProperty, value);
        }

        /// <summary>
        /// Gets or sets the relative horizontal boundary of the cursor. The left of the selection cannot exceed the minimum and the right of the selection cannot exceed the maximum.
        /// </summary>
        public Range<double> RelativeHorizontalBoundary
        {
            get => (Range<double>)this.GetValue(RelativeHorizontalBoundaryProperty);
            set => this.SetValue(RelativeHorizontalBoundaryProperty, value);
        }

        /// <summary>
        /// Occurs when a drag operation starts.
        /// </summary>
        public event EventHandler DragStarted;

        /// <summary>
        /// Occurs when the cursor moves during a drag operation.
        /// </summary>
        public event EventHandler DragMove;

        /// <summary>
        /// Occurs when a drag operation completes.
        /// </summary>
        public event EventHandler DragCompleted;

        /// <summary>
        /// Changing either brush invalidates the visual so the cursor re-renders with the new
        /// brush.
        /// </summary>
        private static void OnVisualPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((RangeCursorWithEvents)sender).OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>
        /// Called when the left mouse button preview event is raised.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="args">MouseButtonEventArgs</param>
        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            // The preview mouse-up ends the drag. The args are null, so DragCompleted handlers get
            // null args on this path.
            OnDragCompleteCore(null);
        }

        /// <summary>
        /// Execute events that should happen when the drag operation starts.
        /// </summary>
        /// <param name="args">
        /// An object that contains event data related to the drag operation.
        /// </param>
        private void OnDragStartCore(RangeCursorDragEventArgs args)
        {
            // Areas not listed here, such as None, set no flag but DragStarted is still raised.
            switch (args.InteractionArea)
            {
                // Top and bottom handles move a horizontal edge, yet they set
                // IsDraggingVerticalBorder; the names stay as they are.
                case RangeCursorMouseInteractionAreas.TopHandle:
                case RangeCursorMouseInteractionAreas.BottomHandles:
                    IsDraggingVerticalBorder = true;
                    break;
                case RangeCursorMouseInteractionAreas.LeftHandle:
                case RangeCursorMouseInteractionAreas.RightHandle:
                    IsDraggingHorizontalBorder = true;
                    break;
                case RangeCursorMouseInteractionAreas.Fill:
                    IsDraggingFill = true;
                    break;
            }

            // The flags are set before the event, so DragStarted handlers already see the dragging
            // state.
            if (DragStarted != null)
            {
                DragStarted(this, args);
            }
        }

        /// <summary>
        /// Execute events that should happen when the drag operation ends.
        /// </summary>
        /// <param name="args">
        /// An object that contains event data related to the drag operation.
        /// </param>
        private void OnDragCompleteCore(RangeCursorDragEventArgs args)
        {
            // All three flags are cleared whichever one was set, so a completion also resets a
            // drag that never recorded an area.
            IsDraggingHorizontalBorder = false;
            IsDraggingVerticalBorder = false;
            IsDraggingFill = false;

            if (DragCompleted != null)
            {
                DragCompleted(this, args);
            }
        }

        /// <summary>
        /// Performs the two-point drag unless we are mirroring the drag, in which case we do special logic.
        /// Then, it calls OnDragMoveCore on the superclass.
        /// </summary>
        /// <param name="updatedCursorRelativePosition"> The current cursor position during dragging after we've updated the relative
        /// relative values based off of the mouse movement, but NOT mirror action.</param>
        /// <param name="context"> The type of interaction we are doing. </param>
        protected override void OnDragMoveCore(Point updatedCursorRelativePosition, object context)
        {
            // The drag context is always cast to RangeCursorMouseInteractionAreas, so whatever
            // starts a drag on this cursor must pass one of those values.
            var effectiveInteractionType = (RangeCursorMouseInteractionAreas)context;

            // Left-handle drags are swallowed: the base move is skipped and no DragMove event is
            // raised, so the left edge never moves by dragging.
            if (effectiveInteractionType == RangeCursorMouseInteractionAreas.LeftHandle)
            {
                return;
            }

            // With mirroring on, dragging the top handle keeps the range symmetric about 0.5. For
            // example, Y = 0.8 gives 0.2..0.8. Any Y below 0.5 is raised to 0.5, which collapses
            // the range to 0.5..0.5. The base move is not called.
            if (IsVerticalMirrorEffectOn && (effectiveInteractionType == RangeCursorMouseInteractionAreas.TopHandle))
            {
                var relativeYBottom = updatedCursorRelativePosition.Y < 0.5 ? 0.5 : updatedCursorRelativePosition.Y;
                SetRelativeVerticalRange(new Range<double>(1.0 - relativeYBottom, relativeYBottom));
            }
            else if (IsVerticalMirrorEffectOn && (effectiveInteractionType == RangeCursorMouseInteractionAreas.BottomHandles))
            {
                var relativeYTop = updatedCursorRelativePosition.Y > 0.5 ? 0.5 : updatedCursorRelativePosition.Y;
                SetRelativeVerticalRange(new Range<double>(relativeYTop, 1.0 - relativeYTop));
            }
            else if (effectiveInteractionType == RangeCursorMouseInteractionAreas.RightHandle)
            {
                // The right edge is clamped into RelativeHorizontalBoundary before the base move.
                // For example, a boundary of 0..0.6 and X = 0.9 puts the edge at 0.6.
                updatedCursorRelativePosition.X = Math.Min(RelativeHorizontalBoundary.Maximum, Math.Max(RelativeHorizontalBoundary.Minimum, updatedCursorRelativePosition.X));
                base.OnDragMoveCore(updatedCursorRelativePosition, context);
            }
            else
            {
                base.OnDragMoveCore(updatedCursorRelativePosition, context);
            }

            // Raised after every move except left-handle moves, with fresh args that carry the
            // interaction area from the context.
            if (DragMove != null)
            {
                DragMove(this, new RangeCursorDragEventArgs(effectiveInteractionType));
            }
        }

        /// <summary>
        /// Starts the drag state of the cursor and returns the starting position of the mouse as the cursor drag start position.
        /// </summary>
        /// <param name="mouseScreenStartPosition">The starting position of the mouse in screen coordinates.</param>
        /// <param name="context">The object that indicates validation context information</param>
        /// <returns>A Point in screen coordinates.</returns>
        protected override Point GetCursorDragStartScreenPosition(Point mouseScreenStartPosition, object context)
        {
            // The base result is not used; the drag start position is always the mouse position
            // itself.
            base.GetCursorDragStartScreenPosition(mouseScreenStartPosition, context);
            // DragStarted is raised from here, when the base begins a drag, with the area taken
            // from the context.
            OnDragStartCore(new RangeCursorDragEventArgs((RangeCursorMouseInteractionAreas)context));
            return mouseScreenStartPosition;
        }

        /// <summary>
        /// Called when the element is connected to the Graph.Components property.
        /// </summary>
        protected override void OnParentRegistered()
        {
            base.OnParentRegistered();
            // Subscribed only while registered with a graph. The handler is paired with the
            // removal in OnParentUnregistered so it does not stack up on re-registration.
            PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Called when the element is disconnected from the Graph.Components property.
        /// </summary>
        /// <param name="oldParent">The old Graph.Components property.</param>
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            base.OnParentUnregistered(oldParent);
            PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Render the range cursor on the screen.
        /// </summary>
        /// <param name="args">The arguments for the render pass.</param>
        protected override void RenderGraphCore(RenderArgs args)
        {
            base.RenderGraphCore(args);
            // CrosshairBrush must be a SolidColorBrush, or this cast throws. A fully transparent
            // crosshair (alpha 0) skips all extra drawing, including the background strip.
            if (((SolidColorBrush)base.CrosshairBrush).Color.A.Equals(0))
            {
                return;
            }

            // A missing range falls back to the whole plot area, 0..1.
            var relativeRange = GetRelativeHorizontalRange() ?? new Range<double>(0.0, 1.0);
            var relativeVerticalRange = GetRelativeVerticalRange() ?? new Range<double>(0.0, 1.0);

            var topLeft = (Parent as Graph).RelativeToScreen(new Point(relativeRange.Minimum, relativeVerticalRange.Maximum));
            var bottomRight = (Parent as Graph).RelativeToScreen(new Point(relativeRange.Maximum, relativeVerticalRange.Minimum));
            // Handle lengths follow the selection size on screen but are capped at 55.
            var fillWidth = Math.Min(55.0, bottomRight.X - topLeft.X);
            var fillHeight = Math.Min(55.0, bottomRight.Y - topLeft.Y);

            var verticalHandleSize = new Size(fillWidth, 5.0);
            var horizontalHandleSize = new Size(5.0, fillHeight);
            bool renderHorizontalCrosshair = HorizontalAxis != null;
            bool renderVerticalCrosshair = VerticalAxis != null;

            var baseRenderTargetOptions = new RenderTargetOptions(null,
                    RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, TargetFillBrush),
                    RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Stroke, base.CrosshairBrush),
                    RenderTargetOption.CreateValue(RenderTargetOptionsProperty.SnapsToDevicePixels, true));
            var mirrorStripRenderTargetOptions = new RenderTargetOptions(
                    null,
                    RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, this.Background),
                    RenderTargetOption.CreateValue(RenderTargetOptionsProperty.SnapsToDevicePixels, true));

            // X and Y arrays pair up into an eight-point outline that covers the whole area except
            // the rectangle from 0 to the horizontal maximum by the vertical range. For example, a
            // maximum of 0.6 and a vertical range of 0.2..0.8 leave 0..0.6 by 0.2..0.8 unfilled.
            // The left edge is 0, not the range minimum.
            var relativeXCoords = new[] { 0.0, 0.0, relativeRange.Maximum, relativeRange.Maximum, 0.0, 0.0, 1.0, 1.0 };
            var relativeXBuffer = SamplesToBuffer(relativeXCoords);

            var relativeYCoords = new[] { 0.0, relativeVerticalRange.Minimum, relativeVerticalRange.Minimum,
                relativeVerticalRange.Maximum, relativeVerticalRange.Maximum, 1.0, 1.0, 0.0 };
            var relativeYBuffer = SamplesToBuffer(relativeYCoords);

            // The Background brush fills everything outside the selection; it is drawn before the
            // handles so the handles stay on top.
            args.RenderTarget.DrawArea(mirrorStripRenderTargetOptions, relativeXBuffer, relativeYBuffer);

            if (renderVerticalCrosshair)
            {
                // Vertical handles sit at the horizontal centre of the selection; for example, a
                // range of 0.2..0.6 puts them at 0.4, on the top and bottom edges.
                var xRelativeMiddle = (relativeRange.Maximum + relativeRange.Minimum) * 0.5;
                args.RenderTarget.DrawShape(baseRenderTargetOptions, new Point(xRelativeMiddle, relativeVerticalRange.Maximum), PointShape.Rectangle, verticalHandleSize);
                args.RenderTarget.DrawShape(baseRenderTargetOptions, new Point(xRelativeMiddle, relativeVerticalRange.Minimum), PointShape.Rectangle, verticalHandleSize);
            }

            if (renderHorizontalCrosshair)
            {
                var yRelativeMiddle = (relativeVerticalRange.Maximum + relativeVerticalRange.Minimum) * 0.5;
                // Only a right-edge handle is drawn, matching the left edge not being draggable.
                args.RenderTarget.DrawShape(baseRenderTargetOptions, new Point(relativeRange.Maximum, yRelativeMiddle), PointShape.Rectangle, horizontalHandleSize);
            }
        }

        private static Buffer<double> SamplesToBuffer(IEnumerable<double> samples, params Trait[] traits)
        {
            // The buffer comes from the shared pool, and the optional traits are added to it.
            var buffer = BufferPool.Default.GetBuffer(samples, Unit.None);
            buffer.Traits.UnionWith(traits);
            return buffer;
        }

        /// <summary>
        /// Performs the two-point drag unless we are mirroring the drag, in which case we do special logic.
        /// Then, it calls DragMoveCore on the superclass.
        /// </summary>
        /// <param name="updatedCursorRelativePosition"> The current cursor position during dragging after we've updated the relative
        /// relative values based off of the mouse movement, but NOT mirror action.</param>
        /// <param name="context"> The type of interaction we are doing. </param>
        public void RangeCursorDragMoveCore(Point updatedCursorRelativePosition, object context)
        {
            // Calls the base move directly, bypassing the mirror logic, the right-edge clamp, the
            // left-handle skip and the DragMove event.
            base.OnDragMoveCore(updatedCursorRelativePosition, context);
        }

        /// <summary>
        /// Execute events that should happen when the drag operation starts.
        /// </summary>
        /// <param name="args">
        /// An object that contains event data related to the drag operation.
        /// </param>
        public void OnDragStart(EventArgs args)
        {
            // The args must be a RangeCursorDragEventArgs; another type throws at the cast and
            // null fails when the area is read.
            OnDragStartCore((RangeCursorDragEventArgs)args);
        }

        /// <summary>
        /// This function is to end the dragging process
        /// </summary>
        /// <param name="args">The event args</param>
        public void OnDragComplete(EventArgs args)
        {
            // Null args pass through unchanged to DragCompleted.
            OnDragCompleteCore((RangeCursorDragEventArgs)args);
        }
    }
}
