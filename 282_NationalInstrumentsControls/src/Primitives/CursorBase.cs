 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Data;
 using System.Windows.Documents;
 using System.Windows.Input;
 using System.Windows.Media;
 using NationalInstruments.Controls.Internal;
 using NationalInstruments.Controls.Rendering;
 using NationalInstruments.Restricted;
 
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1570
 
namespace NationalInstruments.Controls.Primitives
{
    /// <summary>An object that can be added as a primitive to a plot.</summary>
    public abstract class CursorBase : FrameworkContentElement, IRenderable, IGraphChild
    {
        /// <summary>Two logical pixels used to move the label farther from the cursor.</summary>
        internal const double LabelMarginOffset = 2.0;
        /// <summary>The minimum extent around cursors used for hit testing.</summary>
        private const double HitTestMinimumThickness = 8.0;
 
        /// <summary>
        /// The default context.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1823:Unused field '_defaultContext'.", Justification = "Moving to roslyn")]
        private static readonly object _defaultContext = new object();

        #region Instance Members

        /// <summary>
        /// This is set when a non-legend render is requested before a parent exists, and it is
        /// consumed by RegisterParent.
        /// </summary>
        private bool _invalidateOnRegister = false;

        #region DependencyProperty baking fields for GraphInteractionMode
        /// <summary>Backing field for <see cref="InteractionMode"/>.</summary>
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(CursorInteractionModes), typeof(CursorBase), new PropertyMetadata(CursorInteractionModes.Mouse, InteractionModeChangedShim), DependencyPropertyCallbacks.IsValidEnum<CursorInteractionModes>);
        #endregion
        #region DependencyProperty baking fields for SnapToData
        /// <summary>Backing field for <see cref="SnapToData"/>.</summary>
        public static readonly DependencyProperty SnapToDataProperty = DependencyProperty.Register("SnapToData", typeof(bool), typeof(CursorBase), new PropertyMetadata(true, SnapToDataChangedShim));
        #endregion
        #region DependencyProperty baking fields for AllowablePlots
        /// <summary>Backing field for <see cref="AllowablePlots"/>.</summary>
        public static readonly DependencyProperty AllowablePlotsProperty = DependencyProperty.Register("AllowablePlots", typeof(PlotsToSearch), typeof(CursorBase), new PropertyMetadata(PlotsToSearch.Any, AllowablePlotsChangedShim), DependencyPropertyCallbacks.IsNotNull<PlotsToSearch>);
        #endregion
        #region DependencyProperty baking fields for Interpolation
        /// <summary>Backing field for <see cref="Interpolation"/>.</summary>
        public static readonly DependencyProperty InterpolationProperty = DependencyProperty.Register("Interpolation", typeof(InterpolationMode), typeof(CursorBase), new UIPropertyMetadata(InterpolationMode.Default, InterpolationChangedShim, DependencyPropertyCallbacks.CoerceNullToNone<InterpolationMode>));
        #endregion
        #region DependencyProperty baking fields for ZIndex
        /// <summary>Backing field for <see cref="ZIndex"/>.</summary>
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(CursorBase), new PropertyMetadata(0));
        #endregion
        #region DependencyProperty baking fields for CrosshairBrush
        /// <summary>Backing field for <see cref="CrosshairBrush"/>.</summary>
        public static readonly DependencyProperty CrosshairBrushProperty = DependencyProperty.Register("CrosshairBrush", typeof(Brush), typeof(CursorBase), new PropertyMetadata(Brushes.Black));
        #endregion
        #region DependencyProperty baking fields for CrosshairDashArray
        /// <summary>Backing field for <see cref="CrosshairDashArray"/>.</summary>
        public static readonly DependencyProperty CrosshairDashArrayProperty = DependencyProperty.Register("CrosshairDashArray", typeof(DoubleCollection), typeof(CursorBase), new PropertyMetadata(null));
        #endregion
        #region DependencyProperty baking fields for CrosshairThickness
        /// <summary>Backing field for <see cref="CrosshairThickness"/>.</summary>
        public static readonly DependencyProperty CrosshairThicknessProperty = DependencyProperty.Register("CrosshairThickness", typeof(double), typeof(CursorBase), new PropertyMetadata(1.0, OnVisualPropertyChanged));
        #endregion
        #region DependencyProperty baking fields for Label
        /// <summary>Backing field for <see cref="Label"/>.</summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(CursorBase), new PropertyMetadata(null));
        #endregion
        #region DependencyProperty baking fields for LabelTemplate
        /// <summary>Backing field for <see cref="LabelTemplate"/>.</summary>
        public static readonly DependencyProperty LabelTemplateProperty = DependencyProperty.Register("LabelTemplate", typeof(DataTemplate), typeof(CursorBase), new PropertyMetadata(null));
        #endregion
        #region DependencyProperty baking fields for ValuePresenter

        /// <summary>Backing field for <see cref="ValuePresenter"/>.</summary>
        public static readonly DependencyProperty ValuePresenterProperty = DependencyProperty.Register("ValuePresenter", typeof(ValuePresenter), typeof(CursorBase), new PropertyMetadata(new ValueFormatterGroup() { DefaultFormatter = new GeneralValueFormatter { ShortFormat = "F2" } }, OnPositionalPropertyChanged));
        #endregion
        #region DependencyProperty baking fields for Foreground
        /// <summary>Backing field for <see cref="Foreground"/>.</summary>
        public static readonly DependencyProperty ForegroundProperty = Control.ForegroundProperty.AddOwner(typeof(CursorBase));
        #endregion
        #region DependencyProperty baking fields for LabelVisibility
        /// <summary>Backing field for <see cref="LabelVisibility"/>.</summary>
        public static readonly DependencyProperty LabelVisibilityProperty = DependencyProperty.Register("LabelVisibility", typeof(Visibility), typeof(CursorBase), new PropertyMetadata(Visibility.Collapsed, OnPositionalPropertyChanged), DependencyPropertyCallbacks.IsValidEnum<Visibility>);
        #endregion
        #region DependencyProperty baking fields for ValueVisibility
        /// <summary>Backing field for <see cref="ValueVisibility"/>.</summary>
        public static readonly DependencyProperty ValueVisibilityProperty = DependencyProperty.Register("ValueVisibility", typeof(Visibility), typeof(CursorBase), new PropertyMetadata(Visibility.Visible, OnPositionalPropertyChanged), DependencyPropertyCallbacks.IsValidEnum<Visibility>);
        #endregion
        #region DependencyProperty baking fields for Visibility
        /// <summary>Backing field for <see cref="Visibility"/>.</summary>
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(CursorBase), new PropertyMetadata(Visibility.Visible, OnPositionalPropertyChanged), DependencyPropertyCallbacks.IsValidEnum<Visibility>);
        #endregion
        #region DependencyProperty baking fields for InternalHitTestCrosshairThickness
        /// <summary>Backing field for <see cref="HitTestCrosshairThickness"/>.</summary>
        internal static readonly DependencyProperty HitTestCrosshairThicknessProperty = DependencyProperty.Register("HitTestCrosshairThickness", typeof(double), typeof(CursorBase), new PropertyMetadata(0.0));
        #endregion

        /// <summary>Initializes static members of the <see cref="CursorBase" /> class.</summary>
        static CursorBase()
        {
            // The hand mouse cursor is the default over every cursor primitive, unless a value is
            // set on the instance.
            FrameworkElement.CursorProperty.OverrideMetadata(typeof(CursorBase), new FrameworkPropertyMetadata(Cursors.Hand));
            // Cursors default to the layer above the plots, so they are drawn over the data they
            // mark.
            LayeredGraph.PositionProperty.OverrideMetadata(typeof(CursorBase), new FrameworkPropertyMetadata(GraphLayerPosition.AbovePlots));
        }

        /// <summary>Initializes a new instance of the <see cref="CursorBase" /> class.</summary>
        protected CursorBase()
        {
            // The hit-test thickness follows CrosshairThickness through a one-way converter that
            // never returns less than eight logical pixels, so a hairline cursor stays easy to
            // grab; a thickness of 1 gives 8, and 12 stays 12.
            SetBinding(CursorBase.HitTestCrosshairThicknessProperty, Create.Binding(this, CursorBase.CrosshairThicknessProperty, CursorBase.HitTestThicknessValueConverter.Instance));
            // The two-way binding keeps this class's ZIndex and the panel ZIndex in step, so a
            // value set on either one is seen on the other.
            SetBinding(Panel.ZIndexProperty, Create.Binding(this, CursorBase.ZIndexProperty, null, null, BindingMode.TwoWay));
        }
 
        /// <summary>Returns the display name and account for localization.</summary>
        /// <returns>The display name of the <see cref="NationalInstruments.Controls.Primitives.CursorBase">CursorBase</see> object.</returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        #region Private Members

        #region DependencyPropertyCallbacks
        /// <summary>
        /// Gets the parent graph. When this getter returns true, all four IGraphChild properties can be used.
        /// This is not a DependencyProperty, so no change event accompanies it.
        /// </summary>
        public IQueryableGraph GraphParent { get; private set; }

        internal static void OnVisualPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // AssertType requires the sender to be a CursorBase; a visual change asks the graph to
            // redraw the cursor's appearance.
            sender.AssertType<CursorBase>().OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        internal static void OnPositionalPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility and value formatting changes use a positional invalidation, because they
            // can change where the label and value are placed.
            sender.AssertType<CursorBase>().OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }
        #endregion

        #region IGraphChildProvider implementation
        /// <summary>
        /// Indicates whether the control is registered against an IGraph as a child of a IGraphChildProvider.
        /// This is used to know which member variables to use to convert values correctly.
        /// When true, the GraphParent is guaranteed to be non-null.
        /// </summary>
        public bool HasParent
        {
            get
            {
                // GraphParent is set only between a successful RegisterParent and
                // UnregisterParent, so this is true exactly for that span.
                return GraphParent != null;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Instance Members

        /// <summary>
        /// Converts the logical size of an object into a size that is allowed to be rendered in the current context.
        /// </summary>
        /// <param name="glyphSize">The size of the glyph we need to create.</param>
        /// <param name="targetSize">The logical dimensions of the glyph we need to create.</param>
        /// <param name="maximumTargetRelativeSize">
        /// The maximum size of a cursor as a ratio of the size of an image glyph to be displayed.
        /// A size of 1 will allow the glyph to be the size of the cursor.
        /// </param>
        /// <returns>The rendering size to use for this glyph.</returns>
        internal static Size GetLegendShapeSize(Size glyphSize, Size targetSize, double maximumTargetRelativeSize)
        {
            // Negative target sizes are clamped to zero so the scaling below never flips the sign
            // of a dimension.
            double width = Math.Max(0, targetSize.Width);
            double height = Math.Max(0, targetSize.Height);
 
            double ratio = 1;
 
            // maximumTargetRelativeSize sets the largest allowed size as a fraction of the glyph;
            // a value of 1 allows the full glyph size.
            double maximumWidth = glyphSize.Width * maximumTargetRelativeSize;
            if (width > maximumWidth)
            {
                ratio = maximumWidth / width;
            }
            double maximumHeight = glyphSize.Height * maximumTargetRelativeSize;
            if (height > maximumHeight)
            {
                // The smaller of the two ratios is kept, so both dimensions shrink by one factor
                // and the shape keeps its proportions. For example, a 20x10 target with a 10x10
                // glyph and ratio 1 gives ratios 0.5 and 1, so the result is 10x5.
                ratio = Math.Min(ratio, maximumHeight / height);
            }
            // When the target already fits, ratio stays 1 and the clamped size is returned
            // unchanged.
            height *= ratio;
            width *= ratio;
 
            return Create.Size(width, height);
        }

        /// <summary>Draws the legend graphic for the cursor.</summary>
        /// <param name="args">Provides the color info, plot bounds and rendering target.</param>
        protected abstract void RenderLegendCore(LegendRenderArgs args);
 
        /// <summary>Invoked when <see cref="GraphParent"/> has been set.</summary>
        protected abstract void OnParentRegistered();

        /// <summary>
        /// Provides the screen starting position of the dragging cursor.
        /// </summary>
        /// <param name="mouseScreenStartPosition">
        /// The screen position of the cursor at the time that <see cref="MouseInteractionBehavior.OnDragStart"/> is invoked.
        /// </param>
        /// <param name="context">
        /// The context in which the cursor is being dragged. This is null unless <see cref="CursorBase.GetRenderTargetOptionsMouseCallbacks"/> has been called.
        /// </param>
        /// <returns>The position, in screen coordinates, where the cursor should be at drag start.</returns>
        protected abstract Point GetCursorDragStartScreenPosition(Point mouseScreenStartPosition, object context);
 
        /// <summary>Invoked when a cursor drag has moved the cursor.</summary>
        /// <param name="updatedCursorRelativePosition">The position of the dragged cursor, in relative coordinates.</param>
        /// <param name="context">
        /// The context in which the cursor is being dragged. This is null unless <see cref="CursorBase.GetRenderTargetOptionsMouseCallbacks"/> has been called.
        /// </param>
        protected abstract void OnDragMoveCore(Point updatedCursorRelativePosition, object context);

        /// <summary>Cancels the current drag.</summary>
        public void CancelDrag()
        {
            // Every context's helper is cancelled, so a drag in progress in any context stops.
            foreach (GraphChildDragHelper dragHelper in _dragHelpers.Values)
            {
                dragHelper.CancelDrag();
            }
        }

        /// <summary>
        /// Obtains mouse callbacks describing the drag logic for the cursor.
        /// </summary>
        /// <param name="context">
        /// An arbitrary context to represent what the client is interacting with. If specified, the hit test region of the cursor will be constrained to
        /// the contexts.
        /// </param>
        /// <returns>Objects providing mouse container callback implementations.</returns>
        protected RenderTargetOption[] GetRenderTargetOptionsMouseCallbacks(object context)
        {
            // A null context shares one helper under the private default key, because a Dictionary
            // does not accept a null key; each other context object gets its own helper.
            object key = context ?? _defaultContext;
            GraphChildDragHelper dragHelper;
                // Helpers are created lazily and then reused, so asking again for the same context
                // returns callbacks from the same helper and its drag state is kept.
                if (!_dragHelpers.TryGetValue(key, out dragHelper))
                {
                    dragHelper = new GraphChildDragHelper(this, GetCursorDragStartScreenPosition, OnDragMove, key);
                    // A new helper takes the current parent and drag setting here; later changes
                    // reach it only through SetDragHelperTarget and OnInteractionModeChanged.
                    dragHelper.Target = GraphParent;
                    // The helper copies the flag at creation, which is why a change to
                    // InteractionMode must be pushed to every existing helper.
                    dragHelper.IsDragEnabled = IsDragEnabled;
                    _dragHelpers.Add(key, dragHelper);
                }
            return dragHelper.GetMouseCallbacks();
        }
 
        /// <summary>True iff the cursor can do mouse dragging.</summary>
        private bool IsDragEnabled
        {
            get
            {
                // Dragging is allowed only when the Mouse flag is set in InteractionMode; other
                // flags do not affect it.
                return (InteractionMode & CursorInteractionModes.Mouse) == CursorInteractionModes.Mouse;
            }
        }
 
        /// <summary>
        /// Aggregation of the drag helpers for each context.
        /// </summary>
        private readonly Dictionary<object, GraphChildDragHelper> _dragHelpers = new Dictionary<object, GraphChildDragHelper>();

        /// <summary>
        /// Gets a value indicating whether the cursor is dragging in at least one context.
        /// </summary>
        public bool IsDragging
        {
            // This is true if any context is dragging, and false when no helper has been created
            // yet.
            get { return _dragHelpers.Values.Any(c => c.IsDragging); }
        }  
        #endregion

        #region IRenderable implementation

        #region SupportedRenderModes IRenderable.SupportedRenderModes { get; }
        /// <summary>
        /// Gets the render modes that the implementor supports.
        /// </summary>
        SupportedRenderModes IRenderable.SupportedRenderModes
        {
            get
            {
                return SupportedRenderModes.Vector;
            }
        }
        #endregion

        #region void IRenderable.Render(RenderArgs renderArgs)
        /// <summary>
        /// Renders the object to the given rendering device.
        /// </summary>
        /// <param name="renderArgs">The rendering device and associated info.</param>
        void IRenderable.Render(RenderArgs renderArgs)
        {
            DalneLix.NotNull(DalneLix.GuardParam(renderArgs, "renderArgs"));
            // Only vector rendering is accepted, matching the SupportedRenderModes reported by
            // this class.
            DalneLix.IsEqualTo(DalneLix.GuardParam(renderArgs.RenderMode, "renderArgs"), RenderMode.Vector, "only vector rendering is supported");
            // Legend rendering is checked first and does not need a parent, so a legend glyph can
            // be drawn for a cursor that is not yet attached to a graph.
            LegendRenderArgs legendRenderArgs = renderArgs as LegendRenderArgs;
            if (legendRenderArgs != null)
            {
                RenderLegendCore(legendRenderArgs);
            }
            else if (!HasParent)
            {
                // Rendering before a parent is registered draws nothing, so this flag makes
                // RegisterParent raise a visual invalidation later and the graph asks for a fresh
                // render once the cursor can place itself.
                _invalidateOnRegister = true;
            }
            else if (Visibility == Visibility.Visible)
            {
                SetDragHelperTarget(GraphParent);
                RenderGraphCore(renderArgs);
            }
            else
            {
                SetDragHelperTarget(null);
            }
        }
        #endregion
        #endregion
 
        #region protected abstract void RenderGraphCore(RenderArgs args);
        /// <summary>Draws the cursor.</summary>
        /// <param name="args">The render arg information (bounds, etc.).</param>
        protected abstract void RenderGraphCore(RenderArgs args);
        #endregion

        #region IGraphChild implementation

        #region void IGraphChild.RegisterParent(IGraph parent)
        /// <summary>
        /// Called when this object is added to the children of an IGraph.
        /// </summary>
        /// <param name="parent">The parent of this child.</param>
        void IGraphChild.RegisterParent(IGraph parent)
        {
            Guard<IQueryableGraph> parentRef = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent")).Is<IQueryableGraph>();
            // Registering twice without unregistering in between is rejected, so a cursor belongs
            // to at most one graph at a time.
            GuardExtensions.ParentNotRegistered(DalneLix.GuardValue(GraphParent, "parent"), "Child");
            GraphParent = parentRef.Value;
            try
            {
                OnParentRegistered();
            }
            catch
            {
                // If the derived class fails while attaching, the parent is cleared again before
                // rethrowing, so HasParent stays false and a later RegisterParent call is not
                // rejected as a second registration.
                GraphParent = null;
                throw;
            }
            // This runs only after OnParentRegistered has succeeded, so the deferred invalidation
            // never reaches the graph for a cursor whose registration failed.
            if (_invalidateOnRegister)
            {
                // The flag is cleared before raising the event, so a handler that renders again
                // and sets it anew is not wiped out afterwards.
                _invalidateOnRegister = false;
                OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
            }
        }
        #endregion

        #region void IGraphChild.Initialize(int index)
        /// <summary>
        /// Called after registering a child, indicating that the child has been added to the graph's children.
        /// </summary>
        /// <param name="index">The index of this child within the parent's children.</param>
        void IGraphChild.Initialize(int index)
        {
            // Registered is raised from Initialize, after the parent is set and the child has been
            // added to the graph, so handlers can already use GraphParent.
            OnRegistered(EventArgs.Empty);
        }
        #endregion

        #region void IGraphChild.UnregisterParent(IGraph parent)
        /// <summary>
        /// Called when this object is removed from the children of an IGraph.
        /// </summary>
        /// <param name="parent">The current parent of this child.</param>
        void IGraphChild.UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            // Only the graph that is currently registered may unregister the cursor; another
            // parent is rejected before any state changes.
            GuardExtensions.SameParentRegistered(DalneLix.GuardValue(GraphParent, "parent"), parent as IQueryableGraph, "Child");
            // Force the child to stop any further actions
            SetDragHelperTarget(null);
            // The old parent is kept so OnParentUnregistered can still undo work done against it,
            // even though GraphParent is already null when it runs.
            IQueryableGraph formerParent = GraphParent;
            GraphParent = null;
            OnParentUnregistered(formerParent);
            // The label presenter is dropped after the parent is gone; the LabelPresenter getter
            // builds a fresh one with new bindings on its next use.
            LabelPresenter = null;
        }

        /// <summary>Invoked when the GraphParent has changed to null. This method is called after the parent has been cleared.</summary>
        /// <param name="oldParent">The parent at the time that the child is added.</param>
        protected abstract void OnParentUnregistered(IQueryableGraph oldParent);
        #endregion

        #region void IGraphChild.Uninitialize()
        /// <summary>
        /// Called just before unregistering a child, indicating that the child is about to be removed from the children of the graph.
        /// </summary>
        void IGraphChild.Uninitialize()
        {
            // Unregistered is raised before UnregisterParent, so handlers still see GraphParent
            // during the event.
            OnUnregistered(EventArgs.Empty);
        }
        #endregion
        #endregion

        /// <summary>
        /// Invoked when anything needs to re-render.
        /// </summary>
        public event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>
        /// Signals that this renderable object should be re-rendered either completely (pass in RenderInvalidatedEventArgs.VisualChange()) or just
        /// to make sure the renderable is properly positioned relative to other renderables
        /// (pass in RenderInvalidatedEventArgs.PositionalChange()). 
        /// You are only required to invalidate the positions when your object has been moved due to a change in its position "index" (like its Z-order).
        /// You only need to invalidate the Visual aspects of the IRenderable if its appearance has changed while it remains in the same position
        /// in the list. As a rule of thumb, invalidate everything when in doubt.
        /// </summary>
        protected virtual void OnInvalidated(RenderInvalidatedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The handler is copied to a local first, so a subscriber that removes itself between
            // the null check and the call cannot cause a null reference.
            EventHandler<RenderInvalidatedEventArgs> eh = Invalidated;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Occurs when the cursor has been added to the graph.
        /// </summary>
        public event EventHandler Registered;
        
        /// <summary>
        /// Occurs when the cursor has been removed from the graph.
        /// </summary>
        public event EventHandler Unregistered;

        /// <summary>
        /// Raises the registered event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnRegistered(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler eh = Registered;
            if (eh != null)
            {
                eh(this, e);
            }
        }
        
        /// <summary>
        /// Raises the unregistered event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnUnregistered(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler eh = Unregistered;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Occurs when the cursor has changed position.
        /// </summary>
        public event EventHandler PositionChanged;

        /// <summary>
        /// Raises the position changed event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnPositionChanged(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler eh = PositionChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
 
        #region Interaction

        #region InteractionMode

        /// <summary>
        /// Gets or sets the value of  <see cref="InteractionModeProperty"/> dependency property.
        /// </summary>
        public CursorInteractionModes InteractionMode
        {
            get
            {
                return (CursorInteractionModes)GetValue(InteractionModeProperty);
            }
            set
            {
                SetValue(InteractionModeProperty, value);
            }
        }
  
        /// <summary>
        /// Handles the change of a value on <see cref="InteractionModeProperty"/>.
        /// </summary>
        /// <param name="d">The instance on which the value has changed.</param>
        /// <param name="e">Information about the change.</param>
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorBase)(object)d).OnInteractionModeChanged((CursorInteractionModes)(e.OldValue), (CursorInteractionModes)(e.NewValue));
        }
        
        /// <summary>
        /// Handles the change of a value on <see cref="InteractionModeProperty"/>.
        /// </summary>
        /// <param name="oldValue">The old value of the dependency property.</param>
        /// <param name="newValue">The new value of the dependency property.</param>
        protected virtual void OnInteractionModeChanged(CursorInteractionModes oldValue, CursorInteractionModes newValue)
        {
            OnInteractionModeChanged();
        }

        private void OnInteractionModeChanged()
        {
            // The flag is read once and applied to every context's helper, so all contexts
            // agree on whether dragging is allowed.
            bool isDragEnabled = IsDragEnabled;
            foreach (GraphChildDragHelper dragHelper in _dragHelpers.Values)
            {
                dragHelper.IsDragEnabled = isDragEnabled;
            }
            // Without a parent there is nothing to redraw; helpers created later still read
            // IsDragEnabled when they are built.
            if (HasParent)
            {
                OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
            }
        }
        #endregion

        #region SnapToData

        /// <summary>
        /// Gets or sets the value of  <see cref="SnapToDataProperty"/> dependency property.<br/>
        /// Specifies whether or not a point on the cursor will always take a value from the underlying data set.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public bool SnapToData
        {
            get
            {
                return (bool)GetValue(SnapToDataProperty);
            }
            set
            {
                SetValue(SnapToDataProperty, value);
            }
        }

        /// <summary>
        /// Handles the change of a value on <see cref="SnapToDataProperty"/>.
        /// </summary>
        private static void SnapToDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorBase)(object)d).OnSnapToDataChanged();
        }
        #endregion

        #region AllowablePlots

        /// <summary>
        /// Gets or sets the value of  <see cref="AllowablePlotsProperty"/> dependency property.<br/>
        /// Specifies which kinds of plot data a point on the cursor can snap to if <see cref="CursorBase.SnapToData"/> is true.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public PlotsToSearch AllowablePlots
        {
            get
            {
                return (PlotsToSearch)GetValue(AllowablePlotsProperty);
            }
            set
            {
                SetValue(AllowablePlotsProperty, value);
            }
        }

        /// <summary>
        /// Handles the change of a value on <see cref="AllowablePlotsProperty"/>.
        /// </summary>
        private static void AllowablePlotsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorBase)(object)d).OnAllowablePlotsChanged();
        }
        #endregion

        #region Interpolation

        /// <summary>
        /// Gets or sets the value of  <see cref="InterpolationProperty"/> dependency property.<br/>
        /// Specifies the interpolation to use on this cursor.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public InterpolationMode Interpolation
        {
            get
            {
                return (InterpolationMode)GetValue(InterpolationProperty);
            }
            set
            {
                SetValue(InterpolationProperty, value);
            }
        }

        /// <summary>
        /// Handles the change of a value on <see cref="InterpolationProperty"/>.
        /// </summary>
        private static void InterpolationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorBase)(object)d).OnInterpolationChanged();
        }
        #endregion

        #region ZIndex

        /// <summary>
        /// Gets or sets the value of  <see cref="ZIndexProperty"/> dependency property.<br/>
        /// The z-index allows plots to be partially obscured by other plots.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public int ZIndex
        {
            get
            {
                return (int)GetValue(ZIndexProperty);
            }
            set
            {
                SetValue(ZIndexProperty, value);
            }
        }
        #endregion

        #endregion

        #region Appearance

        #region CrosshairBrush

        /// <summary>
        /// Gets or sets the value of  <see cref="CrosshairBrushProperty"/> dependency property.<br/>
        /// The brush to use for drawing the crosshair.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public Brush CrosshairBrush
        {
            get
            {
                return (Brush)GetValue(CrosshairBrushProperty);
            }
            set
            {
                SetValue(CrosshairBrushProperty, value);
            }
        }
        #endregion

        #region CrosshairDashArray

        /// <summary>
        /// Gets or sets the value of  <see cref="CrosshairDashArrayProperty"/> dependency property.<br/>
        /// The dash pattern to use on the crosshairs. Null implies no dashes (a solid line).<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Following conventions elsewhere in the codebase")]
        public DoubleCollection CrosshairDashArray
        {
            get
            {
                return (DoubleCollection)GetValue(CrosshairDashArrayProperty);
            }
            set
            {
                SetValue(CrosshairDashArrayProperty, value);
            }
        }
        #endregion

        #region CrosshairThickness

        /// <summary>
        /// Gets or sets the value of  <see cref="CrosshairThicknessProperty"/> dependency property.<br/>
        /// The thickness, in logical pixels, of the crosshair line.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public double CrosshairThickness
        {
            get
            {
                return (double)GetValue(CrosshairThicknessProperty);
            }
            set
            {
                SetValue(CrosshairThicknessProperty, value);
            }
        }
        #endregion

        #region Label

        /// <summary>
        /// Gets or sets the value of  <see cref="LabelProperty"/> dependency property.<br/>
        /// The main text of the label section of the cursor. If null, the label is not displayed.
        /// Use the LabelPresenter to customize the behavior if these properties do not suffice.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public object Label
        {
            get
            {
                return GetValue(LabelProperty);
            }
            set
            {
                SetValue(LabelProperty, value);
            }
        }
        #endregion

        #region LabelTemplate

        /// <summary>
        /// Gets or sets the value of  <see cref="LabelTemplateProperty"/> dependency property.<br/>
        /// The data template used to display the label of the cursor.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public DataTemplate LabelTemplate
        {
            get
            {
                return (DataTemplate)GetValue(LabelTemplateProperty);
            }
            set
            {
                SetValue(LabelTemplateProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Backing field for <see cref="LabelPresenter"/>.
        /// </summary>
        private ContentPresenter _labelPresenter;

        /// <summary>
        /// The content presenter used to present the label of the cursor.
        /// By default, this content is bound to the CursorBase.Label and CursorBase.LabelTemplate properties.
        /// </summary>
        internal ContentPresenter LabelPresenter
        {
            get
            {
                // The presenter is created on first read and stored through the setter, so every
                // later read returns the same bound instance until unregistration clears it.
                if (_labelPresenter == null)
                {
                    LabelPresenter = InitializeContentPresenter();
                }
                return _labelPresenter;
            }
            set
            {
                // Setting the same instance again does nothing.
                if (!EqualityComparer<ContentPresenter>.Default.Equals(_labelPresenter, value))
                {
                    _labelPresenter = value;
                }
            }
        }

        /// <summary>
        /// Constructs a content presenter bound to the item properties.
        /// </summary>
        /// <returns>The newly created content presenter.</returns>
        private ContentPresenter InitializeContentPresenter()
        {
            // The label is excluded from hit testing, so clicks over the label reach the graph and
            // the cursor's drag callbacks.
            ContentPresenter retval = new ContentPresenter() { IsHitTestVisible = false };
            retval.SetBinding(ContentPresenter.ContentProperty, Create.Binding(this, CursorBase.LabelProperty));
            retval.SetBinding(ContentPresenter.ContentTemplateProperty, Create.Binding(this, CursorBase.LabelTemplateProperty));
            // The label text takes its brush from the cursor's Foreground, which this class shares
            // with Control.ForegroundProperty.
            retval.SetBinding(TextElement.ForegroundProperty, Create.Binding(this, CursorBase.ForegroundProperty));
            // The label is placed on the same layer as the cursor, above the plots.
            LayeredGraph.SetPosition(retval, GraphLayerPosition.AbovePlots);
            return retval;
        }

        #region ValuePresenter

        /// <summary>
        /// Gets or sets the value of  <see cref="ValuePresenterProperty"/> dependency property.<br/>
        /// An object that formats data values with respect to their original formatting, if any.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public ValuePresenter ValuePresenter
        {
            get
            {
                return (ValuePresenter)GetValue(ValuePresenterProperty);
            }
            set
            {
                SetValue(ValuePresenterProperty, value);
            }
        }
        #endregion

        #region Foreground

        /// <summary>
        /// Gets or sets the value of  <see cref="ForegroundProperty"/> dependency property.<br/>
        /// The brush to use for the label's foreground.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return (Brush)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }
        #endregion

        #region LabelVisibility

        /// <summary>
        /// Gets or sets the value of  <see cref="LabelVisibilityProperty"/> dependency property.<br/>
        /// Determines the visibility of the label of the quick info.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public Visibility LabelVisibility
        {
            get
            {
                return (Visibility)GetValue(LabelVisibilityProperty);
            }
            set
            {
                SetValue(LabelVisibilityProperty, value);
            }
        }
        #endregion

        #region ValueVisibility

        /// <summary>
        /// Gets or sets the value of  <see cref="ValueVisibilityProperty"/> dependency property.<br/>
        /// Determines the visibility of the value of the quick info.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public Visibility ValueVisibility
        {
            get
            {
                return (Visibility)GetValue(ValueVisibilityProperty);
            }
            set
            {
                SetValue(ValueVisibilityProperty, value);
            }
        }
        #endregion

        #region Visibility

        /// <summary>
        /// Gets or sets the value of  <see cref="VisibilityProperty"/> dependency property.<br/>
        /// Determines whether the cursor is to be shown or not.<br/>
        /// If it is not a binding, changes to the value can be applied using the SetValue/GetValue methods.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return (Visibility)GetValue(VisibilityProperty);
            }
            set
            {
                SetValue(VisibilityProperty, value);
            }
        }
        #endregion
        #endregion

        #region OnSnapToDataChange Shim

        private void OnSnapToDataChanged()
        {
            // Changes made before the cursor is attached are not passed to the derived class here;
            // the derived class sees the current value once OnParentRegistered runs.
            if (HasParent)
            {
                OnSnapToDataChangedCore();
                // The derived class updates its state first and the graph is invalidated after, so
                // the redraw uses the updated snap setting.
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            }
        }
        
        /// <summary>Invoked when the <see cref="CursorBase.SnapToData" /> dependency property value changes.</summary>
        protected abstract void OnSnapToDataChangedCore();
        #endregion

        #region OnAllowablePlotsChange Shim

        private void OnAllowablePlotsChanged()
        {
            // As with SnapToData, the change is ignored until a parent is registered, and the
            // derived class acts before the graph redraws.
            if (HasParent)
            {
                OnAllowablePlotsChangedCore();
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            }
        }
        
        /// <summary>Invoked when the <see cref="CursorBase.AllowablePlots"/> dependency property value changes.</summary>
        protected abstract void OnAllowablePlotsChangedCore();
        #endregion

        #region OnInterpolationChange Shim

        private void OnInterpolationChanged()
        {
            // As with SnapToData, the derived class updates first and only a positional
            // invalidation follows, and nothing happens without a parent.
            if (HasParent)
            {
                OnInterpolationChangedCore();
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            }
        }

        /// <summary>Invoked when the <see cref="CursorBase.Interpolation"/> dependency property value changes.</summary>
        protected abstract void OnInterpolationChangedCore();
        #endregion

        /// <summary>
        /// Converts the current screen position of the dragged cursor into relative coordinates and passes it on.
        /// </summary>
        /// <param name="cursorScreenCurrentPosition">The current position of the cursor, in screen coordinates.</param>
        /// <param name="context">The context in which the cursor is being dragged.</param>
        private void OnDragMove(Point cursorScreenCurrentPosition, object context)
        {
            // Drag positions come in screen coordinates and are converted to the graph's relative
            // coordinates before the derived class sees them; this relies on GraphParent being set
            // while a drag helper still has a target.
            Point updatedCursorRelativePosition = GraphParent.ScreenToRelative(cursorScreenCurrentPosition);
            OnDragMoveCore(updatedCursorRelativePosition, context);
        }
 
        /// <summary>
        /// Sets the target of the drag helpers to the target provided.
        /// </summary>
        /// <param name="target">The new target.</param>
        private void SetDragHelperTarget(IQueryableGraph target)
        {
            // Render calls this on every pass, with the parent when visible and null when hidden,
            // so drag helpers stop acting on the graph while the cursor is hidden.
            foreach (GraphChildDragHelper dragHelper in _dragHelpers.Values)
            {
                // A helper that already has this target is skipped; the others are still updated.
                if (dragHelper.Target == target)
                {
                    continue;
                }
                dragHelper.Target = target;
            }
        }
 
        /// <summary>
        /// Uses the input starting size to create a size that matches the hit test thickness.
        /// </summary>
        /// <param name="startingSize">The size to start with.</param>
        /// <returns>The resultant size.</returns>
        internal static Size GetHitTestSize(Size startingSize)
        {
            // Each dimension is raised to at least the minimum hit-test thickness and never
            // reduced; for example, 3x40 becomes 8x40.
            double width = Math.Max(startingSize.Width, HitTestMinimumThickness);
            double height = Math.Max(startingSize.Height, HitTestMinimumThickness);
            return Create.Size(width, height);
        }

        #region HitTestCrosshairThickness

        /// <summary>
        /// The hit test thickness.
        /// </summary>
        internal double HitTestCrosshairThickness
        {
            get
            {
                return (double)GetValue(HitTestCrosshairThicknessProperty);
            }
            set
            {
                SetValue(HitTestCrosshairThicknessProperty, value);
            }
        }

        /// <summary>
        /// Converts the crosshair thickness into a hit test-sized representation.
        /// </summary>
        private class HitTestThicknessValueConverter : IValueConverter
        {
            internal static readonly HitTestThicknessValueConverter Instance = new HitTestThicknessValueConverter();
 
            private HitTestThicknessValueConverter()
            { }
 
            /// <summary>
            ///   <para>Converts a value.</para>
            /// </summary>
            /// <param name="value">The value produced by the binding source.</param>
            /// <param name="targetType">The type of the binding target property.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>
            ///   <para>A converted value. If the method returns null, the valid null value is used.</para>
            /// </returns>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Negative or small thicknesses all map to the minimum, so the hit-test thickness
                // is never below eight.
                return Math.Max(value.AssertType<double>(), HitTestMinimumThickness);
            }
 
            /// <summary>
            ///   <para>Converts a value.</para>
            /// </summary>
            /// <param name="value">The value that is produced by the binding target.</param>
            /// <param name="targetType">The type to convert to.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>
            ///   <para>A converted value. If the method returns null, the valid null value is used.</para>
            /// </returns>
            /// <exception cref="System.NotSupportedException">
            ///   <para>This converter is one way only.</para>
            /// </exception>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The binding from CrosshairThickness is one way, so converting back is never
                // supported.
                throw ExceptionBuilderBase.NotSupported();
            }
        }

        #endregion
    }


}
