using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>Renders divisions from a series of numbers.</summary>
    internal abstract class ScaleDivisionsPresenter<TData> : ScaleDivisionsPresenter
    {
        private readonly RelativeScalePanelStack _stack;
        private readonly RelativeScalePanelGroup _group;

        private readonly List<TData> _visibleDivisions;
        private DependencyPropertyChangedEventHandler _onIsVisibleChanged;

        /// <summary>
        /// Gets the list of visual elements currently rendering <see cref="ScaleDivisionsPresenter{TData}.VisibleDivisions"/>.
        /// </summary>
        protected List<UIElement> Elements { get; } = new List<UIElement>();

        /// <summary>
        /// Gets the list of calculated divisions.
        /// The list is packed to avoid redundant visual elements.
        /// </summary>
        protected NotifyingCollection<TData> Divisions { get; } = new NotifyingCollection<TData>();

        /// <summary>Initializes a new instance of ScaleDivisionsPresenter.</summary>
        /// <param name="scaleDivisions">The ScaleDivisions control managing the presenter instance.</param>
        /// <param name="sourceProperty">The dependency property this presenter is associated with.</param>
        /// <param name="stack">Stack that visual elements should be a part of.</param>
        /// <param name="group">Group in the stack that visual elements should be a part of.</param>
        protected ScaleDivisionsPresenter(ScaleDivisions scaleDivisions, DependencyProperty sourceProperty, RelativeScalePanelStack stack, RelativeScalePanelGroup group)
            : base(scaleDivisions, sourceProperty)
        {
            _stack = stack;
            _group = group;

            _visibleDivisions = new List<TData>();
            VisibleDivisions = _visibleDivisions.AsReadOnly();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return "{0}, Elements={1}, DataMapper={{{2}}}".FormatWithCurrentCulture(
                base.ToString(),
                Elements.Count,
                DataMapper);
        }

        /// <summary>
        /// Gets whether the <see cref="Divisions"/> are updated when the major divisions collection changes.
        /// </summary>
        protected virtual bool MonitorDependentDivisions => true;

        /// <summary>
        /// Gets whether the elements are transposed to avoid other divisions during rendering.
        /// Defaults to <see cref="MathUtility.AutoThickness"/>, which represents no adjustment.
        /// </summary>
        /// <remarks>
        /// Unlike the <see cref="ScaleDivisions"/> <c>DivisionsPanelMargin</c> property,
        /// the <see cref="Thickness"/> is negated before being applied to the divisions panel.
        /// </remarks>
        protected virtual Thickness OcclusionMargin => MathUtility.AutoThickness;

        /// <summary>
        /// Gets the list of visual elements on which <see cref="ScaleDivisionsPresenter{TData}.Elements"/> is based.
        /// </summary>
        protected ReadOnlyCollection<TData> VisibleDivisions { get; }

        /// <summary>Returns the <see cref="IRangeDataMapper&lt;T&gt;"/> being used to position the divisions.</summary>
        /// <returns>An <see cref="IRangeDataMapper&lt;T&gt;"/> instance.</returns>
        protected IRangeDataMapper<TData> GetRangeDataMapper()
        {
            return DataMapper.UnwrapTo<IRangeDataMapper<TData>>();
        }

        /// <inheritdoc/>
        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            var dataMapper = scale.GetDataMapper(host);
            DataMapper = dataMapper.AssertType<IDataMapper<TData>>();

            // Derived presenters that produce the major division values themselves can turn this
            // off.
            if (MonitorDependentDivisions)
            {
                DependentDivisionsListener.Listen(host);
            }

            // Layout changes run the update immediately rather than scheduling it, so the
            // divisions are current before the panel arranges them.
            GetDivisionsPanel(host).LayoutChanging += OnParentLayoutChanging;
            ScheduleUpdate("presenter initialized");
        }

        /// <inheritdoc/>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            // Detaches the pending visibility handler so a later visibility change cannot schedule
            // an update on an uninitialized presenter.
            if (_onIsVisibleChanged != null)
            {
                host.IsVisibleChanged -= _onIsVisibleChanged;
                _onIsVisibleChanged = null;
            }

            var panel = GetDivisionsPanel(host);
            if (panel != null)
            {
                panel.LayoutChanging -= OnParentLayoutChanging;

                // Removes only the elements this presenter added, leaving other children of the
                // shared panel in place.
                Elements.SafeForEach(panel.Children.Remove);
            }

            // Passing null stops listening to the major division values of the old host.
            DependentDivisionsListener.Listen(null);

            // Clearing the data mapper also moves the weak change listener off the old mapper
            // through the property setter.
            DataMapper = null;

            Elements.Clear();
        }

        /// <summary>
        /// Called during <see cref="UpdateVisuals(IList{TData})"/> to possibly compose the divisions into a single visual.
        /// </summary>
        /// <param name="visibleDivisions">The currently displayed divisions in a suitable format.</param>
        /// <returns>The visual to render into the divisions, or <c>null</c> to use the default behavior.</returns>
        protected virtual UIElement UpdateRenderVisual(IList<TData> visibleDivisions)
        {
            return null;
        }

        /// <inheritdoc/>
        protected override void InitializeElements()
        {
            base.InitializeElements();

            // Divisions must be generated before the visuals, which read VisibleDivisions.
            GenerateDivisions();

            // Initialize visuals even if we're not visible.
            UpdateVisuals(VisibleDivisions);
        }

        /// <summary>Updates the visual elements, adding or removing them as appropriate.</summary>
        /// <param name="visibleDivisions">The collection of visible division values.</param>
        protected void UpdateVisuals(IList<TData> visibleDivisions)
        {
            // Visuals are built only when the host is visible or is being prepared for off-screen
            // rendering.
            if (Host.IsVisible || Drawable.GetPrepareForRender(Host))
            {
                var visual = UpdateRenderVisual(visibleDivisions);
                if (visual == null)
                {
                    // Covers the larger of the two counts so that surplus elements from a
                    // previous, longer list are visited and hidden rather than left showing stale
                    // divisions.
                    var max = Math.Max(visibleDivisions.Count, Elements.Count);
                    UpdateVisuals(visibleDivisions, max);
                }
                else
                {
                    // A single composed visual replaces all per-division elements; it is re-added
                    // only when it differs from the one already shown, so repeated updates
                    // returning the same visual leave the panel untouched.
                    if (Elements.Count != 1 || !ReferenceEquals(visual, Elements[0]))
                    {
                        var panel = GetDivisionsPanel(Host);

                        // Remove rendered visual for each division value.
                        Elements.SafeForEach(panel.Children.Remove);
                        Elements.Clear();

                        RelativeScalePanel.SetStack(visual, _stack);
                        RelativeScalePanel.SetGroup(visual, _group);
                        panel.Children.Add(visual);
                        Elements.Add(visual);
                    }
                }
            }
            else if (_onIsVisibleChanged == null)
            {
                // While the host is hidden, no visuals are built; instead a one-shot handler
                // schedules an update when visibility changes and then detaches itself. The null
                // check keeps at most one such handler attached.
                _onIsVisibleChanged = (s, e) =>
                {
                    ScheduleUpdate("host became visible");
                    Host.IsVisibleChanged -= _onIsVisibleChanged;
                    _onIsVisibleChanged = null;
                };

                Host.IsVisibleChanged += _onIsVisibleChanged;
            }
        }

        /// <summary>Returns the division value at the specified index.</summary>
        /// <remarks>If not overridden, returns <c>visibleDivisions[index]</c>.</remarks>
        /// <param name="visibleDivisions">The collection of visible calculated division values.</param>
        /// <param name="index">The index to resolve.</param>
        /// <returns>The resolved division value.</returns>
        protected virtual TData GetDivision(IList<TData> visibleDivisions, int index)
        {
            return visibleDivisions[index];
        }

        /// <summary>
        /// Updates the visual elements, adding or removing from <see cref="ScaleDivisionsPresenter{TData}.Elements"/>
        /// as expected to put the visible division values on display.
        /// </summary>
        /// <param name="visibleDivisions">The collection of visible division values.</param>
        /// <param name="count">The number of elements to update.</param>
        protected void UpdateVisuals(IList<TData> visibleDivisions, int count)
        {
            Log.Info(
                LogCategory,
                "Updating {0} out of {1} existing visual{2} for {3} visible division{4}.",
                count,
                Elements.Count,
                Log.Plural(Elements.Count, "s"),
                visibleDivisions.Count,
                Log.Plural(visibleDivisions.Count, "s"));

            var panel = GetDivisionsPanel(Host);

            for (var index = 0; index < count; index++)
            {
                if (index < visibleDivisions.Count)
                {
                    var division = GetDivision(visibleDivisions, index);

                    // Elements are reused by index; a division past the end of the existing
                    // elements starts with a null visual for UpdateVisual to create.
                    var oldVisual = index < Elements.Count ? Elements[index] : null;
                    if (index < Elements.Count)
                    {
                        // Show the old visual while we adjust it.
                        ShowElement(oldVisual, true);
                    }

                    var visual = oldVisual;
                    var visible = UpdateVisual(index, division, ref visual);
                    // UpdateVisual supplied a different element, so the old one leaves the panel
                    // and the new one gets this presenter's stack and group before it is added.
                    if (!ReferenceEquals(oldVisual, visual))
                    {
                        // Removing a null old visual when no element existed at this index is
                        // expected on this path.
                        panel.Children.Remove(oldVisual);

                        RelativeScalePanel.SetStack(visual, _stack);
                        RelativeScalePanel.SetGroup(visual, _group);

                        ShowElement(visual, visible);
                        panel.Children.Add(visual);
                    }
                    else if (!visible)
                    {
                        // Hide visible element that should be hidden instead.
                        ShowElement(visual, false);
                    }

                    // Stores the visual at this index, whether it was reused or newly created.
                    Elements.UpdateItem(index, visual);
                }
                else
                {
                    // Hide unused element (which will be removed later).
                    var visual = Elements[index];
                    // Surplus elements are hidden through an infinite occlusion margin instead of
                    // being removed from the panel here.
                    ShowElement(visual, false);
                }
            }

            // Runs once after every index up to the count has been processed, including the hidden
            // surplus ones.
            OnUpdateVisualsFinished();
        }

        /// <summary>
        /// Called after <see cref="ScaleDivisionsPresenter{TData}.UpdateVisuals(IList{TData})"/> has updated the visuals.
        /// </summary>
        protected virtual void OnUpdateVisualsFinished()
        {
        }

        /// <summary>
        /// Calculates the list of divisions from <see cref="ScaleDivisions.MajorDivisionValues"/>.
        /// </summary>
        /// <returns>The calculated list of divisions.</returns>
        protected virtual IList<TData> CalculateDivisions()
        {
            Log.Verbose(LogCategory, "Retrieving attached division values.");
            var divisions = ScaleDivisions.GetMajorDivisionValues(Host).AssertTypeOrNull<IList<TData>>();
            // Both a missing list and an empty list fall back to the scale range, so there are
            // always at least two divisions.
            if (divisions == null || divisions.Count == 0)
            {
                // Apparently there are no dependent ScaleDivisionsPresenter instances.
                Log.Warning(
                    LogCategory,
                    "No {0}.{1} divisions available; falling back to scale range.",
                    ScaleDivisions.MajorDivisionValuesProperty.OwnerType.Name,
                    ScaleDivisions.MajorDivisionValuesProperty.Name);

                // Start off with the scale minimum and maximum values.
                var dataMapper = GetRangeDataMapper();
                // With a range of 0 to 10 this yields the two divisions 0 and 10.
                divisions = new TData[] { dataMapper.Range.Minimum, dataMapper.Range.Maximum };
            }

            return divisions;
        }

        /// <summary>
        /// Returns a new list of the division values in the specified list that are supposed to be visible in the
        /// presenter.
        /// </summary>
        /// <param name="divisions">The divisions to filter.</param>
        /// <returns>The division values that are visible in the presenter.</returns>
        protected virtual IEnumerable<TData> FilterVisibleDivisions(IEnumerable<TData> divisions)
        {
            // Keeps only the values the data mapper reports as inside its range; the order of the
            // input is kept.
            return divisions.Where(DataMapper.Contains);
        }

        /// <summary>Updates the visual element for the division at the specified index.</summary>
        /// <param name="index">The division index.</param>
        /// <param name="division">The division value at the specified index.</param>
        /// <param name="visual">A reference to the visual element that may be updated or replaced, but not null.</param>
        /// <returns>
        /// <c>true</c> if the visual should be rendered, or <c>false</c> if it should be hidden.
        /// </returns>
        protected virtual bool UpdateVisual(int index, TData division, ref UIElement visual)
        {
            // Force the relative position to update.
            var pos = DataMapper.Map(division);
            // Sets the position even when the visual will be hidden, so a later show uses the
            // current mapping.
            RelativePanel.SetRelativeHorizontalPosition(visual, pos);

            // The mapped position is also checked against the visible relative range for every
            // data type.
            return MathUtility.VisibleRelativeRange.Contains(pos);
        }

        /// <summary>Upadates the specified visual by calling <see cref="UpdateVisual"/> and returns true if it did not
        /// lead to a replacement visual.</summary>
        /// <param name="elements">The elements.</param>
        /// <param name="divisions">The divisions.</param>
        /// <param name="index">The index.</param>
        /// <returns><c>true</c> if the same visual could be updated to the desired division index; otherwise,
        /// <c>false</c>.</returns>
        protected bool TryUpdateVisual(IList<UIElement> elements, IList<TData> divisions, int index)
        {
            // The index must be valid for both lists; the return value from UpdateVisual about
            // visibility is ignored and only whether the visual was replaced is reported.
            var initialVisual = elements[index];
            var visual = initialVisual;
            UpdateVisual(index, divisions[index], ref visual);
            return ReferenceEquals(visual, initialVisual);
        }

        /// <summary>Gets a <b>MultiBinding</b> that binds the brush of the specified property on the divisions to, if
        /// that returns null, the scale host's foreground.</summary>
        ///	<param name="host">The scale host.</param>
        /// <param name="divisions">The divisions.</param>
        /// <param name="divisionsBrushProperty">The properyt to bind.</param>
        /// <returns>A <see cref="MultiBinding"/>.</returns>
        protected static MultiBinding GetBrushBinding(
            ScaleHost host,
            ScaleDivisions divisions,
            DependencyProperty divisionsBrushProperty)
        {
            var divisionsBinding = Create.Binding(divisions, divisionsBrushProperty, null, null, BindingMode.OneWay);

            // NOTE: The Owner.Foreground binding used to be an IScale.Foreground binding.
            // That required that all custom IScales derive from ScaleBase.  However, moving
            // that property to the ScaleHost allows IScale implementors do not have to derive
            // from ScaleBase (although they definitely must provide that information through
            // a derived ScaleHost).
            var hostBinding = Create.Binding(host, "Owner.Foreground", null, null, BindingMode.OneWay);

            // NonNullMultiConverter falls back to the host foreground when the divisions brush
            // gives null.
            return new MultiBinding()
            {
                Bindings = { divisionsBinding, hostBinding },
                Converter = NonNullMultiConverter.Instance,
            };
        }

        private void ShowElement(UIElement element, bool visible)
        {
            // A visible element uses the presenter's occlusion margin; a hidden one gets an
            // infinite margin, which is how hidden elements are kept off the display.
            var margin = visible ? OcclusionMargin : MathUtility.InfiniteThickness;
            RelativeScalePanel.SetOcclusionMargin(element, margin);
        }

        /// <summary>
        /// Populates <see cref="Divisions"/> with a list of division values calculated from
        /// <see cref="ScaleDivisions.MajorDivisionValues"/>.
        /// </summary>
        private void GenerateDivisions()
        {
            Log.Verbose(LogCategory, "Generating division values for {0} {1}.", _stack, _group);

            var divisions = CalculateDivisions();

            // The tag is taken from the calculated list before it is copied into Divisions, since
            // the copy would not carry it.
            Divisions.Tag = RelativeIdealRange.TryGetTagValue(divisions, "Ideal Range");

            // Keep one element per logical index.
            Divisions.ReplaceAll(divisions, true);

            // The visible list is rebuilt from Divisions after the replacement, so the read-only
            // VisibleDivisions view always matches the latest calculation.
            _visibleDivisions.Clear();
            _visibleDivisions.AddRange(FilterVisibleDivisions(Divisions));

            Log.Info(
                LogCategory,
                "Generated {0} visible division value{1} for {2} {3}.",
                VisibleDivisions.Count,
                Log.Plural(VisibleDivisions.Count, "s"),
                _stack,
                _group);
        }

        private Data.IDataMapper<TData> _privateBackingFieldForProperty_DataMapper;

        protected Data.IDataMapper<TData> DataMapper
        {
            get
            {
                return _privateBackingFieldForProperty_DataMapper;
            }
            set
            {
                // Reassigning the same mapper does nothing, so the weak listener is not moved
                // without need.
                if (!EqualityComparer<Data.IDataMapper<TData>>.Default.Equals(_privateBackingFieldForProperty_DataMapper, value))
                {
                    // DataMapper is being updated.
                    var oldValue = _privateBackingFieldForProperty_DataMapper;
                    _privateBackingFieldForProperty_DataMapper = value;

                    DataMapperChanged(oldValue);
                }
            }
        }

        private void DataMapperChanged(Data.IDataMapper<TData> oldValue)
        {
            // Moves the weak change subscription from the old mapper to the new one; either may be
            // null.
            DataMapperChangedListener.Replace(oldValue, DataMapper);
        }

        private DependencyPropertyCollectionListener _privateBackingFieldForProperty_DependentDivisionsListener;

        private DependencyPropertyCollectionListener DependentDivisionsListener
        {
            get
            {
                if (_privateBackingFieldForProperty_DependentDivisionsListener == null)
                {
                    // Created lazily so presenters that do not monitor dependent divisions never
                    // allocate a listener.
                    DependentDivisionsListener = new DependencyPropertyCollectionListener(OnDependentDivisionsChanged, ScaleDivisions.MajorDivisionValuesProperty);
                }
                return _privateBackingFieldForProperty_DependentDivisionsListener;
            }
            set
            {
                if (!EqualityComparer<DependencyPropertyCollectionListener>.Default.Equals(_privateBackingFieldForProperty_DependentDivisionsListener, value))
                {
                    _privateBackingFieldForProperty_DependentDivisionsListener = value;
                }
            }
        }

        private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Recalculate relative division values.
            ScheduleUpdate(e.ToString());
        }

        private void OnDependentDivisionsChanged(object sender, NotifyCollectionChangingEventArgs e)
        {
            ScheduleUpdate("dependent divisions collection changed");
        }

        private void OnParentLayoutChanging(object sender, EventArgs e)
        {
            PerformUpdate();
        }

        private IWeakEventListener<Data.IDataMapper> _privateBackingFieldForProperty_DataMapperChangedListener;

        private IWeakEventListener<Data.IDataMapper> DataMapperChangedListener
        {
            get
            {
                if (_privateBackingFieldForProperty_DataMapperChangedListener == null)
                {
                    // Created lazily on first use; the weak listener keeps the mapper from holding
                    // this presenter alive.
                    DataMapperChangedListener = WeakEvent.CreateDataMapperChangedListener(OnDataMapperChanged);
                }
                return _privateBackingFieldForProperty_DataMapperChangedListener;
            }
            set
            {
                if (!EqualityComparer<IWeakEventListener<Data.IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_DataMapperChangedListener, value))
                {
                    _privateBackingFieldForProperty_DataMapperChangedListener = value;
                }
            }
        }
    }
}
