namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Restricted;

    /// <summary>
    /// An axis displaying angles that are calculated from data.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public class PolarAngularAxis : RangeScale, IGraphChild, IGridLinesOwner
    {
        #region Fields
        private ISupportChildren _parent;
        private IDataMapperProxy<double> _privateBackingFieldForProperty_DataMapperProxy;
        private GridLinesRendererManager<double> _privateBackingFieldForProperty_MajorGridLinesManager;
        private GridLinesRendererManager<double> _privateBackingFieldForProperty_MinorGridLinesManager;
        #endregion

        #region Auto-generated dependency properties

        /// <summary>Identifies the MajorGridLines dependency property.</summary>
        public static readonly DependencyProperty MajorGridLinesProperty = DependencyProperty.Register("MajorGridLines", typeof(GridLines), typeof(PolarAngularAxis), new PropertyMetadata(new GridLines(), MajorGridLinesChangedShim));
        /// <summary>Identifies the MinorGridLines dependency property.</summary>
        public static readonly DependencyProperty MinorGridLinesProperty = DependencyProperty.Register("MinorGridLines", typeof(GridLines), typeof(PolarAngularAxis), new PropertyMetadata(null, MinorGridLinesChangedShim));
        /// <summary>Identifies the ScaleKind dependency property.</summary>
        public static readonly DependencyProperty ScaleKindProperty = DependencyProperty.Register("ScaleKind", typeof(AngularScaleKind), typeof(PolarAngularAxis), new PropertyMetadata(AngularScaleKind.Degrees, ScaleKindChangedShim), DependencyPropertyCallbacks.IsNotNull<AngularScaleKind>);

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static PolarAngularAxis()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PolarAngularAxis), new FrameworkPropertyMetadata(typeof(PolarAngularAxis)));
            // Major divisions default to angle labels instead of the plain range labels of the
            // base scale.
            MajorDivisionsProperty.OverrideMetadata(typeof(PolarAngularAxis), new FrameworkPropertyMetadata(new AngularRangeLabeledDivisions()));
            // Minor ticks default to one per major interval, with a shorter tick than the major
            // ticks.
            var minorDivisions = new RangeDivisions { Mode = RangeDivisionsMode.CreateCountMode(1) };
            minorDivisions.TickSize = new Size(1.25, 6.0);
            MinorDivisionsProperty.OverrideMetadata(typeof(PolarAngularAxis), new FrameworkPropertyMetadata(minorDivisions));
            // The baseline is hidden by default; it can be set again through
            // BaselineStrokeThickness.
            BaselineStrokeThicknessProperty.OverrideMetadata(typeof(PolarAngularAxis), new FrameworkPropertyMetadata(0.0));
        }

        /// <summary>
        /// Gets or sets the visual appearance of the major grid lines.
        /// </summary>
        public GridLines MajorGridLines
        {
            get
            {
                return (GridLines)GetValue(MajorGridLinesProperty);
            }
            set
            {
                SetValue(MajorGridLinesProperty, value);
            }
        }

        private static void MajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarAngularAxis)d).OnMajorGridLinesChanged();
        }

        /// <summary>
        /// Gets or sets the visual appearance of the minor grid lines.
        /// </summary>
        public GridLines MinorGridLines
        {
            get
            {
                return (GridLines)GetValue(MinorGridLinesProperty);
            }
            set
            {
                SetValue(MinorGridLinesProperty, value);
            }
        }

        private static void MinorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarAngularAxis)d).OnMinorGridLinesChanged();
        }

        /// <summary>
        /// Gets or sets how the values on the scale are calculated.
        /// </summary>
        public AngularScaleKind ScaleKind
        {
            get
            {
                return (AngularScaleKind)GetValue(ScaleKindProperty);
            }
            set
            {
                SetValue(ScaleKindProperty, value);
            }
        }

        private static void ScaleKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PolarAngularAxis)d).OnScaleKindChanged();
        }

        /// <summary>
        /// Created on first use, so ScaleKind is read only when a mapper is first needed and not
        /// during construction.
        /// </summary>
        private IDataMapperProxy<double> DataMapperProxy
        {
            get
            {
                if (_privateBackingFieldForProperty_DataMapperProxy == null)
                {
                    DataMapperProxy = CreateDataMapperProxy();
                }

                return _privateBackingFieldForProperty_DataMapperProxy;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<IDataMapperProxy<double>>.Default.Equals(_privateBackingFieldForProperty_DataMapperProxy, value))
                {
                    _privateBackingFieldForProperty_DataMapperProxy = value;
                }
            }
        }

        private GridLinesRendererManager<double> MajorGridLinesManager
        {
            get
            {
                if (_privateBackingFieldForProperty_MajorGridLinesManager == null)
                {
                    // Created lazily; the manager keeps a reference to the axis and to the grid
                    // line property it renders.
                    MajorGridLinesManager = CreateGridLinesManager(MajorGridLinesProperty);
                }

                return _privateBackingFieldForProperty_MajorGridLinesManager;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<GridLinesRendererManager<double>>.Default.Equals(_privateBackingFieldForProperty_MajorGridLinesManager, value))
                {
                    _privateBackingFieldForProperty_MajorGridLinesManager = value;
                }
            }
        }

        private GridLinesRendererManager<double> MinorGridLinesManager
        {
            get
            {
                if (_privateBackingFieldForProperty_MinorGridLinesManager == null)
                {
                    // Minor grid lines take the major manager's divisions as a filter, so creating
                    // this manager also creates the major one first.
                    MinorGridLinesManager = CreateGridLinesManager(MinorGridLinesProperty, MajorGridLinesManager.Divisions);
                }

                return _privateBackingFieldForProperty_MinorGridLinesManager;
            }

            set
            {
                if (!System.Collections.Generic.EqualityComparer<GridLinesRendererManager<double>>.Default.Equals(_privateBackingFieldForProperty_MinorGridLinesManager, value))
                {
                    _privateBackingFieldForProperty_MinorGridLinesManager = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarAngularAxis"/> class.
        /// </summary>
        public PolarAngularAxis()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarAngularAxis"/> class with the specified label.
        /// </summary>
        /// <param name="label">The label of the axis.</param>
        public PolarAngularAxis(object label)
        {
            Label = label;
        }

        #region Public Methods

        /// <summary>
        /// Returns the data mapper responsible for this scale given a specific perspective.
        /// </summary>
        /// <returns>The data mapper responsible for this scale given a specific perspective.</returns>
        public IDataMapper<double> GetDataMapper()
        {
            this.VerifyAccess();
            return DataMapperProxy;
        }

        /// <summary>
        /// Returns the data mapper responsible for this scale given a specific perspective.
        /// </summary>
        /// <param name="context">Instance containing information to use to retrieve the appropriate data mapper. See the documentation of the implementation of this axis for information regarding this objects type.</param>
        /// <returns>The data mapper responsible for this scale given a specific perspective.</returns>
        public override IDataMapper GetDataMapper(object context)
        {
            this.VerifyAccess();
            // The context is not used to pick a mapper; this axis has one mapper, but a null
            // context is still rejected.
            context.GuardParam("context").NotNull();
            return DataMapperProxy;
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Creates the default presenter for the scale.
        /// </summary>
        /// <param name="host">The scale host</param>
        /// <returns>The presenter collection that serves as the default scale presenter.</returns>
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            // The minimum and maximum of an angular range are fixed by the scale kind, so they
            // cannot be edited on the scale.
            RangeLabeledDivisions.SetIsMinimumEditable(host, false);
            RangeLabeledDivisions.SetIsMaximumEditable(host, false);
            CompositeScalePresenter presenter = CreateDefaultRadialPresenter(LayeredGraph.TargetPositionProperty);
            // Keeps the major grid lines on the same division values the presenter calculates for
            // the major ticks.
            presenter.Add(DivisionValuesSynchronizer<double>.Major(MajorGridLinesManager.Divisions));

            // Asking for the minor manager also creates the major manager, which the minor grid
            // lines use as their filter.
            presenter.Add(DivisionValuesSynchronizer<double>.Minor(MinorGridLinesManager.Divisions));

            return presenter;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Index {1} is left out of the first format when there is no label, so a null Label
            // prints nothing.
            return (Label == null
                ? "{0}: ScaleKind={2}"
                : "{0}: Label={1}, ScaleKind={2}")
                .FormatWithCurrentCulture(
                this.GetType().GetDisplayName(),
                Label,
                ScaleKind);
        }

        #endregion
        #region IGraphChild Members
        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public IQueryableGraph GraphParent
        {
            // Returns null while no graph is registered.
            get { return _parent.AssertTypeOrNull<IQueryableGraph>(); }
        }

        /// <summary>
        /// Registers the parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        void IGraphChild.RegisterParent(IGraph parent)
        {
            RegisterParent(parent);
        }

        /// <summary>
        /// When overridden in a derived class, registers the parent of this object.
        /// </summary>
        /// <param name="parent">The parent.</param>
        protected virtual void RegisterParent(IGraph parent)
        {
            // The parent is checked for null and for being a PolarGraph before the registration
            // check, so a wrong parent fails on the argument and not on this axis's state.
            var polarGraph = parent.GuardParam("parent").NotNull().Is<PolarGraph>();
            // A second registration without an unregister fails here, before _parent is
            // overwritten.
            _parent.GuardValue("this").ParentNotRegistered("Child");

            _parent = polarGraph.Value;

            // The grid line managers are created lazily, and their renderers can only go into a
            // host once _parent is set, so this runs after the assignment.
            MajorGridLinesManager.ReplaceRendererInHost();
            MinorGridLinesManager.ReplaceRendererInHost();
        }

        /// <summary>
        /// Initializes the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        void IGraphChild.Initialize(int index)
        {
            Initialize();
        }

        /// <summary>
        /// When overridden in a derived class, initializes the parent-child relationship.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Uns the register parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        void IGraphChild.UnregisterParent(IGraph parent)
        {
            UnregisterParent(parent);
        }

        /// <summary>
        /// When overridden in a derived class, unregisters the parent of this object.
        /// </summary>
        /// <param name="parent">The parent.</param>
        protected virtual void UnregisterParent(IGraph parent)
        {
            parent.GuardParam("parent").NotNull();
            // The parent passed in must be the one registered; a different graph, or one that is
            // not a PolarGraph, fails this check.
            _parent.GuardValue("this").SameParentRegistered(parent as PolarGraph, "Child");

            // Renderers are removed while _parent still refers to the host, then the reference is
            // cleared.
            MajorGridLinesManager.RemoveRendererFromHost();
            MinorGridLinesManager.RemoveRendererFromHost();

            _parent = null;
        }

        /// <summary>
        /// Uninitializes this instance.
        /// </summary>
        void IGraphChild.Uninitialize()
        {
            Uninitialize();
        }

        /// <summary>
        /// When overridden in a derived class, uninitializes the parent-child relationship.
        /// </summary>
        protected virtual void Uninitialize()
        {
        }
        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "DataMapper is owned by axis.")]
        private IDataMapperProxy<double> CreateDataMapperProxy()
        {
            // The mapper comes from the current ScaleKind; later ScaleKind changes update this
            // same proxy instead of replacing it, so callers that keep the result of GetDataMapper
            // stay valid.
            var proxy = Proxy.Create<double>(ScaleKind.CreateDataMapper());
            // The proxy is owned by this axis and lives as long as it does, so a strong
            // subscription does not keep anything else alive.
            proxy.DataMapperChanged += OnDataMapperChanged;
            return proxy;
        }

        private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // A mapper change moves every tick and grid line, so the whole scale is invalidated.
            OnInvalidated(System.EventArgs.Empty);
        }

        private void OnMajorGridLinesChanged()
        {
            // The renderer is rebuilt for the new GridLines value; with no parent registered there
            // is no host to put it in.
            MajorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(System.EventArgs.Empty);
        }

        private void OnMinorGridLinesChanged()
        {
            MinorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(System.EventArgs.Empty);
        }

        private void OnScaleKindChanged()
        {
            // Using the DataMapperProxy getter creates the proxy if it does not exist yet, so the
            // first ScaleKind change also creates it.
            DataMapperProxy.Update(ScaleKind.CreateDataMapper());
        }

        #region IGridLinesOwner Members

        ISupportChildren IGridLinesOwner.Host
        {
            // Null until RegisterParent runs and again after UnregisterParent.
            get { return _parent; }
        }

        IDataMapper IGridLinesOwner.DataMapper
        {
            get { return DataMapperProxy; }
        }

        bool IGridLinesOwner.DrawMinimumGridLine
        {
            // The minimum line is skipped and the maximum line drawn, so the single line where the
            // start and end of the circle meet is drawn once.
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

        private GridLinesRendererManager<double> CreateGridLinesManager(DependencyProperty gridLinesProperty, NotifyingCollection<double> filterDivisions = null)
        {
            var manager = new GridLinesRendererManager<double>(this, gridLinesProperty, filterDivisions);
            // The angular axis is treated as horizontal by the grid line renderers.
            manager.AxisOrientation = Orientation.Horizontal;
            return manager;
        }
    }
}
