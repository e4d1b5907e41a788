/*
 * Axis keeps the axis's WPF dependency properties and a data mapper in sync in both directions.
 * Property change callbacks push Range, IsInverted, Adjuster and ScaleKind into the mapper, and
 * mapper change events write values back into the properties. Callers get the mapper through a
 * proxy whose inner mapper is swapped when ScaleKind changes. Once registered with a graph, the
 * axis watches the parent's AllScales collection to find its CartesianScaleObserver, then watches
 * that observer's ActualOrientation to keep the major and minor grid-line renderers oriented.
 * RegisterParent must run before Initialize, because Initialize places renderers into the host
 * taken from the parent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an axis in a cartesian XY plot.
    /// </summary>
    /// <typeparam name="TData">
    /// The type of data the scale represents.
    /// </typeparam>
    public class Axis<TData> : RangeScale, ICartesianAxis, IGridLinesOwner, IGraphChild, ISourceDataProvider
    {
        #region Fields

        /// <summary>
        /// Set only by RegisterParent and cleared by UnregisterParent, so it is null while the axis
        /// is unparented. GraphParent, ParentAllScales and the grid-lines Host all read it.
        /// </summary>
        ISupportChildren _parent;
        /// <summary>
        /// Holds the change source for the Range write in progress. OnRangeChanged reads it to tag
        /// RangeChanged. Outside any scope it is null, which OnRangeChanged treats as Programmatic.
        /// </summary>
        readonly ScopedVariable<PropertyChangeSource?> _rangeChangeSource =
            new ScopedVariable<PropertyChangeSource?>("Axis range change source");

        /// <summary>
        /// Assign through the ScaleObserver property rather than this field, so the change listener
        /// is moved from the old observer to the new one.
        /// </summary>
        CartesianScaleObserver _scaleObserver;
        /// <summary>
        /// This field and the ones below are filled on first use by the matching properties in the
        /// Internal region. Code should go through those properties, since the fields may still be
        /// null.
        /// </summary>
        IWeakEventListener<IGraphComponentObserver> _scaleObserverChangeListener;
        IWeakEventListener<INotifyCollectionChanging> _parentAllScalesListener;
        IDataMapperProxy<TData> _dataMapperProxy;
        GridLinesRendererManager<TData> _majorGridLinesManager;
        GridLinesRendererManager<TData> _minorGridLinesManager;

        #endregion

        #region Dependency Properties

        /// <summary>Identifies the <see cref="Orientation"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty OrientationProperty;

        /// <summary>Identifies the <see cref="Range"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RangeProperty;

        /// <summary>Identifies the <see cref="IsInverted"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IsInvertedProperty;

        /// <summary>Identifies the <see cref="Adjuster"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty AdjusterProperty;

        /// <summary>Identifies the <see cref="Location"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty LocationProperty;

        /// <summary>Identifies the <see cref="MajorGridLines"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MajorGridLinesProperty;

        /// <summary>Identifies the <see cref="MinorGridLines"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MinorGridLinesProperty;

        /// <summary>Identifies the <see cref="InteractionMode"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty;

        /// <summary>Identifies the <see cref="ScaleKind"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleKindProperty;

        /// <summary>Identifies the <see cref="InnerMargin"/> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InnerMarginProperty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="Axis{TData}"/> class.
        /// </summary>
        public Axis()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="Axis{TData}"/> class with the given label and orientation.
        /// </summary>
        /// <param name="label">
        /// The label of the axis.
        /// </param>
        /// <param name="orientation">
        /// The orientation of the axis.
        /// </param>
        public Axis(object label, Orientation orientation)
        {
            Label = label;
            // OrientationProperty has no change callback, so this only stores the preferred value.
            // ActualOrientation uses it only when neither the scale observer nor the graph
            // supplies an orientation.
            Orientation = orientation;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the orientation of the axis.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the range of the axis.
        /// </summary>
        public Range<TData> Range
        {
            // Empty ranges are rejected by the property's validation callback before any change
            // callback runs. The change callback may then replace the stored value with the
            // mapper's coerced range.
            get { return (Range<TData>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis is inverted.
        /// </summary>
        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            set { SetValue(IsInvertedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the range adjuster of the axis.
        /// </summary>
        public RangeAdjuster Adjuster
        {
            // Every write passes through the property's CoerceNullToNone coerce callback before
            // AdjusterChangedShim runs.
            get { return (RangeAdjuster)GetValue(AdjusterProperty); }
            set { SetValue(AdjusterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the location of the axis.
        /// </summary>
        public RelativeLocation Location
        {
            get { return (RelativeLocation)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the major grid lines of the axis.
        /// </summary>
        public GridLines MajorGridLines
        {
            // The default GridLines instance is created once in the static constructor, so axes
            // that never set this property share that one default object.
            get { return (GridLines)GetValue(MajorGridLinesProperty); }
            set { SetValue(MajorGridLinesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minor grid lines of the axis.
        /// </summary>
        public GridLines MinorGridLines
        {
            // Defaults to null, unlike MajorGridLines, so an axis has no minor grid lines unless
            // one is assigned.
            get { return (GridLines)GetValue(MinorGridLinesProperty); }
            set { SetValue(MinorGridLinesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the interaction mode of the axis.
        /// </summary>
        public ScaleInteractionModes InteractionMode
        {
            get { return (ScaleInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the kind of scale used by the axis.
        /// </summary>
        public RangeScaleKind ScaleKind
        {
            get { return (RangeScaleKind)GetValue(ScaleKindProperty); }
            set { SetValue(ScaleKindProperty, value); }
        }

        /// <summary>
        /// Gets or sets the inner margin of the axis.
        /// </summary>
        public double InnerMargin
        {
            // Registered without a change callback, so changing it does not call OnInvalidated
            // from this class.
            get { return (double)GetValue(InnerMarginProperty); }
            set { SetValue(InnerMarginProperty, value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the range of the axis changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<Range<TData>>> RangeChanged;

        /// <summary>
        /// Raises the <see cref="RangeChanged"/> event.
        /// </summary>
        protected virtual void OnRangeChanged(ValueChangedEventArgs<Range<TData>> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The handler is copied to a local before being invoked, so an unsubscribe between the
            // check and the call cannot leave a null delegate to invoke.
            EventHandler<ValueChangedEventArgs<Range<TData>>> handler = RangeChanged;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Called when the <see cref="ScaleKind"/> property changes.
        /// </summary>
        protected virtual void OnScaleKindChanged(RangeScaleKind oldValue, RangeScaleKind newValue)
        {
            // The old and new values are not used here. An override that skips the base call keeps
            // the previous mapper installed.
            OnScaleKindChanged();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the data mapper of the axis.
        /// </summary>
        public IDataMapper<TData> GetDataMapper()
        {
            VerifyAccess();
            // Returns the proxy rather than the mapper itself, so a caller keeps one stable object
            // while ScaleKind changes swap the inner mapper.
            return DataMapperProxy;
        }

        /// <inheritdoc />
        public override IDataMapper GetDataMapper(object context)
        {
            VerifyAccess();
            DalneLix.NotNull(DalneLix.GuardParam(context, "context"));
            // The context is only checked and never used to choose a mapper, so every context gets
            // the same proxy.
            return DataMapperProxy;
        }

        /// <inheritdoc/>
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            // The composite presenter is keyed on the interaction mode, location and target
            // position properties. Its first child is the default cartesian presenter added by the
            // collection initializer.
            var locationPresenter = new CompositeScaleLocationPresenter(InteractionModeProperty, LocationProperty, LayeredGraph.TargetPositionProperty)
            {
                CreateDefaultCartesianPresenter(LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty)
            };
            locationPresenter.Add(new InnerMarginPresenter());
            // The synchronizers are handed the managers' Divisions collections. Touching these
            // properties creates the managers if they do not exist yet, with major before minor.
            locationPresenter.Add(DivisionValuesSynchronizer<TData>.Major(MajorGridLinesManager.Divisions));
            locationPresenter.Add(DivisionValuesSynchronizer<TData>.Minor(MinorGridLinesManager.Divisions));
            return locationPresenter;
        }
        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            // With a null Label the format string leaves out {1}, but Label is still passed so
            // arguments 2 to 5 keep their positions. The reported orientation is
            // ActualOrientation, not the Orientation property.
            return ((Label == null)
                ? "{0}: Orientation={2}, Range=[{3}], IsInverted={4}, Adjuster={5}".FormatWithCurrentCulture(GetType().GetDisplayName(), Label, ActualOrientation, Range, IsInverted, Adjuster)
                : "{0}: Label={1}, Orientation={2}, Range=[{3}], IsInverted={4}, Adjuster={5}".FormatWithCurrentCulture(GetType().GetDisplayName(), Label, ActualOrientation, Range, IsInverted, Adjuster));
        }

        #region ISourceDataProvider Members
        object ISourceDataProvider.TryGetSourceDataStart()
        {
            // Yields null when the axis has no parent, the graph has no observer for it, or the
            // observer is not an IScaleObserverInternal. Otherwise it indexes the observer at
            // BufferExtensions.ZeroValue.
            return (GraphParent?.GetScaleObserver(this) as IScaleObserverInternal)?[BufferExtensions.ZeroValue];
        }

        #endregion

        #region IGraphChild Members

        /// <summary>
        /// Gets the graph that is parenting this <see cref="IGraphChild"/>.
        /// If the <see cref="IGraphChild"/> is not parented, this value will be null.
        /// </summary>
        public IQueryableGraph GraphParent =>
            _parent.AssertTypeOrNull<IQueryableGraph>();

        /// <summary>
        /// The explicit interface members forward to protected virtual methods, so subclasses can
        /// extend registration and initialization.
        /// </summary>
        void IGraphChild.RegisterParent(IGraph parent)
        {
            RegisterParent(parent);
        }

        /// <summary>
        /// Registers a new graph as the parent of this <see cref="IGraphChild"/>.
        /// </summary>
        protected virtual void RegisterParent(IGraph parent)
        {
            // The parent must be non-null and must implement both IQueryableGraph and
            // ISupportChildren. cast.Value is the reference kept as _parent.
            var cast = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"))
                .Is<IQueryableGraph>().Is<ISupportChildren>();
            // Fails if a parent is already stored, so an axis cannot be registered twice without
            // an unregister in between.
            DalneLix.GuardValue(_parent, "this").ParentNotRegistered("Child");
            // _parent is assigned before the listener is added, because ParentAllScales reaches
            // the collection through GraphParent. The observer is not looked up here; it is found
            // only when AllScales next changes.
            _parent = cast.Value;
            ParentAllScalesListener.Add(ParentAllScales);
        }

        void IGraphChild.Initialize(int index)
        {
            // The index argument is ignored by this class.
            Initialize(index);
        }

        /// <summary>
        /// Initialize the child with the given index.
        /// </summary>
        protected virtual void Initialize(int index)
        {
            // The renderers go into the host from IGridLinesOwner.Host, which is _parent. That is
            // why Initialize must follow RegisterParent.
            MajorGridLinesManager.ReplaceRendererInHost();
            MinorGridLinesManager.ReplaceRendererInHost();
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            UnregisterParent(parent);
        }

        /// <summary>
        /// Unregisters a graph as the parent of this <see cref="IGraphChild"/>.
        /// </summary>
        protected virtual void UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            // Fails unless the given graph is the parent that was registered.
            DalneLix.GuardValue(_parent, "this").SameParentRegistered(parent as ISupportChildren, "Child");
            // The renderers are removed while _parent still serves as their host.
            MajorGridLinesManager.RemoveRendererFromHost();
            MinorGridLinesManager.RemoveRendererFromHost();
            // Must run before _parent is cleared, because ParentAllScales reaches the same
            // collection through _parent.
            ParentAllScalesListener.Remove(ParentAllScales);
            // Assigning null through the property detaches the orientation listener from the old
            // observer before the parent reference is dropped.
            ScaleObserver = null;
            _parent = null;
        }

        void IGraphChild.Uninitialize()
        {
            // Uninitialize does nothing here; it exists as a hook for subclasses.
            Uninitialize();
        }

        /// <summary>
        /// Uninitializes the child.
        /// </summary>
        protected virtual void Uninitialize()
        {
        }
        #endregion

        #region Internal

        internal NotifyingCollection<TData> GetGridLinesSubdivisions(bool major)
        {
            // Asking for the minor collection also creates the major manager on first use, because
            // the minor manager filters on the major divisions.
            GridLinesRendererManager<TData> manager = major ? MajorGridLinesManager : MinorGridLinesManager;
            return manager.Divisions;
        }

        /// <summary>
        /// The orientation falls back in order: the observer's ActualOrientation, then the
        /// orientation the graph reports for this axis, then the Orientation property. For example,
        /// an unparented axis with Orientation set to Horizontal reports Horizontal.
        /// </summary>
        Orientation ActualOrientation => ScaleObserver?.ActualOrientation ?? TryGetAxisOrientation() ?? Orientation;
        /// <summary>
        /// Null whenever the axis has no parent.
        /// </summary>
        ScaleObserverCollection ParentAllScales => GraphParent?.AllScales;

        IRangeDataMapper<TData> Mapper
        {
            // The assertion requires the proxy's current inner mapper to be a range mapper for
            // TData.
            get { return DataMapperProxy.DataMapper.AssertType<IRangeDataMapper<TData>>(); }
            set
            {
                // The axis's current state is copied into the incoming mapper before it is
                // installed, so a ScaleKind change keeps IsInverted, the adjuster and the range.
                value.IsInverted = IsInverted;
                value.RangeAdjuster = Adjuster;
                // The new mapper coerces the range because it may not accept the current range as
                // is. The coerced result is not written back to RangeProperty here.
                value.Range = value.CoerceRange(Range);
                // Swaps the inner mapper inside the proxy, so anyone holding the proxy from
                // GetDataMapper sees the new mapper.
                DataMapperProxy.Update(value);
                OnInvalidated(EventArgs.Empty);
            }
        }

        CartesianScaleObserver ScaleObserver
        {
            get { return _scaleObserver; }
            set
            {
                // Assigning the same observer again does nothing, which avoids moving the listener
                // needlessly.
                if (!EqualityComparer<CartesianScaleObserver>.Default.Equals(_scaleObserver, value))
                {
                    CartesianScaleObserver oldValue = _scaleObserver;
                    _scaleObserver = value;
                    // Called after the field is updated, so ScaleObserverChanged reads the new
                    // observer through the property.
                    ScaleObserverChanged(oldValue);
                }
            }
        }

        IWeakEventListener<IGraphComponentObserver> ScaleObserverChangeListener =>
            _scaleObserverChangeListener ?? (_scaleObserverChangeListener = WeakGraphEvent.CreateGraphComponentObserverChangeListener(OnScaleObserverChange));

        IWeakEventListener<INotifyCollectionChanging> ParentAllScalesListener =>
            _parentAllScalesListener ?? (_parentAllScalesListener = WeakEvent.CreateCollectionChangingListener(OnParentAllScalesCollectionChanging));

        /// <summary>
        /// The first access creates the proxy with a mapper for the ScaleKind in force at that
        /// moment.
        /// </summary>
        IDataMapperProxy<TData> DataMapperProxy =>
            _dataMapperProxy ?? (_dataMapperProxy = CreateDataMapperProxy());

        GridLinesRendererManager<TData> MajorGridLinesManager =>
            _majorGridLinesManager ?? (_majorGridLinesManager = CreateGridLinesManager(MajorGridLinesProperty));

        /// <summary>
        /// The minor manager is given the major manager's Divisions as its filter, so creating it
        /// also creates the major manager.
        /// </summary>
        GridLinesRendererManager<TData> MinorGridLinesManager =>
            _minorGridLinesManager ?? (_minorGridLinesManager = CreateGridLinesManager(MinorGridLinesProperty, MajorGridLinesManager.Divisions));
        #endregion

        #region Private

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initializes static members.")]
        static Axis()
        {
            // The default style key is overridden per closed generic type, so each Axis<TData>
            // looks up a style keyed on its own type.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Axis<TData>),
                new FrameworkPropertyMetadata(typeof(Axis<TData>)));
            OrientationProperty = DependencyProperty.Register(
                "Orientation",
                typeof(Orientation),
                typeof(Axis<TData>),
                new PropertyMetadata(Orientation.Vertical),
                DependencyPropertyCallbacks.IsValidEnum<Orientation>);
            // The validation callback runs before RangeChangedShim, so an empty range never
            // reaches OnRangeChanged.
            RangeProperty = DependencyProperty.Register(
                "Range",
                typeof(Range<TData>),
                typeof(Axis<TData>),
                new PropertyMetadata(Default<TData>.Range, RangeChangedShim),
                DependencyPropertyCallbacks.IsNotEmptyRange<TData>);
            IsInvertedProperty = DependencyProperty.Register(
                "IsInverted",
                typeof(bool),
                typeof(Axis<TData>),
                new PropertyMetadata(false, IsInvertedChangedShim));
            // UIPropertyMetadata carries the coerce callback, which runs before
            // AdjusterChangedShim on each write.
            AdjusterProperty = DependencyProperty.Register(
                "Adjuster",
                typeof(RangeAdjuster),
                typeof(Axis<TData>),
                new UIPropertyMetadata(
                    RangeAdjuster.FitLoosely,
                    AdjusterChangedShim,
                    DependencyPropertyCallbacks.CoerceNullToNone<RangeAdjuster>));
            LocationProperty = DependencyProperty.Register(
                "Location",
                typeof(RelativeLocation),
                typeof(Axis<TData>),
                new PropertyMetadata(RelativeLocation.Near, LocationChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RelativeLocation>);
            MajorGridLinesProperty = DependencyProperty.Register(
                "MajorGridLines",
                typeof(GridLines),
                typeof(Axis<TData>),
                new PropertyMetadata(new GridLines(), MajorGridLinesChangedShim));
            MinorGridLinesProperty = DependencyProperty.Register(
                "MinorGridLines",
                typeof(GridLines),
                typeof(Axis<TData>),
                new PropertyMetadata(null, MinorGridLinesChangedShim));
            InteractionModeProperty = DependencyProperty.Register(
                "InteractionMode",
                typeof(ScaleInteractionModes),
                typeof(Axis<TData>),
                new PropertyMetadata(ScaleInteractionModes.EditRange, InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<ScaleInteractionModes>);
            ScaleKindProperty = DependencyProperty.Register(
                "ScaleKind",
                typeof(RangeScaleKind),
                typeof(Axis<TData>),
                new PropertyMetadata(RangeScaleKind.Linear, ScaleKindChangedShim),
                DependencyPropertyCallbacks.IsNotNull<RangeScaleKind>);
            // InnerMargin has no callbacks and no validation, so any double is accepted.
            InnerMarginProperty = DependencyProperty.Register(
                "InnerMargin",
                typeof(double),
                typeof(Axis<TData>),
                new PropertyMetadata(0.0));
        }

        /// <summary>
        /// WPF property callbacks are static, so each shim casts the sender to reach the instance.
        /// The cast holds because the properties are registered with Axis&lt;TData&gt; as owner.
        /// </summary>
        static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnRangeChanged((Range<TData>)e.OldValue, (Range<TData>)e.NewValue);
        }

        static void IsInvertedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnIsInvertedChanged();
        }

        static void AdjusterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnAdjusterChanged();
        }

        static void LocationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnLocationChanged();
        }

        static void MajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnMajorGridLinesChanged();
        }

        static void MinorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnMinorGridLinesChanged();
        }

        static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnInteractionModeChanged();
        }

        /// <summary>
        /// Passes the old and new values through to the protected virtual overload, which
        /// subclasses can override.
        /// </summary>
        static void ScaleKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Axis<TData>)d).OnScaleKindChanged((RangeScaleKind)e.OldValue, (RangeScaleKind)e.NewValue);
        }

        void OnScaleKindChanged()
        {
            // Builds a fresh mapper of the current kind and installs it through the Mapper setter,
            // which carries over the axis's state.
            Mapper = ScaleKind.CreateDataMapper<TData>();
        }

        void ScaleObserverChanged(CartesianScaleObserver oldValue)
        {
            // Moves the weak subscription from the old observer to the new one.
            ScaleObserverChangeListener.Replace(oldValue, ScaleObserver);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "DataMapper is owned by axis.")]
        IDataMapperProxy<TData> CreateDataMapperProxy()
        {
            // The handler is attached with += rather than through a weak listener. The proxy is
            // stored in this axis's own field.
            IDataMapperProxy<TData> proxy = Proxy.Create(ScaleKind.CreateDataMapper<TData>());

            proxy.DataMapperChanged += OnDataMapperChanged;
            return proxy;
        }

        void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // The mapper names the property that changed. An IsInverted change is written back to
            // IsInvertedProperty; any other change is treated as a range update.
            if (e.Source.OrdinalEqual(DataMapperChangedEventArgs.IsInvertedSource))
            {
                // safely update Axis, ignoring potential invalid access exception if we are not on the same thread
                this.SafeSetCurrentValue(IsInvertedProperty, Mapper.IsInverted);
            }
            else
            {
                PropertyChangeSource source = e.Source.OrdinalEqual(DataMapperChangedEventArgs.RangeSource)
                    ? PropertyChangeSource.Interactive
                    : PropertyChangeSource.Programmatic; // If the source is RangeSource update with User change source. Otherwise update with Programmatic change source.
                // The scope makes the re-entrant OnRangeChanged tag the RangeChanged event with
                // this source. Disposing the scope restores the previous value.
                using (_rangeChangeSource.TrySetValue(source))
                {
                    this.SafeSetCurrentValue(RangeProperty, Mapper.Range); // safely update Axis, ignoring potential invalid access exception if we are not on the same thread
                }
            }
            // Runs after either branch, so every mapper change invalidates the axis.
            OnInvalidated(e);
        }

        Orientation? TryGetAxisOrientation()
        {
            IQueryableGraph parent = GraphParent;
            // Comparing with true handles a null parent, since a null result is not equal to true
            // and the method then returns null.
            return parent?.ContainsAxis(this) == true ? parent.GetOrientation(this) : (Orientation?)(null);
        }

        void UpdateGridLinesRendererOrientation()
        {
            // The orientation is read once so both managers receive the same value.
            Orientation orientation = ActualOrientation;
            MajorGridLinesManager.AxisOrientation = orientation;
            MinorGridLinesManager.AxisOrientation = orientation;
        }

        void OnMajorGridLinesChanged()
        {
            MajorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(EventArgs.Empty);
        }

        void OnMinorGridLinesChanged()
        {
            MinorGridLinesManager.ReplaceRendererInHost();
            OnInvalidated(EventArgs.Empty);
        }

        void OnInteractionModeChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        void OnLocationChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        void OnAdjusterChanged()
        {
            // Forwards the new adjuster to the mapper only; this method does not call
            // OnInvalidated.
            Mapper.RangeAdjuster = Adjuster;
        }

        void OnIsInvertedChanged()
        {
            Mapper.IsInverted = IsInverted;
            OnInvalidated(EventArgs.Empty);
        }

        void OnRangeChanged(Range<TData> oldRange, Range<TData> newRange)
        {
            // The mapper coerces the new range. When coercion changes it, the coerced range is
            // written back, which re-enters this method with the coerced value.
            Range<TData> newCoercedRange = Mapper.CoerceRange(newRange);
            Mapper.Range = newCoercedRange;
            if (newRange != newCoercedRange)
            {
                // Assuming coercing an already coerced range returns it unchanged, the re-entrant
                // call raises RangeChanged exactly once, within this Programmatic scope. For
                // example, if [-1,10] were coerced to [1,10], the event would report old [-1,10]
                // and new [1,10].
                using (_rangeChangeSource.TrySetValue(PropertyChangeSource.Programmatic))
                {
                    this.SafeSetCurrentValue(RangeProperty, newCoercedRange); // safely update Axis, ignoring potential invalid access exception if we are not on the same thread
                }
            }
            else
            {
                // Reached only when coercion left the range unchanged. The source comes from any
                // enclosing scope and otherwise defaults to Programmatic.
                OnRangeChanged(new ValueChangedEventArgs<Range<TData>>(oldRange, newRange, _rangeChangeSource.Value ?? PropertyChangeSource.Programmatic));
            }
        }

        void OnParentAllScalesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // The work is deferred until the collection change completes, so IndexOf sees the
            // final contents of AllScales.
            e.AddChangeCompleteCallback(
                () =>
                {
                    ScaleObserverCollection allScales = ParentAllScales;
                    // A negative index means the axis is no longer in AllScales, and the observer
                    // is then cleared.
                    var index = allScales.IndexOf(this);
                    ScaleObserver = index < 0
                        ? null
                        : allScales[index] as CartesianScaleObserver; // Null if axis hasn't been initialized.
                    // The orientation is refreshed because the observer, and so ActualOrientation,
                    // may have changed.
                    UpdateGridLinesRendererOrientation();
                });
        }

        void OnScaleObserverChange(object sender, ObservedChangeEventArgs e)
        {
            // Only changes to the observer's ActualOrientation property refresh the renderers;
            // other observed changes are ignored.
            if (e.Source == ObservedChangeSource.ObserverProperty &&
                e.MemberName.OrdinalEqual("ActualOrientation"))
            {
                UpdateGridLinesRendererOrientation();
            }
        }

        #endregion

        #region IGridLinesOwner
        /// <summary>
        /// The grid-line host is the parent graph, so it is null while the axis is unparented.
        /// </summary>
        ISupportChildren IGridLinesOwner.Host => _parent;

        IDataMapper IGridLinesOwner.DataMapper => DataMapperProxy;

        /// <summary>
        /// This axis never draws a grid line at either end of its range.
        /// </summary>
        bool IGridLinesOwner.DrawMinimumGridLine => false;
        bool IGridLinesOwner.DrawMaximumGridLine => false;

        /// <summary>
        /// No extra renderer setup is needed for this axis.
        /// </summary>
        void IGridLinesOwner.PerformAdditionalRendererInitialization<T>(GridLinesRenderer<T> renderer)
        {
        }

        object IGridLinesOwner.GetValue(DependencyProperty gridLinesProperty)
        {
            // Lets a manager read the GridLines value of the property it was created with.
            return GetValue(gridLinesProperty);
        }

        GridLinesRendererManager<TData> CreateGridLinesManager(
            DependencyProperty gridLinesProperty,
            NotifyingCollection<TData> filterDivisions = null)
        {
            // filterDivisions is null for the major manager. The minor manager receives the major
            // manager's divisions as its filter.
            return new GridLinesRendererManager<TData>(this, gridLinesProperty, filterDivisions);
        }
        #endregion
    }
}
