/*
 * Hosts a debugging item's probe data view inside a templated control and lets the user resize it
 * by dragging top and bottom MoveThumb handles. OnApplyTemplate looks up the template parts and
 * hooks the drag events. Each DragStarted handler records the mouse position, the view's bounds
 * and the drag limits, which the matching DragDelta handler then uses to clamp the mouse offset
 * and set the view's Width and Height. The top handle also moves the hosting adorner vertically,
 * so the top edge follows the mouse while the bottom stays put. The view's minimum size is taken
 * from the size it first gets when loaded, and is taken again when the view model swaps in a new
 * ProbeDataView.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Every template part is optional: each Initialize method checks for null or tolerates a
    /// failed cast, so a template without handles simply gives no resizing.
    /// </summary>
    [TemplatePart(Name = "PART_ProbeDataViewer", Type = typeof(DebuggingProbeDataViewerControl))]
    [TemplatePart(Name = "PART_ResizeHandle_Top", Type = typeof(MoveThumb))]
    [TemplatePart(Name = "PART_ResizeHandle_Bottom", Type = typeof(MoveThumb))]
    internal sealed class DebuggingFlyoutControl : Control
    {
        /// <summary>
        /// Mouse position at the start of a top-handle drag, relative to the adorned element; every
        /// later delta is measured from this point rather than from the previous event.
        /// </summary>
        private SMPoint _startTopDraggingPosition;
        private double _startAdornerYPosition;
        /// <summary>
        /// Clamp limits for the top handle's vertical delta, recomputed at every drag start.
        /// </summary>
        private double _topHandlerMaxDownwardDraggableDistance;
        private double _topHandlerMaxUpwardDraggableDistance;

        private SMPoint _startBottomDraggingPosition;
        private double _bottomHandlerMaxDownwardDraggableDistance;
        private double _bottomHandlerMaxUpwardDraggableDistance;

        /// <summary>
        /// Horizontal clamp limits shared by both handles; whichever drag started last overwrites
        /// them.
        /// </summary>
        private double _maxLeftwardDraggableDistance;
        private double _maxRightwardDraggableDistance;

        /// <summary>
        /// Bounds of the probe data view at drag start; each new size is the start size plus the
        /// clamped delta, so a lost event cannot make the size drift.
        /// </summary>
        private Rect _startDataViewerRect;
        private DebuggingFlyoutAdorner _adorner;
        /// <summary>
        /// The probe data view that has already been sized or hooked, used to avoid subscribing
        /// OnProbeDataViewLoaded twice to the same view.
        /// </summary>
        private FrameworkElement _lastUpdatedProbeDataView;

        static DebuggingFlyoutControl()
        {
            // Makes the control pick up the default style keyed on its own type, which is where
            // the PART_ template parts come from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DebuggingFlyoutControl), new FrameworkPropertyMetadata(typeof(DebuggingFlyoutControl)));
        }

        public DebuggingFlyoutControl(DebuggingItemViewModel debuggingItem)
        {
            DebuggingItem = debuggingItem;
            DataContext = debuggingItem;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;

            if (this.ProbeDataView != null)
            {
                // A view that already has a nonzero size is recorded here, so
                // InitializeProbeDataViewerControl will not hook its Loaded event and will not
                // capture a minimum size from it.
                if (this.ProbeDataView.ActualHeight != 0 || this.ProbeDataView.ActualWidth != 0)
                {
                    this._lastUpdatedProbeDataView = this.ProbeDataView;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="DebuggingItemViewModel"/> that owns this control.
        /// </summary>
        public DebuggingItemViewModel DebuggingItem { get; private set; }

        /// <summary>
        /// Gets the <see cref="DebuggingProbeDataViewerControl"/> that this control holds.
        /// </summary>
        public DebuggingProbeDataViewerControl ProbeDataViewerControl { get; private set; }

        /// <summary>
        /// The view model's probe data view.
        /// </summary>
        private FrameworkElement ProbeDataView { get { return DebuggingItem.ProbeDataView; } }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            InitializeProbeDataViewerControl();
            InitializeTopResizeHandle();
            InitializeBottomResizeHandle();
        }

        private void InitializeProbeDataViewerControl()
        {
            ProbeDataViewerControl = GetTemplateChild("PART_ProbeDataViewer") as DebuggingProbeDataViewerControl;
            // Hooks Loaded only for a view not yet recorded; OnProbeDataViewLoaded then takes the
            // minimum size from the view's first layout.
            if (this.ProbeDataView != null && this._lastUpdatedProbeDataView != this.ProbeDataView)
            {
                ProbeDataView.Loaded += OnProbeDataViewLoaded;
            }
        }

        private void InitializeBottomResizeHandle()
        {
            MoveThumb handle = GetTemplateChild("PART_ResizeHandle_Bottom") as MoveThumb;
            if (handle != null)
            {
                handle.DragDelta += BottomResizeHandleOnDragDelta;
                handle.DragStarted += BottomResizeHandleDragStarted;
                handle.HardSelected = true;
            }
        }

        private void InitializeTopResizeHandle()
        {
            MoveThumb handle = GetTemplateChild("PART_ResizeHandle_Top") as MoveThumb;
            if (handle != null)
            {
                handle.DragDelta += TopResizeHandleOnDragDelta;
                handle.DragStarted += TopResizeHandleDragStarted;
                handle.HardSelected = true;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on Loaded and unsubscribing on Unloaded keeps the view model from
            // holding a handler for a control that has left the visual tree.
            DebuggingItem.PropertyChanged += OnDebuggingItemPropertyChanged;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            DebuggingItem.PropertyChanged -= OnDebuggingItemPropertyChanged;
        }

        private void OnDebuggingItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ProbeDataView can change when e.g. the probe's type has changed. We need
            // to re-wire up the resize behavior when this happens.
            if (e.PropertyName == "ProbeDataView" && this.ProbeDataView != null && this._lastUpdatedProbeDataView != this.ProbeDataView)
            {
                this._lastUpdatedProbeDataView = this.ProbeDataView;
                // Removing the handler before adding it ensures it is attached only once, even if
                // the property changes again before the view loads.
                ProbeDataView.Loaded -= OnProbeDataViewLoaded;
                ProbeDataView.Loaded += OnProbeDataViewLoaded;
            }
        }

        private void OnProbeDataViewLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means the minimum size is taken only once per subscription; later
            // layouts, including resizes, do not change it.
            ProbeDataView.Loaded -= OnProbeDataViewLoaded;
            // Since the control can hold an arbitrarily-sized visual, we need some minimum
            // size for the control, so we use the size that the visual initially gets.
            ProbeDataView.MinHeight = ProbeDataView.ActualHeight;
            ProbeDataView.MinWidth = ProbeDataView.ActualWidth;
        }

        internal void TopResizeHandleDragStarted(object sender, DragStartedEventArgs e)
        {
            // Remembers the adorner's Y so the top edge can be moved by an offset from this fixed
            // start during the drag.
            _startAdornerYPosition = DebuggingFlyoutAdorner.Position.Y;
            _startTopDraggingPosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            _startDataViewerRect = ProbeDataView.GetVisualBoundingRect(this);

            _topHandlerMaxDownwardDraggableDistance = -_startAdornerYPosition;
            _topHandlerMaxUpwardDraggableDistance = DebuggingFlyoutAdorner.TopAvailableHeight + _startAdornerYPosition;

            // The horizontal limits come from the full available width, the mouse X and the
            // adorned element's ActualWidth, and they clamp deltaX in both drag handlers.
            _maxRightwardDraggableDistance = DebuggingFlyoutAdorner.FullAvailableWidth - _startTopDraggingPosition.X + (DebuggingFlyoutAdorner.AdornedElement as FrameworkElement).ActualWidth;
            _maxLeftwardDraggableDistance = _startTopDraggingPosition.X - (DebuggingFlyoutAdorner.AdornedElement as FrameworkElement).ActualWidth;
        }

        internal void TopResizeHandleOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // The offset comes from the mouse position, not from the event's own change, so it is
            // always the total movement since DragStarted.
            SMPoint currentDraggingPoint = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            double deltaX = currentDraggingPoint.X - _startTopDraggingPosition.X;
            double deltaY = currentDraggingPoint.Y - _startTopDraggingPosition.Y;

            // A positive deltaY means downward. Each direction is clamped against its own limit:
            // the downward limit is used as is and the upward limit is negated.
            deltaY = deltaY > 0 ? Math.Min(deltaY, _topHandlerMaxDownwardDraggableDistance) : Math.Max(deltaY, -_topHandlerMaxUpwardDraggableDistance);
            deltaX = deltaX > 0 ? Math.Min(deltaX, _maxRightwardDraggableDistance) : Math.Max(deltaX, -_maxLeftwardDraggableDistance);

            // Only need to adjust Y.
            DebuggingFlyoutAdorner.Position =
                new Point(
                    DebuggingFlyoutAdorner.Position.X,
                    _startAdornerYPosition + Math.Min(deltaY, _startDataViewerRect.Height - ProbeDataView.MinHeight));

            // Need to adjust Height and Width.
            float newWidth = (float)Math.Max(ProbeDataView.MinWidth, _startDataViewerRect.Width + deltaX);
            // Dragging the top edge down shrinks the view, so deltaY is subtracted. Example: start
            // height 200, MinHeight 80, deltaY 150 gives height max(80, 50) = 80, and the adorner
            // moves down by min(150, 200 - 80) = 120, so the bottom edge stays where it was.
            float newHeight = (float)Math.Max(ProbeDataView.MinHeight, _startDataViewerRect.Height - deltaY);
            ProbeDataView.Width = newWidth;
            ProbeDataView.Height = newHeight;
        }

        internal void BottomResizeHandleDragStarted(object sender, DragStartedEventArgs e)
        {
            _startBottomDraggingPosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            _startDataViewerRect = ProbeDataView.GetVisualBoundingRect(this);

            // For the bottom handle the downward room is BottomAvailableHeight less the starting
            // mouse Y, and the upward room is the mouse Y less the adorned element's height.
            _bottomHandlerMaxDownwardDraggableDistance = DebuggingFlyoutAdorner.BottomAvailableHeight - _startBottomDraggingPosition.Y;
            _bottomHandlerMaxUpwardDraggableDistance = _startBottomDraggingPosition.Y - (DebuggingFlyoutAdorner.AdornedElement as FrameworkElement).ActualHeight;

            _maxRightwardDraggableDistance = DebuggingFlyoutAdorner.FullAvailableWidth - _startBottomDraggingPosition.X + (DebuggingFlyoutAdorner.AdornedElement as FrameworkElement).ActualWidth;
            _maxLeftwardDraggableDistance = _startBottomDraggingPosition.X - (DebuggingFlyoutAdorner.AdornedElement as FrameworkElement).ActualWidth;
        }

        internal void BottomResizeHandleOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            SMPoint currentDraggingPoint = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            double deltaX = currentDraggingPoint.X - _startBottomDraggingPosition.X;
            double deltaY = currentDraggingPoint.Y - _startBottomDraggingPosition.Y;

            deltaY = deltaY > 0 ? Math.Min(deltaY, _bottomHandlerMaxDownwardDraggableDistance) : Math.Max(deltaY, -_bottomHandlerMaxUpwardDraggableDistance);
            deltaX = deltaX > 0 ? Math.Min(deltaX, _maxRightwardDraggableDistance) : Math.Max(deltaX, -_maxLeftwardDraggableDistance);

            // Unlike the top handle, the bottom handle leaves the adorner in place and adds deltaY
            // to the height. Example: start height 200 and deltaY -50 give 150, never less than
            // MinHeight.
            float newWidth = (float)Math.Max(ProbeDataView.MinWidth, _startDataViewerRect.Width + deltaX);
            float newHeight = (float)Math.Max(ProbeDataView.MinHeight, _startDataViewerRect.Height + deltaY);
            ProbeDataView.Width = newWidth;
            ProbeDataView.Height = newHeight;
        }

        /// <summary>
        /// The adorner is found by walking up the visual tree on first use and is then cached.
        /// While none is found, each access searches again and returns null.
        /// </summary>
        private DebuggingFlyoutAdorner DebuggingFlyoutAdorner
        {
            get
            {
                if (_adorner == null)
                {
                    _adorner = VisualTreeWalker.FindAncestorOfType<DebuggingFlyoutAdorner>(this);
                }
                return _adorner;
            }
        }
    }
}
