using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Media = System.Windows.Media;
using Shapes = System.Windows.Shapes;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Abstract base class for panels that arrange elements relative to the panel size.
    /// </summary>
    /// <remarks>
    /// Note that to support both standard (measure/arrange) and gradual layout, the
    /// measure pass must call MeasureChild for every child element so it's measured.
    /// </remarks>
    /// <threadsafety static="true" instance="false"/>
    public abstract class RelativePanel : Panel, IDrawable, IGradualRender
    {
        /// <summary>
        /// Named constant so calls that invalidate every child read clearly; ScheduleLayout treats
        /// null as "all children".
        /// </summary>
        private const UIElement InvalidateAllChildren = null;
        /// <summary>
        /// The cap keeps layout-state preparation from looping forever when PrepareLayout keeps
        /// invalidating itself.
        /// </summary>
        private const int RecalculateLimit = 4;
        private readonly ScopedVariable<string> _scheduleReason = new ScopedVariable<string>("Schedule Reason");
        private readonly ScopedFlag _preparingLayout = new ScopedFlag("Preparing Layout");
        private readonly ReverseChildrenCollection _allChildren;
        private readonly LayoutUpdateAction _pendingLayout;
        private Size _lastAvailableMeasureSize;
        private object _previousLayoutState;
        private object _currentLayoutState;
        private bool _recalculateLayout;
        private string _logCategory;

        #region Attached Properties

        /// <summary>
        /// Identifies the RelativeWidth attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeWidthProperty =
            DependencyProperty.RegisterAttached("RelativeWidth", typeof(double), typeof(RelativePanel),
                new PropertyMetadata(double.NaN, OnLayoutPropertyChanged),
                DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the RelativeHeight attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeHeightProperty =
            DependencyProperty.RegisterAttached("RelativeHeight", typeof(double), typeof(RelativePanel),
                new PropertyMetadata(double.NaN, OnLayoutPropertyChanged),
                DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the RelativeHorizontalPosition attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeHorizontalPositionProperty =
            DependencyProperty.RegisterAttached("RelativeHorizontalPosition", typeof(double), typeof(RelativePanel),
                new PropertyMetadata(0.0, OnLayoutPropertyChanged),
                DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the RelativeVerticalPosition attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeVerticalPositionProperty =
            DependencyProperty.RegisterAttached("RelativeVerticalPosition", typeof(double), typeof(RelativePanel),
                new PropertyMetadata(0.0, OnLayoutPropertyChanged),
                DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the RelativeHorizontalAlignment attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeHorizontalAlignmentProperty =
            DependencyProperty.RegisterAttached("RelativeHorizontalAlignment", typeof(RelativeAlignment),
                typeof(RelativePanel),
                new PropertyMetadata(RelativeAlignment.Near, OnLayoutPropertyChanged));

        /// <summary>
        /// Identifies the RelativeVerticalAlignment attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeVerticalAlignmentProperty =
            DependencyProperty.RegisterAttached("RelativeVerticalAlignment", typeof(RelativeAlignment),
                typeof(RelativePanel),
                new PropertyMetadata(RelativeAlignment.Near, OnLayoutPropertyChanged));

        /// <summary>
        /// Identifies the RelativeOrientation attached property.
        /// </summary>
        public static readonly DependencyProperty RelativeOrientationProperty =
            DependencyProperty.RegisterAttached("RelativeOrientation", typeof(RelativeOrientation),
                typeof(RelativePanel),
                new UIPropertyMetadata(RelativeOrientation.Perpendicular, OnLayoutPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNullToNone<RelativeOrientation>));

        /// <summary>
        /// Gets the relative width of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative width.</returns>
        public static double GetRelativeWidth(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(RelativeWidthProperty);
        }

        /// <summary>
        /// Sets the relative width of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative width.</param>
        public static void SetRelativeWidth(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeWidthProperty, value);
        }

        /// <summary>
        /// Gets the relative height of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative height.</returns>
        public static double GetRelativeHeight(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(RelativeHeightProperty);
        }

        /// <summary>
        /// Sets the relative height of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative height.</param>
        public static void SetRelativeHeight(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeHeightProperty, value);
        }

        /// <summary>
        /// Gets the relative horizontal position of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative horizontal position.</returns>
        public static double GetRelativeHorizontalPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(RelativeHorizontalPositionProperty);
        }

        /// <summary>
        /// Sets the relative horizontal position of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative horizontal position.</param>
        public static void SetRelativeHorizontalPosition(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeHorizontalPositionProperty, value);
        }

        /// <summary>
        /// Gets the relative vertical position of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative vertical position.</returns>
        public static double GetRelativeVerticalPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(RelativeVerticalPositionProperty);
        }

        /// <summary>
        /// Sets the relative vertical position of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative vertical position.</param>
        public static void SetRelativeVerticalPosition(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeVerticalPositionProperty, value);
        }

        /// <summary>
        /// Gets the relative horizontal alignment of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative horizontal alignment.</returns>
        public static RelativeAlignment GetRelativeHorizontalAlignment(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RelativeAlignment)element.GetValue(RelativeHorizontalAlignmentProperty);
        }

        /// <summary>
        /// Sets the relative horizontal alignment of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative horizontal alignment.</param>
        public static void SetRelativeHorizontalAlignment(UIElement element, RelativeAlignment value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Gets the relative vertical alignment of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative vertical alignment.</returns>
        public static RelativeAlignment GetRelativeVerticalAlignment(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RelativeAlignment)element.GetValue(RelativeVerticalAlignmentProperty);
        }

        /// <summary>
        /// Sets the relative vertical alignment of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative vertical alignment.</param>
        public static void SetRelativeVerticalAlignment(UIElement element, RelativeAlignment value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeVerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Gets the relative orientation of the specified element.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The relative orientation.</returns>
        public static RelativeOrientation GetRelativeOrientation(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RelativeOrientation)element.GetValue(RelativeOrientationProperty);
        }

        /// <summary>
        /// Sets the relative orientation of the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The relative orientation.</param>
        public static void SetRelativeOrientation(UIElement element, RelativeOrientation value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RelativeOrientationProperty, value);
        }

        #endregion

        #region public Dependency Properties

        /// <summary>
        /// Identifies the LayoutOnArrange dependency property.
        /// </summary>
        public static readonly DependencyProperty LayoutOnArrangeProperty =
            DependencyProperty.Register("LayoutOnArrange", typeof(bool), typeof(RelativePanel),
                new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value indicating whether this panel layout on arrange
        /// even when it's not visible.
        /// </summary>
        public bool LayoutOnArrange
        {
            get { return (bool)GetValue(LayoutOnArrangeProperty); }
            set { SetValue(LayoutOnArrangeProperty, value); }
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when child elements of this panel are being measured or arranged.
        /// </summary>
        public event EventHandler LayoutChanging;

        /// <summary>
        /// Raises the <see cref="LayoutChanging"/> event.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// If you were deriving from <see cref="RelativePanel"/> and intending to
        /// override OnLayoutChanging(EventArgs) then call
        /// base.OnLayoutChanging(e) in your implementation.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="e"/> is <see langword="null"/>
        /// </exception>
        protected virtual void OnLayoutChanging([NIValidatedNotNull] EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            LayoutChanging?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when we should no longer prepare to do rendering.
        /// </summary>
        /// <remarks>
        /// This event is raised right before ArrangeOverride and also when we get new
        /// children or notice a change to one of our children's layout.  It can be safely
        /// raised more than once this way.
        /// </remarks>
        public event EventHandler Invalidated;

        /// <summary>
        /// Raises the <see cref="Invalidated"/> event.
        /// </summary>
        /// <param name="e">
        /// The data for the event.
        /// If you were deriving from <see cref="RelativePanel"/> and intending to
        /// override OnInvalidated(EventArgs) then call
        /// base.OnInvalidated(e) in your implementation.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="e"/> is <see langword="null"/>
        /// </exception>
        protected virtual void OnInvalidated([NIValidatedNotNull] EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            Invalidated?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RelativePanel"/> class.
        /// </summary>
        protected RelativePanel()
        {
            _allChildren = ReverseChildrenCollection.ForAllChildren(this);
            _pendingLayout = new LayoutUpdateAction(this);
            Loaded += (a, b) =>
            {
                // The first layout after loading, or after becoming visible, covers all children
                // because any scheduled layout was dropped while hidden.
                using (_scheduleReason.TrySetValue(" after Loaded.")) ScheduleLayout(null, false);
            };
            IsVisibleChanged += (a, b) =>
            {
                if (IsVisible)
                    using (_scheduleReason.TrySetValue(" after IsVisible changed.")) ScheduleLayout(null, false);
            };
        }

        /// <inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            string typeName = GetType().GetDisplayName();
            return "{0}: Children={1}".FormatWithCurrentCulture(typeName, InternalChildren.Count);
        }

        /// <summary>
        /// Attempts to get the last size provided to this panel as an available
        /// size for measure.
        /// </summary>
        /// <param name="panel">The panel to check for the last available size or <see langword="null"/>.</param>
        /// <param name="lastAvailableSize">The last available size if one was found.</param>
        /// <returns>
        /// <see langword="true"/> if the last available size was properly constrained on any finite
        /// dimension; otherwise, <see langword="false"/>.
        /// </returns>
        /// <remarks>
        /// <see paramref="panel"/> will be ignored if it is <see langword="null"/>.
        /// </remarks>
        public static bool TryGetLastAvailableFiniteSize(RelativePanel panel, out Size lastAvailableSize)
        {
            lastAvailableSize = panel != null ? panel._lastAvailableMeasureSize : Size.Empty;
            // Width and height are summed, so one finite positive dimension is enough only if the
            // other is finite too. Example: 0 x 200 gives 200 and returns true. 300 x Infinity
            // gives Infinity and returns false. Size.Empty has negative infinite dimensions, so a
            // null panel or one never measured gives false.
            double extent = lastAvailableSize.Width + lastAvailableSize.Height;
            return extent > 0 && !extent.IsSpecialValue();
        }

        #region Protected Methods

        /// <summary>
        /// Prepares the layout state for the next layout pass.
        /// </summary>
        /// <param name="previousState">The previous layout state or <see langword="null"/>.</param>
        /// <returns>The new layout state.</returns>
        protected abstract object PrepareLayout(object previousState);

        /// <summary>
        /// Performs layout of the specified children.
        /// </summary>
        /// <param name="children">The children to lay out.</param>
        /// <param name="panelSize">The size of this panel.</param>
        /// <param name="layoutState">The current layout state.</param>
        protected abstract void PerformLayout(IEnumerable<UIElement> children, Size panelSize, object layoutState);

        /// <summary>
        /// Measures the children of a <see cref="RelativePanel"/> in anticipation of arranging them during
        /// the <see cref="ArrangeOverride(System.Windows.Size)"/> pass.
        /// </summary>
        /// <param name="availableSize">
        /// The maximum space that should be available to each child element.
        /// An infinite value indicates that the panel will size to whatever content is available.
        /// </param>
        /// <returns>
        /// The size requirements (which may differ from <paramref name="availableSize"/>) for this panel
        /// when given <paramref name="availableSize"/> to work with.
        /// </returns>
        /// <remarks>
        /// If a panel is container for its children, then it should do <see cref="UIElement.Measure"/>
        /// on each child element, and derive the panel's desired size from size calculations on those
        /// children. The general principle is that these two steps cover all the nominal elements of
        /// a layout cycle: one element determines how it wants to delegate screen space to its children,
        /// individual children each measure themselves, and then allocate overall how much space the
        /// parent requires.  Also it's valid for containers to consider extra information (last child
        /// added, child with focus, highest priority child, etc) - some panels will not give equal
        /// amount to every child.
        /// </remarks>
        protected override Size MeasureOverride(Size availableSize)
        {
            // This is recorded for TryGetLastAvailableFiniteSize before anything else, so it holds
            // even if a child measure throws.
            _lastAvailableMeasureSize = availableSize;
            // LayoutChanging may change the children, so it is raised before the children are
            // measured.
            OnLayoutChanging(false);
            foreach (UIElement child in InternalChildren)
            {
                MeasureChild(child, availableSize);
            }
            // The layout state is rebuilt after measuring, because preparation may depend on the
            // children's new desired sizes.
            ClearLayoutState(" after Measure");
            object layoutState = GetLayoutState();
            return CalculateDesiredSize(availableSize, layoutState);
        }

        /// <summary>
        /// Arranges the content of a <see cref="RelativePanel"/> element.
        /// </summary>
        /// <param name="finalSize">
        /// The actual <see cref="Size"/> of the panel computed in the parent's layout system.
        /// The panel positions its own content based on this size.
        /// </param>
        /// <returns>The actual <see cref="Size"/> used.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            return DoLayout(finalSize);
        }

        /// <inheritdoc cref="Panel.CreateUIElementCollection"/>
        protected override UIElementCollection CreateUIElementCollection(FrameworkElement logicalParent)
        {
            return new RelativePanelUIElementCollection(this, logicalParent);
        }

        /// <inheritdoc cref="FrameworkElement.GetLayoutClip"/>
        protected override Media.Geometry GetLayoutClip(Size layoutSlotSize)
        {
            if (!ClipToBounds)
                return null;
            var layoutState = GetLayoutState();
            return new RectangleGeometry(GetPanelBounds(layoutSlotSize, layoutState));
        }

        /// <summary>
        /// Gets the panel bounds for clipping.
        /// </summary>
        /// <param name="panelSize">The auto size of this panel.</param>
        /// <param name="layoutState">The layout state of this panel.</param>
        protected virtual Rect GetPanelBounds(Size panelSize, object layoutState)
        {
            return new Rect(panelSize);
        }

        /// <summary>
        /// Calculates the desired size for this panel.
        /// </summary>
        /// <param name="availableSize">The available size.</param>
        /// <param name="layoutState">The current layout state.</param>
        protected virtual Size CalculateDesiredSize(Size availableSize, object layoutState)
        {
            Size desiredSize = new Size();
            foreach (UIElement child in InternalChildren)
            {
                desiredSize = MathUtility.Max(desiredSize, child.DesiredSize);
            }
            // Example: the largest child widths and heights of 10.2 and 7.5 give 11 x 8, so
            // fractional sizes do not cause rounding churn.
            return MathUtility.Ceiling(desiredSize);
        }

        /// <summary>
        /// Method called to measure a child.
        /// </summary>
        /// <param name="child">The child being measured.</param>
        /// <param name="availableSize">The allocated size for the child.</param>
        protected virtual void MeasureChild([NIValidatedNotNull] UIElement child, Size availableSize)
        {
            // A null from ConfineMeasureSize means the child is measured with infinite space, so
            // DesiredSize is its natural size.
            Size constrainedSize = ConfineMeasureSize(child).GetValueOrDefault(MathUtility.InfiniteSize);
            child.Measure(constrainedSize);
        }

        /// <summary>
        /// Method called to arrange a child.
        /// </summary>
        /// <param name="child">The child being arranged.</param>
        /// <param name="panelSize">The size of this panel.</param>
        /// <param name="layoutState">The current layout state.</param>
        protected virtual void ArrangeChild([NIValidatedNotNull] UIElement child, Size panelSize, object layoutState)
        {
            double relativeWidth = GetRelativeWidth(child);
            double relativeHeight = GetRelativeHeight(child);
            ArrangeChildCore(child, panelSize, relativeWidth, relativeHeight, null);
        }

        /// <summary>
        /// Gets the collection of children related to the specified child.
        /// </summary>
        /// <param name="child">The child for which related layout children are required.</param>
        /// <returns>The related layout children.</returns>
        /// <remarks>
        /// The layout for a related child must be performed in order to properly layout the child.
        /// </remarks>
        protected virtual ICollection<UIElement> GetRelatedLayoutChildren(UIElement child)
        {
            return null;
        }

        /// <summary>
        /// Schedules a layout pass during Measure for the specified child or all children, and,
        /// optionally, a subsequent layout pass during Arrange.
        /// </summary>
        /// <param name="child">The single child that needs measuring or <see langword="null"/> for all.</param>
        /// <param name="arrange">
        /// <see langword="true"/> to also invalidate the child for Arrange, which updates the transform;
        /// otherwise, <see langword="false"/>.
        /// </param>
        /// <summary>Schedules a layout of all children.</summary>
        protected void ScheduleLayout()
        {
            ScheduleLayout(null, false);
        }

        protected void ScheduleLayout(UIElement child, bool arrange)
        {
            // A null child means every child, so ScheduleLayout(InvalidateAllChildren, ...) takes
            // this branch.
            if (child == null)
            {
                _pendingLayout.State.InvalidateAll();
            }
            else if (_pendingLayout.State.Invalidate(child, arrange))
            {
                var childLayoutChildren = GetRelatedLayoutChildren(child);
                if (childLayoutChildren != null && childLayoutChildren.Count > 0)
                    _pendingLayout.State.Invalidate(childLayoutChildren, arrange);
            }
            // Scheduling is always set up, even when nothing new was invalidated, so earlier
            // invalidations still get a pass.
            _pendingLayout.ChangeUpdateAction(PerformScheduledLayout);
        }

        /// <summary>
        /// Resets the layout state and causes a complete recalculation
        /// during the next measure or arrange pass.
        /// </summary>
        protected void ResetLayoutState()
        {
            InvalidateDebugBounds();
            ClearLayoutState(null);
            using (_scheduleReason.TrySetValue(" after layout state reset."))
                ScheduleLayout(InvalidateAllChildren, true);
        }

        /// <summary>
        /// Gets the layout state for the panel or null if the layout state has
        /// not yet been determined for the current pass.
        /// </summary>
        /// <returns>The layout state or null.</returns>
        protected object TryGetLayoutState()
        {
            return _currentLayoutState;
        }

        /// <summary>
        /// Updates the render transform of the specified child if it isn't the same as the specified matrix.
        /// </summary>
        /// <param name="child">The child being transformed.</param>
        /// <param name="matrix">The matrix containing the shared transform.</param>
        /// <returns><see langword="true"/> if the child was occluded; otherwise, <see langword="false"/>.</returns>
        protected bool UpdateTransform([NIValidatedNotNull] UIElement child, Media.Matrix matrix)
        {
            // The parameter is marked not-null but is still checked. A null child logs a warning
            // and counts as not occluded.
            if (child == null)
            {
                Log.Warning(LogCategory, "Ignoring call to UpdateTransform on null child element.");
                return false;
            }
            MatrixTransform matrixTransform = child.RenderTransform as MatrixTransform;
            bool occluded;
            if (matrixTransform == null)
                occluded = SetRenderTransform(child, matrix, false);
            else if (matrixTransform.IsFrozen)
                occluded = SetRenderTransform(child, matrix, matrixTransform.Matrix.IsIdentity);
            else if (matrixTransform.Matrix != matrix)
            {
                Log.Verbose(LogCategory, "Updating position transform on child '{0}' with {1}.", Log.Format(child), matrix);
                // The result reports whether the child was previously occluded, meaning it had a
                // zero matrix, and is now being given a real position.
                occluded = matrixTransform.Matrix == MathUtility.ZeroMatrix;
                matrixTransform.Matrix = matrix;
            }
            else
                occluded = false;
            return occluded;
        }

        /// <summary>
        /// Callback invoked when an attached RelativeLayout property is changed on a child element.
        /// </summary>
        /// <param name="d">The element the property is attached to.</param>
        /// <param name="e">The <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Matches delegate definition.")]
        protected static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement child;
            RelativePanel panel;
            if (GetPanelChild(d, out child, out panel))
            {
                // Without a prepared state there is nothing to update incrementally, and the next
                // GetLayoutState will see the new value.
                var layoutState = panel._currentLayoutState;
                if (layoutState != null)
                    panel.OnLayoutPropertyChanged(child, e, layoutState);
            }
        }

        /// <summary>
        /// Callback invoked when an attached RelativeLayout property is changed on a child element of a panel
        /// with a valid layout state.
        /// </summary>
        /// <param name="child">The element the property is attached to.</param>
        /// <param name="e">The <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
        /// <param name="layoutState">The layout state of the parent panel.</param>
        protected virtual void OnLayoutPropertyChanged(
            [NIValidatedNotNull] UIElement child, DependencyPropertyChangedEventArgs e, object layoutState)
        {
            // With arrange invalid, a full arrange is already coming and will pick up the change,
            // so scheduling partial layout would only duplicate work.
            if (!IsArrangeValid)
                return;
            // Only width and height changes also re-arrange the child, because they change its
            // arrange size. Position and alignment changes affect only the layout or transform
            // pass.
            bool arrange = e.Property == RelativeWidthProperty || e.Property == RelativeHeightProperty;
            string reason = GetLayoutPropertyChangeScheduleReason(child, e);
            using (_scheduleReason.TrySetValue(reason))
                ScheduleLayout(child, arrange);
        }

        #endregion

        /// <inheritdoc cref="FrameworkElement.OnPropertyChanged"/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // The log category comes from the element's name, so a name change drops the cached
            // value and it is rebuilt lazily.
            if (e.Property == NameProperty)
                _logCategory = null;
        }

        #region IDrawable

        void IDrawable.ArrangeForRender(Size finalSize)
        {
            Log.Info(LogCategory, "Performing arrange for render with size of {0}.", finalSize);
            // Since we're arranging children on our own and operating under the assumption that our
            // container will provide our provided and final size, we have to subtract out margins
            // for the purposes of the render.
            Thickness containerMargin = Margin;
            // Margins are subtracted here because this path bypasses WPF's own arrange, which
            // would normally remove them. Example: a 100 x 50 size with a margin of 5 on every
            // side gives 90 x 40. The result never goes below zero.
            Size panelSize = ApplyMargin(CartesianEdge.None, containerMargin, finalSize, false);
            AbortOperation abortOperation;
            // Arranging a drawable child for render may itself schedule more layout on this panel.
            // DoLayout is repeated until no scheduled layout remains pending, so the later Render
            // call draws a settled layout.
            do
            {
                DoLayout(panelSize);
                abortOperation = _pendingLayout.CurrentOperation;
            }
            while (abortOperation.CanAbort && (LayoutOnArrange || IsVisible || RenderingToHiddenBitmap()));
        }

        void IDrawable.Render(DrawingContext drawingContext)
        {
            Log.Info(LogCategory, "Rendering {0} children into drawing context.", typeof(IDrawable));
            Thickness margin = Margin;
            // Two transforms are pushed for the whole panel and each child pushes one more. The
            // pops after the loop must match these two pushes, or later drawing in the same
            // context would be offset.
            drawingContext.PushTransform(RenderTransform);
            drawingContext.PushTransform(new TranslateTransform(margin.Left, margin.Top));
            int rendered = 0;
            foreach (UIElement child in InternalChildren)
            {
                var drawable = child as IDrawable;
                if (drawable == null)
                {
                    Log.Verbose(LogCategory, "Ignoring non-{0} child '{1}'.", typeof(IDrawable), Log.Format(child));
                    continue;
                }
                // Collapsed and hidden children are both skipped, because only Visible passes.
                if (child.Visibility != Visibility.Visible)
                {
                    Log.Verbose(LogCategory, "Ignoring {0} child '{1}'.", child.Visibility, Log.Format(child));
                    continue;
                }

                Transform transform = child.RenderTransform;
                Media.Matrix transformMatrix = transform.Value;
                // A zero matrix is the transform used for an occluded child, so such children are
                // skipped rather than drawn collapsed to a point.
                if (transformMatrix == MathUtility.ZeroMatrix)
                {
                    Log.Verbose(LogCategory, "Ignoring occluded child '{0}'.", Log.Format(child));
                    continue;
                }

                Log.Verbose(LogCategory, "Rendering child '{0}' at {1}.", Log.Format(child), transformMatrix);
                drawingContext.PushTransform(transform);
                drawable.Render(drawingContext);
                drawingContext.Pop();
                ++rendered;
            }
            drawingContext.Pop();
            drawingContext.Pop();
            Log.Verbose(LogCategory, "Rendered {0} visible {1} child{2} into drawing context.",
                rendered, typeof(IDrawable), Log.Plural(rendered, "ren"));
        }

        #endregion

        #region IGradualRender

        bool IGradualRender.DoRenderWork()
        {
            // The panel is dirty while a scheduled layout is still pending or its arrange is
            // invalid. Every gradual child still gets its DoRenderWork call because |= does not
            // short-circuit, so all children make progress in the same round.
            bool isDirty = _pendingLayout.CurrentOperation.CanAbort || !IsArrangeValid;
            foreach (var gradualRender in InternalChildren.OfType<IGradualRender>())
                isDirty |= gradualRender.DoRenderWork();
            return isDirty;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the log category for panel log messages.
        /// </summary>
        internal string LogCategory
        {
            get
            {
                if (_logCategory == null)
                    _logCategory = Log.Format(this).ToString();
                return _logCategory;
            }
        }

        /// <summary>
        /// Logs a verbose message about the property change specified.
        /// </summary>
        /// <param name="child">The child element notifying the panel of the change.</param>
        /// <param name="e">The arguments for the property change.</param>
        internal void LogPropertyChange(UIElement child, DependencyPropertyChangedEventArgs e)
        {
            Log.Verbose(LogCategory, "{0} property changed on child '{1}'.", e.Property.Name, Log.Format(child));
        }

        /// <summary>
        /// Gets the relative panel and child from the callback objects.
        /// </summary>
        /// <typeparam name="TPanel">The specific type of panel required.</typeparam>
        /// <param name="d">The sender delcared in the callback.</param>
        /// <param name="child">The property sender cast to <see cref="UIElement"/>.</param>
        /// <param name="panel">The parent of the property sender cast to <typeparamref name="TPanel"/>.</param>
        /// <returns><see langword="true"/> if found; otherwise, <see langword="false"/>.</returns>
        internal static bool GetPanelChild<TPanel>(DependencyObject d, out UIElement child, out TPanel panel)
            where TPanel : RelativePanel
        {
            child = d as UIElement;
            // The visual parent is used, so a child belongs to the panel whose visual tree holds
            // it.
            panel = VisualTreeHelper.GetParent(d) as TPanel;
            return child != null && panel != null;
        }

        /// <summary>
        /// Gets the pair of the value and alignment for the horizontal position of
        /// a relative element.
        /// </summary>
        /// <param name="child">The relative child element.</param>
        /// <param name="isInverted">Indicates the direction of positioning.</param>
        /// <returns>The horizontal position value and alignment.</returns>
        internal static Pair<double, RelativeAlignment> GetPrimaryPosition(UIElement child, bool isInverted)
        {
            RelativeAlignment relativeAlignment = GetRelativeHorizontalAlignment(child);
            double relativeValue = GetRelativeHorizontalPosition(child);
            if (isInverted)
            {
                // Inversion mirrors the position across the panel. Example: 0.2 becomes 0.8, and
                // Near alignment becomes its inverse.
                relativeValue = 1.0 - relativeValue;
                relativeAlignment = relativeAlignment.Invert();
            }
            return Create.Pair(relativeValue, relativeAlignment);
        }

        internal static void OnAttachedLayoutStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement child;
            RelativePanel panel;
            if (GetPanelChild(d, out child, out panel))
            {
                OnLayoutPropertyChanged(child, e);
                // Properties that feed the layout state need a full rebuild, not the per-child
                // scheduling done by OnLayoutPropertyChanged.
                panel.ResetLayoutState();
            }
        }

        /// <summary>
        /// Gets the arrange size of the child in the panel.
        /// </summary>
        /// <param name="child">The child to arrange.</param>
        /// <param name="panelSize">The panel size.</param>
        /// <returns>The arrange size of the child.</returns>
        /// <remarks>
        /// Also measures the child if <see cref="UIElement.IsMeasureValid"/> is <see langword="false"/>.
        /// </remarks>
        internal Size GetChildArrangeSize(UIElement child, Size panelSize)
        {
            double relativeWidth = GetRelativeWidth(child);
            double relativeHeight = GetRelativeHeight(child);
            return GetChildArrangeSize(child, panelSize, relativeWidth, relativeHeight);
        }

        /// <summary>
        /// Gets the arrange size of the child in the panel.
        /// </summary>
        /// <param name="child">The child to arrange.</param>
        /// <param name="panelSize">The panel size.</param>
        /// <param name="relativeWidth">The relative width of the child.</param>
        /// <param name="relativeHeight">The relative height of the child.</param>
        /// <returns>The arrange size of the child.</returns>
        /// <remarks>
        /// Also measures the child if <see cref="UIElement.IsMeasureValid"/> is <see langword="false"/>.
        /// </remarks>
        internal Size GetChildArrangeSize(UIElement child, Size panelSize, double relativeWidth, double relativeHeight)
        {
            // This method is called from arrange and scheduled paths as well, where the child may
            // not have been measured since it was invalidated.
            if (!child.IsMeasureValid)
                MeasureChild(child, panelSize);
            Size arrangeSize = child.DesiredSize;
            // NaN, the default, means "use the measured size" on that axis. Example: a panel 200
            // wide with a RelativeWidth of 0.25 arranges the child 50 wide, whatever its
            // DesiredSize is.
            if (!double.IsNaN(relativeWidth))
                arrangeSize.Width = panelSize.Width * relativeWidth;
            if (!double.IsNaN(relativeHeight))
                arrangeSize.Height = panelSize.Height * relativeHeight;
            return arrangeSize;
        }

        /// <summary>
        /// Arranges the specified child with the specified relative width and height values.
        /// </summary>
        /// <param name="child">The child to arrange.</param>
        /// <param name="panelSize">The panel size.</param>
        /// <param name="relativeWidth">The relative width to arrange the child with.</param>
        /// <param name="relativeHeight">The relative height to arrange the child with.</param>
        /// <param name="layoutInfoState">The layout info state set if the child should update render transform on demand.</param>
        internal void ArrangeChildCore(
            UIElement child, Size panelSize, double relativeWidth, double relativeHeight, object layoutInfoState)
        {
            Size arrangeSize = GetChildArrangeSize(child, panelSize, relativeWidth, relativeHeight);
            ArrangeChildCore(child, arrangeSize, layoutInfoState);
        }

        /// <summary>
        /// Arranges the specified child to the specified size taking various aspects and options
        /// specified by the relative panel child properties into account.
        /// </summary>
        /// <param name="child">The child to arrange.</param>
        /// <param name="arrangeSize">The size to arrange the child to.</param>
        /// <param name="layoutInfoState">The layout info state set if the child should update render transform on demand.</param>
        internal void ArrangeChildCore(UIElement child, Size arrangeSize, object layoutInfoState)
        {
            // The layout info is attached before arranging so the child can read it while it is
            // being arranged.
            if (layoutInfoState != null)
            {
                var layoutInfo = new RelativePanelLayoutInfo(new Rect(arrangeSize), layoutInfoState);
                RelativeScalePanel.SetLayoutInfo(child, layoutInfo);
            }

            var drawable = child as IDrawable;
            // Drawable children are sized for off-screen rendering without a WPF arrange, so
            // RenderSize is set here by hand. GetStandardMatrix and later render transforms rely
            // on that size.
            if (drawable != null && Drawable.GetPrepareForRender(this) && !RenderingToHiddenBitmap())
            {
                drawable.ArrangeForRender(arrangeSize);
                child.RenderSize = arrangeSize;
            }
            else
            {
                child.Arrange(new Rect(arrangeSize));
            }
        }

        /// <summary>
        /// Gets the margins from the child if it is a framework element.
        /// </summary>
        /// <param name="child">The child whose margins are needed.</param>
        /// <returns>The margins of the child or zero.</returns>
        internal static Thickness GetChildMargin(UIElement child)
        {
            var framework = child as FrameworkElement;
            return framework != null ? framework.Margin : default(Thickness);
        }

        /// <summary>
        /// Gets the width or height of the specified size depending on the given edge.
        /// </summary>
        /// <param name="edge">The containing relative edge of the panel the specified size represents.</param>
        /// <param name="size">The size to get the width or height from.</param>
        /// <returns>
        /// <paramref name="size"/> with <see cref="Size.Width"/> and <see cref="Size.Height"/> exchanged
        /// for <see cref="CartesianEdge.VerticalNear"/> or <see cref="CartesianEdge.VerticalFar"/>.
        /// </returns>
        internal static Size GetEdgeOrientedSize(CartesianEdge edge, Size size)
        {
            return edge.IsHorizontal() ? size : new Size(size.Height, size.Width);
        }

        /// <summary>
        /// Inflates <paramref name="size"/> by the specified change amounts.
        /// </summary>
        /// <param name="size">The size to change.</param>
        /// <param name="widthChange">The amount of change to the width.</param>
        /// <param name="heightChange">The amount of change to the height.</param>
        /// <returns>The new size calculated by changing the width and height of <paramref name="size"/>.</returns>
        internal static Size Inflate(Size size, double widthChange, double heightChange)
        {
            // Each dimension is clamped to zero, so shrinking never produces a negative size.
            // Example: a width of 10 shrunk by 25 gives 0.
            return new Size(Math.Max(0, size.Width + widthChange), Math.Max(0, size.Height + heightChange));
        }

        /// <summary>
        /// Increases or decreases the dimensions of the specified size based on the specified
        /// thickness and edge.
        /// </summary>
        /// <param name="edge">The edge to which the thickness is applied.</param>
        /// <param name="margin">The thickness to apply.</param>
        /// <param name="size">The size to increase or decrease.</param>
        /// <param name="increase">
        /// <see langword="true"/> to increase the dimensions of the size; otherwise,
        /// <see langword="false"/> to decrease.
        /// </param>
        /// <returns>The new size.</returns>
        internal static Size ApplyMargin(CartesianEdge edge, Thickness margin, Size size, bool increase)
        {
            double hMargin = margin.Left + margin.Right;
            double vMargin = margin.Top + margin.Bottom;
            double weight = increase ? 1.0 : -1.0;
            double hChange = weight * hMargin;
            double vChange = weight * vMargin;
            switch (edge)
            {
                default:
                case CartesianEdge.None:
                case CartesianEdge.HorizontalNear:
                case CartesianEdge.HorizontalFar:
                    return Inflate(size, hChange, vChange);
                case CartesianEdge.VerticalNear:
                case CartesianEdge.VerticalFar:
                    // On a vertical edge the size is measured along the other axis, so horizontal
                    // and vertical margin amounts swap places.
                    return Inflate(size, vChange, hChange);
            }
        }

        /// <summary>
        /// Gets the position offset from the specified margin given the rotation angle.
        /// </summary>
        /// <param name="margin">The margin that is being used to position a child.</param>
        /// <param name="rotationAngle">The rotation angle (0, -90, 90, 180, 270).</param>
        /// <returns>The position offset from the specified margin.</returns>
        internal static Point MarginHack(Thickness margin, double rotationAngle)
        {
            switch ((int)rotationAngle)
            {
                case 0:
                    return new Point(0.0, -margin.Bottom - margin.Top);
                case -90:
                    return new Point(-margin.Bottom - margin.Left,
                        margin.Right - margin.Top);
                case 180:
                    return new Point(margin.Right - margin.Left, margin.Bottom - margin.Top);
                case 270:
                    return new Point(-margin.Bottom - margin.Left, margin.Right - margin.Top);
                case 90:
                    return new Point(margin.Bottom - margin.Left, margin.Left - margin.Top);
                default:
                    return default(Point);
            }
        }

        internal static Media.Matrix GetStandardMatrix(
            UIElement child, double rotationAngle, Point containerOffset, Point absolutePosition, Point alignmentFactor)
        {
            Size renderSize = child.RenderSize;
            Media.Matrix matrix = Media.Matrix.Identity;
            // The child is centered on the origin first so the rotation turns it about its center.
            // The translation then moves its rotated bounding box so that alignmentFactor picks
            // the anchor. Example: a factor of 0.5 centers the box on containerOffset plus
            // absolutePosition, and 0 puts its near edge there.
            matrix.Translate(renderSize.Width / -2.0, renderSize.Height / -2.0);
            Media.Matrix rotationMatrix = MathUtility.CreateRotationMatrix(rotationAngle);
            Size rotatedSize = rotationMatrix.Transform(renderSize);
            rotationMatrix.Translate(
                containerOffset.X + absolutePosition.X - alignmentFactor.X * rotatedSize.Width + rotatedSize.Width / 2.0,
                containerOffset.Y + absolutePosition.Y - alignmentFactor.Y * rotatedSize.Height + rotatedSize.Height / 2.0);
            return MathUtility.Multiply(matrix, rotationMatrix);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Stretched shapes other than Rectangle and Ellipse are measured tiny along any axis that
        /// has a relative size. They are measured at their stroke thickness, or at least 1, so the
        /// desired size they report does not inflate the panel's desired size. The relative size
        /// then decides the arranged size. Example: a stretched Path with a stroke of 3 and a
        /// RelativeWidth of 0.5 is measured at 3 wide.
        /// </summary>
        private static Size? ConfineMeasureSize(UIElement child)
        {
            var shape = child as Shapes.Shape;
            if (shape == null ||
                shape is Shapes.Rectangle ||
                shape is Shapes.Ellipse ||
                shape.Stretch == Stretch.None)
                return null;
            var relativeWidth = GetRelativeWidth(child);
            var relativeHeight = GetRelativeHeight(child);
            var extent = Math.Max(1, shape.StrokeThickness);
            return new Size(double.IsNaN(relativeWidth) ? double.PositiveInfinity : extent,
                double.IsNaN(relativeHeight) ? double.PositiveInfinity : extent);
        }

        private bool SetRenderTransform(UIElement child, Media.Matrix matrix, bool initializing)
        {
            // An identity matrix leaves the existing transform in place and never reports
            // occlusion, because an untransformed child needs no position transform.
            if (matrix.IsIdentity)
                return false;
            if (initializing && Log.IsVerboseEnabled)
                Log.Verbose(LogCategory, "Initializing position transform on child '{0}' with {1}.", Log.Format(child), matrix);
            else if (!initializing && Log.IsWarningEnabled)
                Log.Warning(LogCategory, "Replacing existing transform {0} on child '{1}' with {2}.", child.RenderTransform, Log.Format(child), matrix);
            MatrixTransform mat = new MatrixTransform(matrix);
            child.RenderTransform = mat;
            return true;
        }

        private void ClearLayoutState(string reason)
        {
            // While GetLayoutState is preparing, the state cannot be dropped because it is being
            // built. Instead the request is turned into another preparation pass.
            if (_preparingLayout.IsSet)
            {
                // Getting called again from within GetLayoutState: we should recalculate the layout state.
                Log.Verbose(LogCategory, "Recalculating layout state{0}.", reason ?? string.Empty);
                _recalculateLayout = true;
            }
            else if (_currentLayoutState != null)
            {
                Log.Verbose(LogCategory, "Clearing layout state{0}.", reason ?? string.Empty);
                // The old state is kept as _previousLayoutState so the next PrepareLayout can
                // reuse it rather than start from nothing.
                _previousLayoutState = _currentLayoutState;
                _currentLayoutState = null;
            }
        }

        private object GetLayoutState()
        {
            if (_currentLayoutState == null)
            {
                Log.Info(LogCategory, "Preparing for layout.");
                // A Measure or Arrange pass should always see the final result of state preparation,
                // as preparation may call Invalidate to indicate corrections are needed, at which point
                // those changes will already be ready when Measure and subsequently Arrange are called
                // next in the layout cycle.
                int passes = 0;
                object layoutState;
                // PrepareLayout may cause ClearLayoutState to run, for example by invalidating a
                // child. That sets _recalculateLayout, and preparation runs again so Measure and
                // Arrange see the corrected state. The loop stops after RecalculateLimit passes
                // (4) even if preparation keeps asking for more, so a state that never settles
                // cannot hang the layout cycle. The last result is then used and a warning is
                // logged.
                do
                {
                    ++passes;
                    // The flag is reset before each pass, so only a clear raised during this pass
                    // causes another one.
                    _recalculateLayout = false;
                    using (_preparingLayout.SetFlag())
                        layoutState = PrepareLayout(_previousLayoutState);
                }
                while (_recalculateLayout && passes < RecalculateLimit);
                if (_recalculateLayout)
                    Log.Warning(LogCategory, "Could not calculate stable layout state within {0} passes.", RecalculateLimit);
                // A null result from PrepareLayout is stored as DependencyProperty.UnsetValue, so
                // a null layout state still counts as "prepared". Without this, every later call
                // would see _currentLayoutState == null and run PrepareLayout again.
                // _currentLayoutState is null only after ClearLayoutState or before the first
                // preparation.
                _currentLayoutState = layoutState ?? DependencyProperty.UnsetValue;
                // The previous state is handed to PrepareLayout only once. Clearing it here lets
                // it be collected, and it keeps the next clear from passing on an older state.
                _previousLayoutState = null;
            }
            return _currentLayoutState;
        }

        internal void InvalidateDebugBounds()
        {
        }

        private bool RenderingToHiddenBitmap()
        {
            return false;
        }

        private Size DoLayout(Size finalSize)
        {
            // The final size given to arrange seems to be unaligned to or even flooring might be
            // less than an actually arrangeable size. This can result in creating unnecessary edge
            // segments. So, floor the final size arrange.
            Size floorSize = MathUtility.Floor(finalSize);

            OnLayoutChanging(false);
            // Layout is skipped for a hidden panel only when LayoutOnArrange is false. Children
            // are still arranged in that case, because layoutChildren is null but allChildren is
            // still passed.
            bool doLayout = LayoutOnArrange || IsVisible || RenderingToHiddenBitmap();
            object layoutState = GetLayoutState();
            ReverseChildrenCollection allChildren = _allChildren;
            var layoutChildren = doLayout ? allChildren : null;
            PerformFullLayout(allChildren, layoutChildren, floorSize, layoutState);
            // If something cleared or replaced the layout state during PerformFullLayout, this
            // pass used a stale state. The pending scheduled layout is then kept so it runs
            // against the new state. The pending layout is aborted only when this arrange really
            // laid out the children with the current state.
            if (doLayout && layoutState == _currentLayoutState)
            {
                // Only abort pending layout if the panel was in a valid state when resolved and completed.
                using (_scheduleReason.TrySetValue(" after Arrange."))
                    _pendingLayout.Abort();
            }
            return floorSize;
        }

        private void OnLayoutChanging(bool scheduled)
        {
            // The child set is copied before LayoutChanging is raised, because handlers may add or
            // remove children. Any difference between the copy and the live collection means the
            // layout state must be rebuilt.
            var previousChildren = new HashSet<UIElement>(_allChildren);
            OnLayoutChanging(EventArgs.Empty);
            bool clearLayoutState;
            if (!previousChildren.SetEquals(_allChildren))
            {
                // If any children were added or removed, we definitely need to recalculate the layout state.
                clearLayoutState = true;
            }
            else if (scheduled && IsMeasureValid)
            {
                // If this is a scheduled layout, we also need to potentially clear
                // the layout state if some of our children are invalidated without our knowledge.
                previousChildren.RemoveWhere(child => child.IsMeasureValid);
                clearLayoutState = previousChildren.Count > 0;
                foreach (var child in previousChildren)
                    MeasureChild(child, MathUtility.InfiniteSize);
            }
            else
            {
                clearLayoutState = false;
            }
            if (clearLayoutState)
                ClearLayoutState(" after children invalidated during layout change");
        }

        private void PerformScheduledLayout(InvalidationSet state)
        {
            // Scheduled layout is dropped while hidden unless the host asks to lay out when
            // hidden. The Loaded and IsVisibleChanged handlers in the constructor schedule a full
            // layout again once the panel is shown.
            if (!IsVisible && !RelativeHostPanel.GetLayoutWhenHidden(this) && !RenderingToHiddenBitmap())
            {
                Log.Verbose(LogCategory, "Ignoring scheduled layout while hidden.");
                return;
            }

            OnLayoutChanging(true);
            object layoutState = GetLayoutState();
            ReverseChildrenCollection arrangeChildren, layoutChildren;
            state.GetInvalidatedChildren(out arrangeChildren, out layoutChildren);
            // A scheduled pass uses the current RenderSize, meaning the size from the last
            // arrange, since no new final size is available outside ArrangeOverride.
            PerformFullLayout(arrangeChildren, layoutChildren, RenderSize, layoutState);
        }

        private void PerformFullLayout(IEnumerable<UIElement> arrangeChildren, IEnumerable<UIElement> layoutChildren,
            Size panelSize, object layoutState)
        {
            // The base implementation returns null for any child.
            GetRelatedLayoutChildren(null);
            if (arrangeChildren != null)
            {
                foreach (var child in arrangeChildren)
                    ArrangeChild(child, panelSize, layoutState);
            }
            if (layoutChildren != null)
                PerformLayout(layoutChildren, panelSize, layoutState);
            Log.Verbose(LogCategory, "Finished layout pass.");
        }

        private string GetLayoutPropertyChangeScheduleReason(UIElement child, DependencyPropertyChangedEventArgs e)
        {
            // While a pass is already pending, no reason is built, which avoids formatting a
            // string for each property change.
            return _pendingLayout.CurrentOperation.CanAbort
                ? null
                : " after {0} layout property changed on child: {1}".FormatWithCurrentCulture(e.Property.Name, child);
        }
        #endregion

        #region Nested Types

        #region ReverseChildrenCollection

        /// <summary>
        /// This is a read-only view over the panel's live children that enumerates from last to
        /// first, optionally limited to a filter set. Count is the count of all children even when
        /// a filter is set, so Count may exceed the number of items enumerated.
        /// </summary>
        private sealed class ReverseChildrenCollection : ICollection<UIElement>
        {
            private readonly UIElementCollection _children;
            private readonly ICollection<UIElement> _filter;

            private ReverseChildrenCollection(UIElementCollection children, ICollection<UIElement> filter)
            {
                _children = children;
                _filter = filter;
            }

            /// <inheritdoc/>
            public bool IsReadOnly
            {
                get { return true; }
            }

            /// <inheritdoc/>
            public int Count
            {
                get { return _children.Count; }
            }

            public static ReverseChildrenCollection ForAllChildren(RelativePanel panel)
            {
                return new ReverseChildrenCollection(panel.InternalChildren, null);
            }

            public ReverseChildrenCollection Filter(ICollection<UIElement> filter)
            {
                return new ReverseChildrenCollection(_children, filter);
            }

            /// <inheritdoc/>
            public bool Contains(UIElement item)
            {
                return _children.Contains(item);
            }

            /// <inheritdoc/>
            public void CopyTo(UIElement[] array, int arrayIndex)
            {
                _children.CopyTo(array, arrayIndex);
                // The copied range is reversed so it matches the enumeration order.
                Array.Reverse(array, arrayIndex, Count);
            }

            /// <inheritdoc/>
            public IEnumerator<UIElement> GetEnumerator()
            {
                // Children are visited last-added first, which makes later children, drawn on top,
                // get laid out first.
                for (int index = Count - 1; index >= 0; --index)
                {
                    var child = _children[index];
                    if (_filter == null || _filter.Contains(child))
                        yield return child;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                string typeName = GetType().GetDisplayName();
                return "{0}: Count={1}".FormatWithCurrentCulture(typeName, Count);
            }

            /// <inheritdoc/>
            void ICollection<UIElement>.Add(UIElement item)
            {
                throw ExceptionBuilderBase.NotSupported();
            }

            /// <inheritdoc/>
            void ICollection<UIElement>.Clear()
            {
                throw ExceptionBuilderBase.NotSupported();
            }

            /// <inheritdoc/>
            bool ICollection<UIElement>.Remove(UIElement item)
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }
        #endregion

        #region RelativePanelUIElementCollection
        /// <summary>
        /// RelativePanel's owned child element list.
        /// </summary>
        [DebuggerTypeProxy(typeof(CollectionDebugView))]
        [SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Matches existing WPF collection.")]
        private class RelativePanelUIElementCollection : UIElementCollection
        {
            private readonly RelativePanel _visualParent;

            /// <summary>
            /// Constructor that creates the base collection.
            /// </summary>
            /// <param name="visualParent">The visual parent owner of this collection.</param>
            /// <param name="logicalParent">The logical parent owner of this collection.</param>
            public RelativePanelUIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
                : base(visualParent, logicalParent)
            {
                _visualParent = (RelativePanel)visualParent;
            }

            /// <inheritdoc/>
            public override int Add(UIElement element)
            {
                var result = base.Add(element);
                OnElementAdded(element);
                return result;
            }

            /// <inheritdoc/>
            public override void Insert(int index, UIElement element)
            {
                base.Insert(index, element);
                OnElementAdded(element);
            }

            /// <inheritdoc/>
            public override void Remove(UIElement element)
            {
                // Removal is handled before the base call while the element is still reachable, so
                // its Invalidated handler is unhooked. RemoveAt and RemoveRange read this[index]
                // for the same reason.
                OnElementRemoved(element);
                base.Remove(element);
            }

            /// <inheritdoc/>
            public override void RemoveAt(int index)
            {
                OnElementRemoved(this[index]);
                base.RemoveAt(index);
            }

            /// <inheritdoc/>
            public override void RemoveRange(int index, int count)
            {
                OnElementRangeRemoved(index, count);
                base.RemoveRange(index, count);
            }

            /// <inheritdoc/>
            public override void Clear()
            {
                OnElementRangeRemoved(0, Count);
                base.Clear();
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                return "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count);
            }

            private void OnElementAdded(UIElement element)
            {
                Log.Verbose(_visualParent.LogCategory, "Adding child element: {0}", Log.Format(element));
                var drawable = element as IDrawable;
                if (drawable != null)
                    drawable.Invalidated += OnDrawableChildInvalidated;
                // Adding a child invalidates any prepared rendering, whether or not the child is
                // drawable.
                _visualParent.OnInvalidated(EventArgs.Empty);
            }

            private void OnElementRemoved(UIElement element)
            {
                Log.Verbose(_visualParent.LogCategory, "Removing child element: {0}", Log.Format(element));
                var drawable = element as IDrawable;
                if (drawable != null)
                    drawable.Invalidated -= OnDrawableChildInvalidated;
            }

            private void OnElementRangeRemoved(int index, int count)
            {
                for (int i = index + count, j = index; j < i; ++j)
                    OnElementRemoved(this[j]);
            }

            private void OnDrawableChildInvalidated(object sender, EventArgs e)
            {
                // Relay a child invalidation as our own.
                _visualParent.OnInvalidated(EventArgs.Empty);
            }
        }
        #endregion

        #region InvalidationSet

        /// <summary>
        /// This holds the children awaiting a scheduled pass. "All" overrides the per-child sets,
        /// and the arrange set is a subset of what was scheduled for layout.
        /// </summary>
        private sealed class InvalidationSet
        {
            private readonly RelativePanel _panel;
            private HashSet<UIElement> _arrangeInvalidated;
            private HashSet<UIElement> _layoutInvalidated;
            private bool _allLayoutInvalidated;

            public InvalidationSet(RelativePanel panel)
            {
                _panel = panel;
            }

            public int Count
            {
                // When all children are invalidated, the count is the live child count rather than
                // the sets, which Clear has emptied.
                get { return _allLayoutInvalidated ? _panel.InternalChildren.Count : _layoutInvalidated?.Count ?? 0; }
            }

            /// <inheritdoc/>
            public override string ToString()
            {
                const string AllSuffix = " (all)";
                int count = Count;
                if (count == 0)
                    return "Empty";
                string suffix = _allLayoutInvalidated ? AllSuffix : null;
                string reason = _allLayoutInvalidated ? "Invalidated"
                    : _arrangeInvalidated != null ? "Invalidate arrange"
                    : "Invalidate layout";
                return "{0}: {1}{2}".FormatWithCurrentCulture(reason, count, suffix);
            }

            /// <summary>
            /// Invalidates the specified child.
            /// </summary>
            /// <param name="child">The child to invalidate.</param>
            /// <param name="arrange">
            /// <see langword="true"/> to also invalidate the child for Arrange, which updates the transform;
            /// otherwise, <see langword="false"/>.
            /// </param>
            /// <returns><see langword="true"/> if the child layout was invalidated; otherwise, <see langword="false"/>.</returns>
            public bool Invalidate(UIElement child, bool arrange)
            {
                bool wasInvalidated;
                // Once everything is invalidated, per-child requests add nothing. Returning false
                // also skips gathering related children.
                if (_allLayoutInvalidated)
                {
                    wasInvalidated = false;
                }
                else
                {
                    wasInvalidated = Add(ref _layoutInvalidated, child);
                    if (arrange)
                        Add(ref _arrangeInvalidated, child);
                }
                return wasInvalidated;
            }

            /// <summary>
            /// Bulk invalidates the specified children collection.
            /// </summary>
            /// <param name="children">The collection of children to invalidate.</param>
            /// <param name="arrange">
            /// <see langword="true"/> to also invalidate the child for Arrange, which updates the transform;
            /// otherwise, <see langword="false"/>.
            /// </param>
            public void Invalidate(ICollection<UIElement> children, bool arrange)
            {
                _layoutInvalidated.UnionWith(children);
                if (arrange)
                    _arrangeInvalidated.UnionWith(children);
            }

            /// <summary>
            /// Invalidates everything for the next layout pass.
            /// </summary>
            public void InvalidateAll()
            {
                // The per-child sets are cleared first, so a pass after InvalidateAll uses only
                // the all flag.
                Clear();
                _allLayoutInvalidated = true;
            }

            /// <summary>
            /// Gets the arrange and layout children invalidated for the current layout pass.
            /// </summary>
            /// <param name="arrangeChildren">The children to be arranged during the layout or null if none.</param>
            /// <param name="layoutChildren">The children to be layed out during the layout or null if none.</param>
            public void GetInvalidatedChildren(out ReverseChildrenCollection arrangeChildren,
                out ReverseChildrenCollection layoutChildren)
            {
                var allChildren = _panel._allChildren;
                arrangeChildren = GetInvalidatedChildren(allChildren, _arrangeInvalidated, _allLayoutInvalidated);
                layoutChildren = GetInvalidatedChildren(allChildren, _layoutInvalidated, _allLayoutInvalidated);
            }

            /// <summary>
            /// Clears all children invalidated for the current layout pass.
            /// </summary>
            public void Clear()
            {
                _allLayoutInvalidated = false;
                _layoutInvalidated?.Clear();
                _arrangeInvalidated?.Clear();
            }

            private static bool Add(ref HashSet<UIElement> invalidated, UIElement child)
            {
                // The sets are created on first use, so a panel that never schedules single
                // children allocates none.
                if (invalidated == null)
                    invalidated = new HashSet<UIElement>();
                return invalidated.Add(child);
            }

            private static ReverseChildrenCollection GetInvalidatedChildren(ReverseChildrenCollection allChildren,
                ICollection<UIElement> invalidatedChildren, bool allLayoutInvalidated)
            {
                if (allLayoutInvalidated)
                    return allChildren;
                if (invalidatedChildren == null)
                    return null;
                // When every child is invalidated, the unfiltered view is used to skip a set
                // lookup per child. This relies on the set holding only current children.
                return allChildren.Count != invalidatedChildren.Count ? allChildren.Filter(invalidatedChildren) : allChildren;
            }
        }
        #endregion

        #region LayoutUpdateAction

        private sealed class LayoutUpdateAction : ScheduledAction<InvalidationSet>
        {
            private readonly RelativePanel _panel;

            public LayoutUpdateAction(RelativePanel panel)
                : base(panel.ToDispatchTarget(), DispatcherPriority.DataBind)
            {
                _panel = panel;
            }

            public override string LogCategory
            {
                get { return _panel.LogCategory; }
            }

            public void ChangeUpdateAction(Action<InvalidationSet> update)
            {
                ChangeUpdateAction(update, 1);
            }

            protected override object DisplayState()
            {
                return State.ToString();
            }

            protected override InvalidationSet CreateState()
            {
                return new InvalidationSet(_panel);
            }

            protected override void ClearState(InvalidationSet state)
            {
                state.Clear();
            }

            protected override void LogUpdateAction(bool? scheduling)
            {
                const bool Schedule = true;
                // The scheduling argument has three states: true means scheduling, null means
                // aborting, and false means performing the pass.
                if (scheduling == Schedule)
                {
                    // The reason comes from the ScopedVariable set around the call and defaults to
                    // a bare period so the message still ends as a sentence.
                    string reason = _panel._scheduleReason.Value ?? ".";
                    string message = "Scheduling layout pass" + reason;
                    Log.Verbose(LogCategory, message);
                }
                else if (scheduling == null)
                {
                    string reason = _panel._scheduleReason.Value ?? ".";
                    string message = "Aborting layout pass" + reason;
                    Log.Info(LogCategory, message);
                }
                else
                {
                    int count = State.Count;
                    Log.Info(LogCategory, "Performing layout on {0} child{1}.", count, Log.Plural(count, "ren"));
                }
            }
        }
        #endregion

        #endregion
    }
}
