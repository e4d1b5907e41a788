using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using System.Windows.Markup;

using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents the radius scale of a polar graph.
	/// </summary>
    public class PolarRadiusAxis : RangeScale, IGraphChild, IGridLinesOwner
	{
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.PolarRadiusAxis";

        // The host that owns this child. 
        private ISupportChildren _parent;

        /// <summary>
        /// Created lazily by the Mapper property; read it through Mapper, never through this field
        /// directly, since the field stays null until first use.
        /// </summary>
        private PositiveDataMapper<double, double, DoubleDescriptor> _dataMapper;

        /// <summary>
        /// Created on first use by MajorGridLinesManager; the minor manager takes its Divisions as
        /// a filter, so the major manager has to exist first.
        /// </summary>
        private GridLinesRendererManager<double> _majorGridLinesManager;

        private GridLinesRendererManager<double> _minorGridLinesManager;

		/// <summary>
        /// Initializes a new instance of the <see cref="PolarRadiusAxis"/> class.
		/// </summary>
		public PolarRadiusAxis()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarRadiusAxis"/> class with the specified label.
        /// </summary>
        /// <param name="label">The label identifying the plot.</param>
        public PolarRadiusAxis(object label)
            : this()
        {
            this.Label = label;
        }

		#region Static Constructor
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static PolarRadiusAxis()
		{
			// Without this override the axis would keep the base class's default style key and its
			// own template would not be picked up.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PolarRadiusAxis), new FrameworkPropertyMetadata(typeof(PolarRadiusAxis)));
		}
		#endregion

		#region IDataMapperProviders
        /// <summary>
        /// Gets the data mapper object that represents the parameters of the range within this
        /// scale on the radius axis of the graph.
        /// </summary>
        /// <returns>An object that derives from IDataMapper{Double} and contains the range of
        /// the radius axis.</returns>
        public IDataMapper<Double> GetDataMapper()
		{
			VerifyAccess();
			return Mapper;
		}

        /// <summary>
        /// Returns a data mapper for the given context.
        /// </summary>
        /// <param name="context">The context requesting the data mapper.</param>
        /// <returns>An IDataMapper object with Double data points.</returns>
        public override IDataMapper GetDataMapper(object context)
        {
            VerifyAccess();
            // The context argument only has to be non-null; every context gets the same mapper.
            DalneLix.NotNull(DalneLix.GuardParam(context, "context"));
            return Mapper;
        }
        #endregion

        #region CreateDefaultPresenter

        /// <summary>
        /// Builds the scale presenter for this axis
        /// </summary>
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            var presenter = new PolarRadiusAxisPresenter()
			{
				CreateDefaultCartesianPresenter(LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty)
			};

			// Major and minor division values are fed from the grid line managers, so labelled
			// divisions and grid lines come from the same collections.
			presenter.Add(DivisionValuesSynchronizer<Double>.Major(MajorGridLinesManager.Divisions));
			presenter.Add(DivisionValuesSynchronizer<Double>.Minor(MinorGridLinesManager.Divisions));

            return presenter;
        }
        #endregion

        #region IGraphChild
        /// <summary>
        /// Gets the graph that this instance of a child is registered with.
        /// </summary>
        /// <value>The graph containing this child.</value>
        public IQueryableGraph GraphParent
        {
            // Null until RegisterParent has run, and null again after UnregisterParent.
            get { return _parent.AssertTypeOrNull<IQueryableGraph>(); }
        }

        void IGraphChild.RegisterParent(IGraph parent)
        {
            RegisterParent(parent);
        }

        /// <summary>
        /// Specifies if this instance can register with a given <see cref="NationalInstruments.Controls.Primitives.IGraph"/>.
        /// </summary>
        /// <param name="parent">The graph to register with.</param>
        protected virtual void RegisterParent(IGraph parent)
        {
            // Both the null check and the PolarGraph check run before _parent is set, so a failed
            // call leaves the axis unregistered.
            var validGraph = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent")).Is<PolarGraph>();
            // Registering a second time without unregistering first is rejected.
            DalneLix.GuardValue(_parent, "this").ParentNotRegistered("Child");
            _parent = validGraph.Value;

            // The renderers can only be put into a host once _parent is set, because
            // IGridLinesOwner.Host returns _parent.
            MajorGridLinesManager.ReplaceRendererInHost();
            MinorGridLinesManager.ReplaceRendererInHost();
        }

        void IGraphChild.Initialize(int index)
        {
            Initialize();
        }

        /// <summary>
        /// Called when the axis is initialized by its graph.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            UnregisterParent(parent);
        }

        /// <summary>
        /// Indicates whether this instance can be unregistered from the indicated graph.
        /// </summary>
        /// <param name="parent">The graph from which with to unregister.
        ///
        /// <exception cref="System.ArgumentNullException"><paramref name="parent"/> is set to
        /// <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException">The <paramref name="parent"/> is not the same parent
        /// that this instance is registered with.</exception>
        /// </param>
        protected virtual void UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            // The cast yields null for a graph that is not a PolarGraph, so that graph does not
            // count as the registered parent.
            DalneLix.GuardValue(_parent, "this").SameParentRegistered(parent as PolarGraph, "Child");

            // The renderers are removed while _parent still refers to the host they were added to;
            // clearing _parent first would lose that host.
            MajorGridLinesManager.RemoveRendererFromHost();
            MinorGridLinesManager.RemoveRendererFromHost();
            _parent = null;
        }

        void IGraphChild.Uninitialize()
        {
            Uninitialize();
        }

        /// <summary>
        /// Called when the axis is uninitialized by its graph.
        /// </summary>
        protected virtual void Uninitialize()
        {
        }
        #endregion

        #region CreateDefaultDataMapper
        private PositiveDataMapper<Double, Double, DoubleDescriptor> Mapper
        {
            get
            {
                if (_dataMapper == null)
                {
                    // The adjuster is copied into the mapper when it is created; after that
                    // OnAdjusterChanged keeps the two in step.
                    _dataMapper = new PositiveDataMapper<Double, Double, DoubleDescriptor>
                    {
                        RangeAdjuster = Adjuster
                    };
                    _dataMapper.DataMapperChanged += OnDataMapperChanged;
                }
                return _dataMapper;
            }
        }
        #endregion

        #region OnXYValuesChanged
        private void OnAdjusterChanged()
        {
            Mapper.RangeAdjuster = Adjuster;
        }

        private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Radius and Mapper.Maximum update each other in both directions. This loop is
            // expected to end because a dependency property does not raise its changed callback
            // when it is set to the value it already holds.
            Radius = Mapper.Maximum;
            OnInvalidated(EventArgs.Empty);
        }

        private void OnRadiusChanged()
        {
            // The new radius becomes the mapper's maximum, so the ranges that depend on it follow
            // the user's edit.
            Mapper.Maximum = Radius;
            OnInvalidated(EventArgs.Empty);
        }

        private void OnMajorGridLinesChanged()
        {
            // A new GridLines value means a new renderer, so the old one in the host is replaced
            // rather than edited in place.
            MajorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(EventArgs.Empty);
        }

        private void OnMinorGridLinesChanged()
        {
            MinorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(EventArgs.Empty);
        }

        private void OnInteractionModeChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }
        #endregion
        #region IGridlinesOwner

        ISupportChildren IGridLinesOwner.Host
        {
            get { return _parent; }
        }

        IDataMapper IGridLinesOwner.DataMapper
        {
            get { return Mapper; }
        }

        bool IGridLinesOwner.DrawMinimumGridLine
        {
            // A grid line is drawn at the maximum radius (the outer ring) but not at the minimum.
            get { return false; }
        }

        bool IGridLinesOwner.DrawMaximumGridLine
        {
            get { return true; }
        }

        void IGridLinesOwner.PerformAdditionalRendererInitialization<TData>(GridLinesRenderer<TData> renderer)
        {
        }

        object IGridLinesOwner.GetValue(DependencyProperty gridLinesProperty)
        {
            return GetValue(gridLinesProperty);
        }
        #endregion

        #region Radius

        /// <summary>
        /// Identifies the <see cref="Radius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register("Radius",
            typeof(double),
            typeof(PolarRadiusAxis),
                new PropertyMetadata(10.0, RadiusChangedShim),
                    DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        /// <summary>
        /// Gets or sets the radius of the polar node. 
        /// </summary>
        /// <value>
        /// A <see cref="System.Double"/> that specifies the radius of the polar node .
        /// </value>
        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        private static void RadiusChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarRadiusAxis)d).OnRadiusChanged();
        }

        #endregion

        #region Adjuster

        /// <summary>
        /// Identifies the <see cref="Adjuster"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdjusterProperty = DependencyProperty.Register("Adjuster",
            typeof(RangeAdjuster),
            typeof(PolarRadiusAxis),
                new UIPropertyMetadata(RangeAdjuster.FitLoosely, AdjusterChangedShim, DependencyPropertyCallbacks.CoerceNullToNone<RangeAdjuster>));

        /// <summary>
        /// Gets or sets the amount to expand the range of the selected node.
        /// </summary>
        /// <value>
        /// A <see cref="RangeAdjuster"/> that specifies the amount to expand the range of the 
        /// the selected plot. The default value is <see cref="RangeAdjuster.FitLoosely"/>.
        /// </value>
        public RangeAdjuster Adjuster
        {
            get { return (RangeAdjuster)GetValue(AdjusterProperty); }
            set { SetValue(AdjusterProperty, value); }
        }

        private static void AdjusterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarRadiusAxis)d).OnAdjusterChanged();
        }

        #endregion

        #region MajorGridLines

        /// <summary>
        /// Identifies the <see cref="MajorGridLines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MajorGridLinesProperty = DependencyProperty.Register("MajorGridLines",
            typeof(GridLines),
                typeof(PolarRadiusAxis),
                new PropertyMetadata(new GridLines(), MajorGridLinesChangedShim));

        /// <summary>
        /// Gets or sets the major gridlines cosmetic of the radius scale.
        /// </summary>
        /// <value>
        /// A <see cref="GridLines"/>  object. The default value is a default <see cref="GridLines"/>
        /// object.
        /// </value>
        public GridLines MajorGridLines
        {
            get { return (GridLines)GetValue(MajorGridLinesProperty); }
            set { SetValue(MajorGridLinesProperty, value); }
        }

        private static void MajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarRadiusAxis)d).OnMajorGridLinesChanged();
        }
        #endregion

        #region MinorGridLines

        /// <summary>
        /// Identifies the <see cref="MinorGridLines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorGridLinesProperty = DependencyProperty.Register("MinorGridLines",
            typeof(GridLines),
            typeof(PolarRadiusAxis),
            new PropertyMetadata(null, MinorGridLinesChangedShim));

        /// <summary>
        /// Gets or sets the minor gridlines cosmetic of the polar radius axis.
        /// </summary>
        /// <value>
        /// A <see cref="GridLines"/>  object. The default value is null, which means gridlines will not be
        /// displayed at drawn on the scale by default.
        /// </value>
        public GridLines MinorGridLines
        {
            get { return (GridLines)GetValue(MinorGridLinesProperty); }
            set { SetValue(MinorGridLinesProperty, value); }
        }
        private static void MinorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarRadiusAxis)d).OnMinorGridLinesChanged();
        }

        #endregion

        #region InteractionMode

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register("InteractionMode",
            typeof(ScaleInteractionModes),
            typeof(PolarRadiusAxis),
            new PropertyMetadata(ScaleInteractionModes.EditRange, InteractionModeChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<ScaleInteractionModes>);

        /// <summary>
        /// Gets or sets a value that determines how the scale interacts with the graph.
        /// </summary>
        /// <value>
        /// <para>A bitwise combination of the <see cref="ScaleInteractionModes"/>. The default
        /// value is <see cref="ScaleInteractionModes.EditRange"/>.</para>
        /// For a list of valid values see <see cref="ScaleInteractionModes"/>.
        /// </value>
        public ScaleInteractionModes InteractionMode
        {
            get { return (ScaleInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarRadiusAxis)d).OnInteractionModeChanged();
        }
        #endregion

        #region private GridRenderers
        private GridLinesRendererManager<double> CreateGridLinesManager(DependencyProperty gridLinesProperty, NotifyingCollection<double> filterDivisions = null)
        {
            return new GridLinesRendererManager<double>(this, gridLinesProperty, filterDivisions)
            {
                AxisOrientation = Orientation.Vertical
            };
        }

        private GridLinesRendererManager<double> MajorGridLinesManager
        {
            get
            {
                if (_majorGridLinesManager == null)
                {
                    _majorGridLinesManager = CreateGridLinesManager(MajorGridLinesProperty);
                }
                return _majorGridLinesManager;
            }
        }

        private GridLinesRendererManager<double> MinorGridLinesManager
        {
            get
            {
                if (_minorGridLinesManager == null)
                {
                    // Getting MajorGridLinesManager here also creates the major manager if it
                    // doesn't exist yet; its divisions are used to filter the minor lines.
                    _minorGridLinesManager = CreateGridLinesManager(MinorGridLinesProperty, MajorGridLinesManager.Divisions);
                }
                return _minorGridLinesManager;
            }
        }

        #endregion
        #region PolarRadiusAxisPresenter private class
        private sealed class PolarRadiusAxisPresenter : CompositeScaleInteractionModePresenter
        {
            private const RelativeAlignment MaximumLabelAlignment = RelativeAlignment.AllCenteredInward;

            public PolarRadiusAxisPresenter()
                : base(InteractionModeProperty, false, true)
            {
            }

            /// <summary>
            /// Determines if the scale is compatible.
            /// </summary>
            /// <returns>
            /// True if the scale is a <see cref="PolarRadiusAxis"/>, otherwise false
            /// </returns>
            public override bool IsCompatible(ScaleHost host, IScale scale)
            {
                return base.IsCompatible(host, scale) && scale is PolarRadiusAxis;
            }

            #region Init
            /// <summary>
            /// Initializes the presenter
            /// </summary>
            protected override void InitializeCore(ScaleHost host, IScale scale)
            {
                // The alignment is set before base initialization, so it is already in place when
                // base initialization runs. UninitializeCore clears it in the reverse order.
                host.SetValue(RangeLabeledDivisions.MaximumLabelAlignmentProperty, MaximumLabelAlignment);
                base.InitializeCore(host, scale);
            }

            /// <summary>
            /// Uninitializes the presenter
            /// </summary>
            protected override void UninitializeCore(ScaleHost host, IScale scale)
            {
                base.UninitializeCore(host, scale);

                host.ClearValue(RangeLabeledDivisions.MaximumLabelAlignmentProperty);
            }
            #endregion
        }
        #endregion
    }

}
