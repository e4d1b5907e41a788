using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A class that represents the scale on which digital plot samples are mapped, as well as the signal names.
    /// </summary>
    public class DigitalAxis : Scale, IGraphChild, IDigitalAxis
    {
        IDigitalGraph _parent;

        DigitalSampleMapper _dataMapper;

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.GroupHeight"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupHeightProperty
            = DependencyProperty.Register(
                "GroupHeight",
                typeof(double),
                typeof(DigitalAxis),
                new UIPropertyMetadata(
                    24.0,
                    OnScreenPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNonNegative<double>),
                    DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.SignalHeight"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty SignalHeightProperty
            = DependencyProperty.Register(
                "SignalHeight",
                typeof(double),
                typeof(DigitalAxis),
                new UIPropertyMetadata(
                    Double.NaN,
                    OnScreenPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNonNegative<double>),
                    DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.GroupPadding"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupPaddingProperty
            = DependencyProperty.Register(
                "GroupPadding",
                typeof(double),
                typeof(DigitalAxis),
                new UIPropertyMetadata(
                    Double.NaN,
                    OnScreenPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNonNegative<double>),
                    DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.SignalPadding"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty SignalPaddingProperty
            = DependencyProperty.Register(
                "SignalPadding",
                typeof(double),
                typeof(DigitalAxis),
                new UIPropertyMetadata(
                    Double.NaN,
                    OnScreenPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNonNegative<double>),
                    DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.PlotLabelTemplate"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotLabelTemplateProperty
            = DependencyProperty.Register(
                "PlotLabelTemplate",
                typeof(DataTemplate),
                typeof(DigitalAxis),
                   new PropertyMetadata(null));

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.PlotLabelVisibility"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotLabelVisibilityProperty
            = DependencyProperty.Register(
                "PlotLabelVisibility",
                typeof(Visibility),
                typeof(DigitalAxis),
                new PropertyMetadata(Visibility.Visible),
                    DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the
        /// <see cref="DigitalAxis.ExpanderStroke"/>
        /// dependency property.</summary>
        public static readonly DependencyProperty ExpanderStrokeProperty
            = DependencyProperty.Register(
                "ExpanderStroke",
                typeof(Brush),
                typeof(DigitalAxis),
                new PropertyMetadata(null));

        /// <summary>Identifies the
        /// <see cref="DigitalAxis.ExpanderFill"/>
        /// dependency property.</summary>
        public static readonly DependencyProperty ExpanderFillProperty
            = DependencyProperty.Register(
                "ExpanderFill",
                typeof(Brush),
                typeof(DigitalAxis),
                new PropertyMetadata(null));

        /// <summary>Identifies the
        /// <see cref="DigitalAxis.ExpanderNodeStyle"/>
        /// dependency property.</summary>
        public static readonly DependencyProperty ExpanderNodeStyleProperty
            = DependencyProperty.Register(
                "ExpanderNodeStyle",
                typeof(Style),
                typeof(DigitalAxis),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.ScreenOffset"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ScreenOffsetProperty
            = DependencyProperty.Register(
                "ScreenOffset",
                typeof(double),
                typeof(DigitalAxis),
                new PropertyMetadata(
                    0.0,
                    OnScreenPropertyChanged),
                    DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.ScaleFactor"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleFactorProperty
            = DependencyProperty.Register(
                "ScaleFactor",
                typeof(double),
                typeof(DigitalAxis),
                new PropertyMetadata(
                    1.0,
                    OnScreenPropertyChanged),
                    DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="DigitalAxis.ScaleMode"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleModeProperty
            = DependencyProperty.Register(
                "ScaleMode",
                typeof(DigitalAxisScaleModes),
                typeof(DigitalAxis),
                new PropertyMetadata(DigitalAxisScaleModes.None),
                    DependencyPropertyCallbacks.IsValidEnum<DigitalAxisScaleModes>);

        internal static readonly string HeightInvalidatedSource = "Height";

        /// <summary>
        /// Initializes the static members of the
        /// <see cref="DigitalAxis"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Need to set up the DefaultStyleKey property, and inline initialization of fields is before that.")]
        static DigitalAxis()
        {
            // DefaultStyleKey has to be overridden in the static constructor so the axis picks up
            // its own default style, not the Scale style; inline field initializers run before
            // this and could not do it.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitalAxis),
                new FrameworkPropertyMetadata(typeof(DigitalAxis)));

            // A digital axis draws no baseline by default, so the inherited baseline thickness is
            // forced to zero for this type only; a baseline set explicitly on an instance still
            // wins.
            Scale.BaselineStrokeThicknessProperty.OverrideMetadata(typeof(DigitalAxis),
                new FrameworkPropertyMetadata(0.0));
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DigitalAxis"/>
        /// class.
        /// </summary>
        public DigitalAxis()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DigitalAxis"/>
        /// class with the specified <paramref name="label"/>
        /// </summary>
        /// <param name="label">
        /// The label of the axis.
        /// </param>
        public DigitalAxis(object label)
        {
            this.Label = label;
        }

        /// <summary>
        /// Gets or sets the value that determines the height of a digital plot group on the scale, in screen coordinates.
        /// </summary>
        public double GroupHeight
        {
            get { return (double)GetValue(GroupHeightProperty); }
            set { SetValue(GroupHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines the height of each signal on the scale, in screen coordinates.
        /// </summary>
        public double SignalHeight
        {
            get { return (double)GetValue(SignalHeightProperty); }
            set { SetValue(SignalHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines the padding between two digital plot groups in screen coordinates.
        /// </summary>
        public double GroupPadding
        {
            get { return (double)GetValue(GroupPaddingProperty); }
            set { SetValue(GroupPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines the padding between two signals in a digital plot group on the scale in screen coordinates.
        /// </summary>
        public double SignalPadding
        {
            get { return (double)GetValue(SignalPaddingProperty); }
            set { SetValue(SignalPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the
        /// <see cref="DataTemplate"/>
        /// that determines the layout of each group header in the digital axis node.
        /// </summary>
        public DataTemplate PlotLabelTemplate
        {
            get { return (DataTemplate)GetValue(PlotLabelTemplateProperty); }
            set { SetValue(PlotLabelTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the
        /// <see cref="Visibility"/>
        /// that determines whether each group header in the digital axis node is displayed.
        /// </summary>
        public Visibility PlotLabelVisibility
        {
            get { return (Visibility)GetValue(PlotLabelVisibilityProperty); }
            set { SetValue(PlotLabelVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that renders the stroke of the expander nodes in the scale.
        /// </summary>
        /// <Remarks>
        /// <para>If ExpanderNodeStyle is non-<c>null</c>, it takes precedence over this property.</para>
        /// </Remarks>
        public Brush ExpanderStroke
        {
            get { return (Brush)GetValue(ExpanderStrokeProperty); }
            set { SetValue(ExpanderStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that renders the fill of the expander nodes in the scale.
        /// </summary>
        /// <Remarks>
        /// <para>If ExpanderNodeStyle is non-<c>null</c>, it takes precedence over this property.</para>
        /// </Remarks>
        public Brush ExpanderFill
        {
            get { return (Brush)GetValue(ExpanderFillProperty); }
            set { SetValue(ExpanderFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the expander nodes in the scale.
        /// </summary>
        /// <Remarks>
        /// <para>If non-<c>null</c>, this takes precedence over ExpanderStroke and ExpanderFill.</para>
        /// </Remarks>
        public Style ExpanderNodeStyle
        {
            get { return (Style)GetValue(ExpanderNodeStyleProperty); }
            set { SetValue(ExpanderNodeStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines the offset, in screen coordinates, at which this scale begins.
        /// </summary>
        public double ScreenOffset
        {
            get { return (double)GetValue(ScreenOffsetProperty); }
            set { SetValue(ScreenOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value to determine the ratio between screen coordinates and scale coordinates.
        /// </summary>
        public double ScaleFactor
        {
            get { return (double)GetValue(ScaleFactorProperty); }
            set { SetValue(ScaleFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines how the axis scales to fit the contents of the plots.
        /// </summary>
        /// <Remarks>
        /// <para>
        /// In the <see cref="DigitalAxisScaleModes.Fit"/> mode, the axis scale adjusts its zoom level so that
        /// the plot area displays the contents of the plots exactly.  Setting
        /// the scale mode to none disables this behavior.
        /// </para>
        /// </Remarks>
        public DigitalAxisScaleModes ScaleMode
        {
            get { return (DigitalAxisScaleModes)GetValue(ScaleModeProperty); }
            set { SetValue(ScaleModeProperty, value); }
        }

        /// <summary>
        /// Gets the
        /// <see cref="DigitalSampleMapper"/>
        /// that is used with this axis.
        /// </summary>
        /// <returns>
        /// The
        /// <see cref="DigitalSampleMapper"/>
        /// of this axis.
        /// </returns>
        public DigitalSampleMapper GetDataMapper()
        {
            this.VerifyAccess();
            return DataMapper;
        }

        /// <summary>
        /// Gets the data mapper that is used with this axis.
        /// </summary>
        /// <param name="context">The context in which the data mapper is used.</param>
        public sealed override IDataMapper GetDataMapper(object context)
        {
            this.VerifyAccess();
            // The context is only checked for null; the same mapper is returned whatever the
            // context is.
            context.GuardParam("context").NotNull();

            return DataMapper;
        }

        /// <summary>
        /// The mapper is created lazily on first read, and every read goes through this property,
        /// so callers never see a null mapper even before the axis joins a graph.
        /// </summary>
        private DigitalSampleMapper DataMapper
        {
            get
            {
                if (_dataMapper == null)
                {
                    // Assigning through the setter, not the field, keeps a single store path;
                    // CreateDataMapper has already hooked DataMapperChanged, so the new mapper's
                    // changes reach OnInvalidated.
                    DataMapper = CreateDataMapper();
                }
                return _dataMapper;
            }
            set
            {
                // Reassigning the same mapper is a no-op, which stops it being replaced while it
                // is already subscribed.
                if (!EqualityComparer<DigitalSampleMapper>.Default.Equals(_dataMapper, value))
                {
                    _dataMapper = value;
                }
            }
        }

        private DigitalSampleMapper CreateDataMapper()
        {
            DigitalSampleMapper result = new DigitalSampleMapper(this);
            // Without this subscription, changes the mapper raises would never reach
            // OnInvalidated, and the axis would not redraw when the mapper recomputes.
            result.DataMapperChanged += this.OnDataMapperChanged;
            return result;
        }

        /// <summary>
        /// Creates the default presenter of this axis.
        /// </summary>
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            DigitalDivisionsPresenter primaryDivisions = new DigitalDivisionsPresenter(true);
            DigitalDivisionsPresenter secondaryDivisions = new DigitalDivisionsPresenter(false);

            // The order of these presenters is the order they are composed, and the comment below
            // relies on the Cartesian panel presenter staying the first child.
            CompositeScalePresenter retval = new CompositeScalePresenter();
            // The first child is a ScaleCartesianPanelPresenter.
            retval.Add(new ScaleCartesianPanelPresenter(LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty) { ClipToBounds = true });
            retval.Add(new ScaleBaselinePresenter());
            retval.Add(new ScaleLabelPresenter());
            retval.Add(primaryDivisions);
            retval.Add(secondaryDivisions);
            return retval;
        }

        #region IGraphChild region.

        /// <summary>
        /// Gets a reference to the parent plot object.
        /// </summary>
        /// <Remarks>
        /// <para>This value is non-<c>null</c> only after this object 
        /// has been added to the children collection of a graph.</para>
        /// </Remarks>
        public IDigitalGraph GraphParent
        {
            get { return _parent; }
        }

        void IGraphChild.RegisterParent(IGraph parent)
        {
            RegisterParent(parent);
        }

        /// <summary>
        /// Sets the parent of this plot.
        /// </summary>
        /// <param name="parent">The new parent.</param>
        protected virtual void RegisterParent(IGraph parent)
        {
            // The parent must be non-null and must implement IDigitalGraph; any other IGraph is
            // rejected here rather than failing later in the IDigitalAxis members.
            var parentAsPlot = parent.GuardParam("parent").NotNull().Is<IDigitalGraph>();
            // An axis can belong to only one graph at a time; registering a second parent without
            // unregistering the first fails.
            _parent.GuardValue("this").ParentNotRegistered("Child");
            _parent = parentAsPlot.Value;
        }

        void IGraphChild.Initialize(int index)
        {
            Initialize();
        }

        /// <summary>
        /// Called when the plot initializes.
        /// </summary>
        protected virtual void Initialize()
        { }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            UnregisterParent(parent);
        }

        /// <summary>
        /// Handles removing the parent reference.
        /// </summary>
        /// <param name="parent">The parent.</param>
        protected virtual void UnregisterParent(IGraph parent)
        {
            parent.GuardParam("parent").NotNull();
            // Only the parent currently registered can detach this axis; a different graph, or one
            // that is not an IDigitalGraph, fails the check and leaves _parent unchanged.
            _parent.GuardValue("this").SameParentRegistered(parent as IDigitalGraph, "Child");
            _parent = null;
        }

        void IGraphChild.Uninitialize()
        {
            Uninitialize();
        }

        /// <summary>
        /// Called when the plot uninitializes.
        /// </summary>
        protected virtual void Uninitialize()
        { }

        #endregion IGraphChild region.

        internal void InvalidatePlot(int plotIndex, string source)
        {
            // The source key carries the plot index, so invalidating plot 3 because of "Data"
            // gives the key "3.Data", which keeps changes to different plots apart.
            this.DataMapper.Invalidate(plotIndex, plotIndex + "." + source);
        }

        internal void InvalidateHeight()
        {
            // A null plot index means the invalidation affects every plot, as a change in height
            // shifts the positions of all groups.
            this.DataMapper.Invalidate(null, HeightInvalidatedSource);
        }

        #region IDigitalAxis region.

        bool IDigitalAxis.HasGraphParent
        {
            get { return GraphParent != null; }
        }

        object IDigitalAxis.GraphParentForDebugging
        {
            get { return GraphParent; }
        }

        int IDigitalAxis.AllPlotsCount
        {
            // With no parent graph the counts are zero, so the mapper can run before the axis is
            // attached without a null reference.
            get { return (GraphParent != null) ? GraphParent.AllPlots.Count : 0; }
        }

        int IDigitalAxis.ActivePlotCount
        {
            get { return (GraphParent != null) ? GraphParent.Data.Count : 0; }
        }

        double IDigitalAxis.PlotAreaHeight
        {
            get
            {
                // Size.Empty has a height of negative infinity, not zero, so callers must handle
                // that value when no graph is attached.
                Size size = (GraphParent != null) ? GraphParent.GetPlotAreaSize(false) : Size.Empty;
                return size.Height;
            }
        }

        DigitalPlotInfo IDigitalAxis.GetDigitalPlotInfo(int index)
        {
            // This member, and the one below, use GraphParent with no null check, so they can only
            // be called once a parent is registered; the index must be valid for AllPlots.
            return DigitalPlotInfo.Create(GraphParent.AllPlots[index]);
        }

        void IDigitalAxis.SetDigitalPlotSignalCount(int index, int signalCount)
        {
            DigitalPlot plot;
            // Plots that do not unwrap to a DigitalPlot are skipped quietly, and their signal
            // count is left unchanged.
            if (GraphParent.AllPlots[index].TryUnwrapTo(out plot))
            {
                plot.SignalCount = signalCount;
            }
        }

        DigitalAxisScreenSizes IDigitalAxis.GetScreenSizes()
        {
            // SignalHeight, GroupPadding and SignalPadding default to NaN, and NaN is passed on
            // unchanged here; only GroupHeight has a numeric default (24).
            return DigitalAxisScreenSizes.Create(
                GroupHeight,
                SignalHeight,
                GroupPadding,
                SignalPadding,
                ScaleFactor);
        }

        void IDigitalAxis.ApplyScreenSizes(double screenOffset, DigitalAxisScreenSizes sizes)
        {
            // SetCurrentValue-style writes change the effective value without replacing a local
            // value or a binding, so a ScaleFactor the user bound survives a fit.
            this.SafeSetCurrentValue(ScreenOffsetProperty, screenOffset);
            this.SafeSetCurrentValue(ScaleFactorProperty, sizes.ScaleFactor);
        }

        private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            OnInvalidated(e);
        }

        /// <summary>
        /// All of the height, padding, offset and scale-factor properties share this callback, and
        /// the property name is used as the invalidation source.
        /// </summary>
        private static void OnScreenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DigitalAxis axis = d.AssertType<DigitalAxis>();
            string source = e.Property.Name;
            System.Diagnostics.Debug.Assert(source != null);
            // The null plot index invalidates every plot, since any of these screen properties
            // moves the vertical positions of all signals.
            axis.DataMapper.Invalidate(null, source);
        }

        #endregion IDigitalAxis region.
    }
}
