/*
 * Turns a range scale and a division mode into pooled tick-mark and label visuals that a scale
 * presenter lays out along an edge. Changes to the scale, the division settings, the dependent
 * divisions or the range-editable flag all end in Invalidate. Invalidate computes the division
 * values in RegenerateItems, then collapses pooled visuals that are no longer used.
 * RegenerateItems stores the in-range values before it replaces the Subdivisions collection, so
 * the CollectionChanging handler on Subdivisions can build visuals from the new list before the
 * collection updates. Another generator can read Subdivisions as its DependentDivisions, and a
 * frozen instance writes property changes back and ignores event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Keeps two pools, tick marks and text labels, and reuses them by index across regenerations.
    /// GeneratedItems holds every visual created, plus the two hidden min/max markers. Unused pool
    /// entries are collapsed rather than removed.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
    internal class ScaleDivisionsGenerator<TData> : DependencyObject, IFreezable
    {
        /// <summary>
        /// Label pool; for labeled divisions, entries past the current number of visual
        /// subdivisions are collapsed by HideNonVisibleVisuals.
        /// </summary>
        private List<TextBox> _markerList = new List<TextBox>();
        /// <summary>
        /// Tick pool; it grows in GetTickMark whenever an index passes its end, and nothing here
        /// shrinks it.
        /// </summary>
        private List<UIElement> _tickList = new List<UIElement>();
        /// <summary>
        /// Passed to a labeled mode's GetDivisions as the requested number of divisions; it starts
        /// at 2.
        /// </summary>
        private int _actualCount = 2;
        /// <summary>
        /// Group id given to every tick mark through EdgeRegion.SetGroup, distinct from the id
        /// CreateTickLabel gives labels.
        /// </summary>
        private const int TickLineGroup = -2;
        private const int TickLabelGroup = -1;
        /// <summary>
        /// Live read-only views over the two pools, created once in InitializeInstance, so derived
        /// classes see later additions without a new wrapper.
        /// </summary>
        private ReadOnlyCollection<TextBox> _readOnlyMarkers;
        private ReadOnlyCollection<UIElement> _readOnlyTicks;
        private TextBox _minMarker;
        private TextBox _maxMarker;
        /// <summary>
        /// Values that actually get visuals: the computed divisions filtered to the scale, with the
        /// range ends added for range labeled divisions. It is null until InitializeInstance
        /// assigns it.
        /// </summary>
        private List<TData> _visualSubdivisions;
        private readonly ObservableCollection<UIElement> _privateBackingFieldForProperty_GeneratedItems;
        private bool _privateBackingFieldForProperty_IsRangeEditable;
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_DataMapperChangedListener;
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        internal static readonly DependencyProperty SubdivisionsProperty;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty DependentDivisionsProperty;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleProperty;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty GeneratorHostProperty;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleDivisionsProperty;

        /// <summary>
        /// Each flag is raised only while its shim writes the old value back on a frozen instance,
        /// so the nested change callback raised by that SetValue returns at once instead of
        /// reverting again.
        /// </summary>
        private bool _privateBackingFieldForProperty_Subdivisions_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_DependentDivisions_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_GeneratorHost_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_ScaleDivisions_RevertingDependencyPropertyChange_SL;
        /// <summary>
        /// Set once by Freeze and never cleared.
        /// </summary>
        private bool _privateBackingFieldForProperty_IsFrozen;
        private EventHandler _privateBackingFieldForEvent_SubpropertyChanged;

        /// <summary>
        /// Registers the five dependency properties, each with a null default and a shim callback
        /// that routes changes to the owning instance.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ScaleDivisionsGenerator()
        {
              SubdivisionsProperty = DependencyProperty.Register("Subdivisions", typeof(NotifyingCollection<TData>), typeof(ScaleDivisionsGenerator<TData>), new PropertyMetadata(default(NotifyingCollection<TData>), SubdivisionsChangedShim));
              DependentDivisionsProperty = DependencyProperty.Register("DependentDivisions", typeof(NotifyingCollection<TData>), typeof(ScaleDivisionsGenerator<TData>), new PropertyMetadata(default(NotifyingCollection<TData>), DependentDivisionsChangedShim));
              ScaleProperty = DependencyProperty.Register("Scale", typeof(IRangeDataMapper<TData>), typeof(ScaleDivisionsGenerator<TData>), new PropertyMetadata(default(IRangeDataMapper<TData>), ScaleChangedShim));
              GeneratorHostProperty = DependencyProperty.Register("GeneratorHost", typeof(ScalePresenter), typeof(ScaleDivisionsGenerator<TData>), new PropertyMetadata(default(ScalePresenter), GeneratorHostChangedShim));
              ScaleDivisionsProperty = DependencyProperty.Register("ScaleDivisions", typeof(ScaleDivisions), typeof(ScaleDivisionsGenerator<TData>), new PropertyMetadata(default(ScaleDivisions), ScaleDivisionsChangedShim));
        }

        /// <summary>
        /// GeneratedItems must exist before InitializeInstance runs, because that method adds the
        /// min and max markers to it.
        /// </summary>
        public ScaleDivisionsGenerator()
        {
            _privateBackingFieldForProperty_GeneratedItems = new ObservableCollection<UIElement>();
            InitializeInstance();
        }

        /// <summary>
        /// Subdivisions is set first, which runs SubdivisionsChangedShim and through it Invalidate.
        /// At that point Scale is unset, so RegenerateItems returns early, and _visualSubdivisions
        /// is still null, so HideNonVisibleVisuals returns too.
        /// </summary>
        private void InitializeInstance()
        {
            Subdivisions = new NotifyingCollection<TData>();
            _visualSubdivisions = new List<TData>();
            _minMarker = CreateTickLabel();
            _maxMarker = CreateTickLabel();
            // The markers are transparent but still part of GeneratedItems; their text comes from
            // SetMinMarkerText and SetMaxMarkerText.
            _minMarker.Opacity = 0d;
            _maxMarker.Opacity = 0d;
            GeneratedItems.Add(_maxMarker);
            GeneratedItems.Add(_minMarker);
            _readOnlyMarkers = new ReadOnlyCollection<TextBox>(_markerList);
            _readOnlyTicks = new ReadOnlyCollection<UIElement>(_tickList);
        }

        /// <summary>
        /// Recomputes the division values without treating the division settings as changed, then
        /// collapses pooled visuals past the new count. Visuals themselves are built when
        /// Subdivisions reports new items during RegenerateItems.
        /// </summary>
        public void Invalidate()
        {
            RegenerateItems(divisionsChanged: false);
            HideNonVisibleVisuals();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void IsRangeEditableChanged(bool oldValue)
        {
            RegenerateItems(divisionsChanged: false);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldDivisions", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newDivisions", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TODO (asmith): review when graph is refactored")]
        private void OnScaleDivisionsChanged(ScaleDivisions oldDivisions, ScaleDivisions newDivisions)
        {
            // This handler has no reference check, so a subproperty notification that passes the
            // same ScaleDivisions twice still regenerates. It passes divisionsChanged as true, so
            // reused ticks get fresh bindings.
            RegenerateItems(divisionsChanged: true);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "DependentDivisions are owned by another generator on the same presenter.")]
        private void OnDependentDivisionsChanged(NotifyingCollection<TData> oldDivisons, NotifyingCollection<TData> newDivisions)
        {
            // A subproperty notification calls this with the same instance as both arguments, so
            // that path neither resubscribes nor invalidates; only assigning a different
            // collection does.
            if (!object.ReferenceEquals(oldDivisons, newDivisions))
            {
                oldDivisons.IfNotNull(a => a.CollectionChanging -= DependentDivisionsCollectionChanging);
                newDivisions.IfNotNull(a => a.CollectionChanging += DependentDivisionsCollectionChanging);
                Invalidate();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "DependentDivisions are owned by another generator on the same presenter.")]
        private void OnSubdivisionsChanged(NotifyingCollection<TData> oldDivisons, NotifyingCollection<TData> newDivisions)
        {
            // RegenerateItems refills Subdivisions with ReplaceAll on the same instance, so this
            // body runs only when a different collection is assigned, as InitializeInstance does.
            if (!object.ReferenceEquals(oldDivisons, newDivisions))
            {
                oldDivisons.IfNotNull(a => a.CollectionChanging -= SubdivisionsCollectionChanging);
                newDivisions.IfNotNull(a => a.CollectionChanging += SubdivisionsCollectionChanging);
                Invalidate();
            }
        }

        /// <summary>
        /// Fires before the dependent collection has taken its new items, so Invalidate runs as a
        /// change-complete callback, once the collection holds them.
        /// </summary>
        private void DependentDivisionsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            if (e.NewItems.Count > 0)
            {
                e.AddChangeCompleteCallback(Invalidate);
            }
        }

        /// <summary>
        /// Runs before Subdivisions takes its new items, which is enough because GenerateVisuals
        /// reads VisualSubdivisions, already set by RegenerateItems. A change with no new items
        /// skips GenerateVisuals, and collapsing is then left to HideNonVisibleVisuals in
        /// Invalidate.
        /// </summary>
        private void SubdivisionsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            if (e.NewItems.Count > 0)
            {
                GenerateVisuals(divisionsChanged: true);
                HideNonVisibleVisuals();
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This property is meant to be set")]
        internal NotifyingCollection<TData> Subdivisions
        {
            get { return (NotifyingCollection<TData>)GetValue(SubdivisionsProperty); }
            set { SetValue(SubdivisionsProperty, value); }
        }

        /// <summary>
        /// On a frozen instance, the old value is written back with the reverting flag raised, and
        /// Satisfies is then given a false condition and the read-only message. The change handler
        /// is always detached from the old value before it is attached to the new one.
        /// </summary>
        private static void SubdivisionsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScaleDivisionsGenerator<TData> owner = (ScaleDivisionsGenerator<TData>)d;
            if (owner._privateBackingFieldForProperty_Subdivisions_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_Subdivisions_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(SubdivisionsProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Subdivisions_RevertingDependencyPropertyChange_SL = false;
                NationalInstruments.Restricted.Guard<ScaleDivisionsGenerator<TData>> guard = NationalInstruments.Restricted.DalneLix.GuardValue(owner, "this");
                guard.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { owner });
            }
            ((NotifyingCollection<TData>)e.OldValue).SafeSubpropertyChanged(owner.SubdivisionsSubpropertyChanged_SL, subscribe: false);
            ((NotifyingCollection<TData>)e.NewValue).SafeSubpropertyChanged(owner.SubdivisionsSubpropertyChanged_SL, subscribe: true);
            owner.OnSubdivisionsChanged((NotifyingCollection<TData>)e.OldValue, (NotifyingCollection<TData>)e.NewValue);
            owner.OnSubpropertyChanged();
        }

        /// <summary>
        /// Forwards subproperty changes inside Subdivisions to this object's own SubpropertyChanged
        /// listeners. OnSubdivisionsChanged receives the same instance twice, so it does nothing
        /// more.
        /// </summary>
        private void SubdivisionsSubpropertyChanged_SL(object sender, EventArgs e)
        {
            NotifyingCollection<TData> newArgument = Subdivisions;
            OnSubdivisionsChanged(newArgument, newArgument);
            OnSubpropertyChanged();
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This property is meant to be set")]
        public NotifyingCollection<TData> DependentDivisions
        {
            get { return (NotifyingCollection<TData>)GetValue(DependentDivisionsProperty); }
            set { SetValue(DependentDivisionsProperty, value); }
        }

        /// <summary>
        /// Same frozen handling and subscription order as SubdivisionsChangedShim. This generator
        /// only listens to the dependent collection, and RegenerateItems reads it when a
        /// non-labeled mode computes subdivisions.
        /// </summary>
        private static void DependentDivisionsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScaleDivisionsGenerator<TData> owner = (ScaleDivisionsGenerator<TData>)d;
            if (owner._privateBackingFieldForProperty_DependentDivisions_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_DependentDivisions_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(DependentDivisionsProperty, e.OldValue);
                owner._privateBackingFieldForProperty_DependentDivisions_RevertingDependencyPropertyChange_SL = false;
                NationalInstruments.Restricted.Guard<ScaleDivisionsGenerator<TData>> guard = NationalInstruments.Restricted.DalneLix.GuardValue(owner, "this");
                guard.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { owner });
            }
            ((NotifyingCollection<TData>)e.OldValue).SafeSubpropertyChanged(owner.DependentDivisionsSubpropertyChanged_SL, subscribe: false);
            ((NotifyingCollection<TData>)e.NewValue).SafeSubpropertyChanged(owner.DependentDivisionsSubpropertyChanged_SL, subscribe: true);
            owner.OnDependentDivisionsChanged((NotifyingCollection<TData>)e.OldValue, (NotifyingCollection<TData>)e.NewValue);
            owner.OnSubpropertyChanged();
        }

        private void DependentDivisionsSubpropertyChanged_SL(object sender, EventArgs e)
        {
            NotifyingCollection<TData> newArgument = DependentDivisions;
            OnDependentDivisionsChanged(newArgument, newArgument);
            OnSubpropertyChanged();
        }

        public IRangeDataMapper<TData> Scale
        {
            get { return (IRangeDataMapper<TData>)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Same frozen handling as SubdivisionsChangedShim. The subproperty handler moves from the
        /// old mapper to the new one, so changes reported by the current mapper keep invalidating.
        /// </summary>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScaleDivisionsGenerator<TData> owner = (ScaleDivisionsGenerator<TData>)d;
            if (owner._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(ScaleProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL = false;
                NationalInstruments.Restricted.Guard<ScaleDivisionsGenerator<TData>> guard = NationalInstruments.Restricted.DalneLix.GuardValue(owner, "this");
                guard.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { owner });
            }
            ((IRangeDataMapper<TData>)e.OldValue).SafeSubpropertyChanged(owner.ScaleSubpropertyChanged_SL, subscribe: false);
            ((IRangeDataMapper<TData>)e.NewValue).SafeSubpropertyChanged(owner.ScaleSubpropertyChanged_SL, subscribe: true);
            // A scale change regenerates the divisions for the new mapper.
            owner.Invalidate();
            owner.OnSubpropertyChanged();
        }

        /// <summary>
        /// Any subproperty change the mapper reports recomputes the divisions and collapses extra
        /// visuals, then notifies this object's own listeners.
        /// </summary>
        private void ScaleSubpropertyChanged_SL(object sender, EventArgs e)
        {
            Invalidate();
            OnSubpropertyChanged();
        }

        public ScalePresenter GeneratorHost
        {
            get { return (ScalePresenter)GetValue(GeneratorHostProperty); }
            set { SetValue(GeneratorHostProperty, value); }
        }

        /// <summary>
        /// Changing the host only notifies listeners. Existing ticks receive the new host the next
        /// time SetTickBindings runs in GenerateVisuals or GetTickMark.
        /// </summary>
        private static void GeneratorHostChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScaleDivisionsGenerator<TData> owner = (ScaleDivisionsGenerator<TData>)d;
            if (owner._privateBackingFieldForProperty_GeneratorHost_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_GeneratorHost_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(GeneratorHostProperty, e.OldValue);
                owner._privateBackingFieldForProperty_GeneratorHost_RevertingDependencyPropertyChange_SL = false;
                NationalInstruments.Restricted.Guard<ScaleDivisionsGenerator<TData>> guard = NationalInstruments.Restricted.DalneLix.GuardValue(owner, "this");
                guard.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { owner });
            }
            owner.OnSubpropertyChanged();
        }

        public ScaleDivisions ScaleDivisions
        {
            get { return (ScaleDivisions)GetValue(ScaleDivisionsProperty); }
            set { SetValue(ScaleDivisionsProperty, value); }
        }

        /// <summary>
        /// Same frozen handling as SubdivisionsChangedShim; OnScaleDivisionsChanged then
        /// regenerates with divisionsChanged set.
        /// </summary>
        private static void ScaleDivisionsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScaleDivisionsGenerator<TData> owner = (ScaleDivisionsGenerator<TData>)d;
            if (owner._privateBackingFieldForProperty_ScaleDivisions_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_ScaleDivisions_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(ScaleDivisionsProperty, e.OldValue);
                owner._privateBackingFieldForProperty_ScaleDivisions_RevertingDependencyPropertyChange_SL = false;
                NationalInstruments.Restricted.Guard<ScaleDivisionsGenerator<TData>> guard = NationalInstruments.Restricted.DalneLix.GuardValue(owner, "this");
                guard.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", new object[] { owner });
            }
            ((ScaleDivisions)e.OldValue).SafeSubpropertyChanged(owner.ScaleDivisionsSubpropertyChanged_SL, subscribe: false);
            ((ScaleDivisions)e.NewValue).SafeSubpropertyChanged(owner.ScaleDivisionsSubpropertyChanged_SL, subscribe: true);
            owner.OnScaleDivisionsChanged((ScaleDivisions)e.OldValue, (ScaleDivisions)e.NewValue);
            owner.OnSubpropertyChanged();
        }

        private void ScaleDivisionsSubpropertyChanged_SL(object sender, EventArgs e)
        {
            ScaleDivisions newArgument = ScaleDivisions;
            OnScaleDivisionsChanged(newArgument, newArgument);
            OnSubpropertyChanged();
        }

        private void OnDependentScaleDivisionsChanged()
        {
            RegenerateItems(divisionsChanged: false);
        }

        /// <summary>
        /// Has the EventHandler shape, so the weak data-mapper listener can call it; it runs a full
        /// Invalidate.
        /// </summary>
        private void RegenerateItems(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Needs both a scale and division settings; without either, the values and visuals stay as
        /// they are. Labeled divisions ask the mode for ActualCount divisions; otherwise the mode
        /// derives subdivisions from DependentDivisions.
        /// </summary>
        protected virtual void RegenerateItems(bool divisionsChanged)
        {
            IRangeDataMapper<TData> scale = Scale;
            ScaleDivisions divisions = ScaleDivisions;
            if (scale == null || divisions == null)
            {
                return;
            }

            bool isLabeled = divisions is ScaleLabeledDivisions;
            IList<TData> newDivisions = isLabeled
                ? ((RangeLabeledDivisions)ScaleDivisions).Mode.GetDivisions<TData>(scale, ActualCount)
                : ((RangeDivisions)ScaleDivisions).Mode.GetSubdivisions<TData>(scale, DependentDivisions);

            // Example: for a range of 0 to 10 and computed divisions 2, 4, 6, 8, 12, the visual
            // list becomes 2, 4, 6, 8 if Contains rejects 12. For range labeled divisions the ends
            // are then added, giving 0, 2, 4, 6, 8, 10.
            _visualSubdivisions = newDivisions.Where(division => scale.Contains(division)).ToList();
            if (ScaleDivisions is RangeLabeledDivisions)
            {
                _visualSubdivisions.Insert(0, scale.Range.Minimum);
                _visualSubdivisions.Add(scale.Range.Maximum);
            }

            // Subdivisions receives the unfiltered values, which a dependent generator reads. This
            // call comes after _visualSubdivisions is set because the CollectionChanging handler
            // builds visuals from that list.
            Subdivisions.ReplaceAll(newDivisions);
        }

        /// <summary>
        /// Dereferences ScaleDivisions and Scale, so both must be set. Visual subdivision i is
        /// mapped to a relative position and gets pooled tick i, so tick order follows list order
        /// and the tick pool grows to at least VisualSubdivisions.Count. TickVisibility from the
        /// settings overrides the Visible state set by GetTickMark.
        /// </summary>
        protected virtual void GenerateVisuals(bool divisionsChanged)
        {
            Visibility tickVisibility = ScaleDivisions.TickVisibility;
            for (int index = 0; index < VisualSubdivisions.Count; index++)
            {
                TData division = VisualSubdivisions[index];
                double position = ((IDataMapper<TData>)Scale).Map(division);
                FrameworkElement tick = GetTickMark(divisionsChanged, index, position);
                tick.Visibility = tickVisibility;
                ScaleDivisions.SetTickBindings(tick, GeneratorHost);
            }
        }

        /// <summary>
        /// Enumerable.Range throws when its count is negative, so each pool must hold at least
        /// VisualSubdivisions.Count entries when this runs. GenerateVisuals ensures this for ticks;
        /// labels are added only by GetTickLabel calls.
        /// </summary>
        protected virtual void HideNonVisibleVisuals()
        {
            // With no visual divisions every pooled visual is collapsed below.
            if (VisualSubdivisions == null)
            {
                return;
            }

            bool isLabeled = ScaleDivisions is ScaleLabeledDivisions;
            if (isLabeled)
            {
                // Example: with 3 visual subdivisions and 5 pooled labels, Range(3, 2) collapses
                // labels 3 and 4.
                EnumerableHelper.ForEach(
                    Enumerable.Range(VisualSubdivisions.Count, _markerList.Count - VisualSubdivisions.Count),
                    i => _markerList[i].Visibility = Visibility.Collapsed);
            }

            EnumerableHelper.ForEach(
                Enumerable.Range(VisualSubdivisions.Count, _tickList.Count - VisualSubdivisions.Count),
                i => _tickList[i].Visibility = Visibility.Collapsed);
        }

        /// <summary>
        /// A new tick is appended rather than placed at tickIndex, so callers must request indices
        /// in order from 0. For an index past the pool, a tick is created from the settings'
        /// TickMark with the current size and brush, tagged with the tick group and a perpendicular
        /// orientation, and added to GeneratedItems.
        /// </summary>
        protected FrameworkElement GetTickMark(bool divisionsChanged, int tickIndex, double relativePosition)
        {
            FrameworkElement tick;
            if (tickIndex >= _tickList.Count)
            {
                tick = ScaleDivisions.TickMark.CreateTickMark(ScaleDivisions.TickSize, ScaleDivisions.TickBrush);
                _tickList.Add(tick);
                EdgeRegion.SetGroup(tick, TickLineGroup);
                EdgeRegion.SetRelativeOrientation(tick, RelativeOrientation.Perpendicular);
                EdgeRegion.SetRelativePosition(tick, relativePosition);
                GeneratedItems.Add(tick);
            }
            else
            {
                // A reused tick keeps the shape it was created with; it is made visible and moved,
                // and its bindings are reapplied only when divisionsChanged is true.
                tick = GuardExtensions.AssertType<FrameworkElement>(_tickList[tickIndex]);
                tick.Visibility = Visibility.Visible;
                EdgeRegion.SetRelativePosition(tick, relativePosition);
                if (divisionsChanged)
                {
                    ScaleDivisions.SetTickBindings(tick, GeneratorHost);
                }
            }
            return tick;
        }

        /// <summary>
        /// Pools labels the same way GetTickMark pools ticks, so indices must also come in order
        /// from 0. New labels get the label group through CreateTickLabel; reused ones are made
        /// visible and moved, and no bindings are applied here.
        /// </summary>
        protected TextBox GetTickLabel(bool divisionsChanged, int labelIndex, double relativePosition)
        {
            TextBox label;
            if (labelIndex >= _markerList.Count)
            {
                label = CreateTickLabel();
                _markerList.Add(label);
                EdgeRegion.SetRelativePosition(label, relativePosition);
                GeneratedItems.Add(label);
            }
            else
            {
                label = _markerList[labelIndex];
                label.Visibility = Visibility.Visible;
                EdgeRegion.SetRelativePosition(label, relativePosition);
            }
            return label;
        }

        protected void SetMinMarkerText(string text)
        {
            _minMarker.Text = text;
        }

        protected void SetMaxMarkerText(string text)
        {
            _maxMarker.Text = text;
        }

        /// <summary>
        /// Gives each label the label group, plus a separate transparent brush for its background
        /// and another for its border.
        /// </summary>
        private static TextBox CreateTickLabel()
        {
            TextBox label = new TextBox();
            EdgeRegion.SetGroup(label, TickLabelGroup);
            label.Background = new SolidColorBrush(Colors.Transparent);
            label.BorderBrush = new SolidColorBrush(Colors.Transparent);
            return label;
        }

        /// <summary>
        /// Keeps the current culture's decimal separator and one digit after it. Example: "3.14159"
        /// has the separator at index 1, so endIndex is 3 and the result is "3.1". "3.1" is
        /// returned whole because endIndex equals its length. ".5", or text with no separator
        /// (index 0 or -1), is never cut, and null gives an empty string.
        /// </summary>
        protected static string GetSubdivisionString(object subdivision)
        {
            string text = subdivision != null ? subdivision.ToString() : string.Empty;
            int separatorIndex = text.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.CurrentCulture);
            int endIndex = separatorIndex + 2;
            if (separatorIndex > 0 && endIndex < text.Length)
            {
                text = text.Substring(0, endIndex);
            }
            return text;
        }

        /// <summary>
        /// Returns the transparent marker created in InitializeInstance; the same instance is kept
        /// for the object's lifetime.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public UIElement GetMinMarker()
        {
            return _minMarker;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public UIElement GetMaxMarker()
        {
            return _maxMarker;
        }

        /// <summary>
        /// Any change to the count re-runs Invalidate, so labeled divisions are recomputed for the
        /// new count.
        /// </summary>
        public int ActualCount
        {
            get
            {
                return _actualCount;
            }
            private set
            {
                if (_actualCount != value)
                {
                    _actualCount = value;
                    Invalidate();
                }
            }
        }

        protected ReadOnlyCollection<TextBox> MarkerList
        {
            get { return _readOnlyMarkers; }
        }

        protected ReadOnlyCollection<UIElement> TickList
        {
            get { return _readOnlyTicks; }
        }

        protected List<TData> VisualSubdivisions
        {
            get { return _visualSubdivisions; }
        }

        /// <summary>
        /// Holds the max marker, then the min marker, then ticks and labels in creation order;
        /// nothing in this class removes entries.
        /// </summary>
        public ObservableCollection<UIElement> GeneratedItems => _privateBackingFieldForProperty_GeneratedItems;

        /// <summary>
        /// Changing the flag regenerates the division values through IsRangeEditableChanged;
        /// assigning the same value does nothing.
        /// </summary>
        public bool IsRangeEditable
        {
            get
            {
                return _privateBackingFieldForProperty_IsRangeEditable;
            }
            set
            {
                if (!EqualityComparer<bool>.Default.Equals(_privateBackingFieldForProperty_IsRangeEditable, value))
                {
                    bool oldValue = _privateBackingFieldForProperty_IsRangeEditable;
                    _privateBackingFieldForProperty_IsRangeEditable = value;
                    IsRangeEditableChanged(oldValue);
                }
            }
        }

        /// <summary>
        /// Created on first read, wrapping the EventHandler overload of RegenerateItems.
        /// </summary>
        private IWeakEventListener<IDataMapper> DataMapperChangedListener
        {
            get
            {
                if (object.ReferenceEquals(_privateBackingFieldForProperty_DataMapperChangedListener, null))
                {
                    DataMapperChangedListener = WeakEvent.CreateDataMapperChangedListener(RegenerateItems);
                }
                return _privateBackingFieldForProperty_DataMapperChangedListener;
            }
            set
            {
                if (!EqualityComparer<IWeakEventListener<IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_DataMapperChangedListener, value))
                {
                    _privateBackingFieldForProperty_DataMapperChangedListener = value;
                }
            }
        }

        public bool IsFrozen => _privateBackingFieldForProperty_IsFrozen;

        /// <summary>
        /// Subscriptions and removals are ignored once frozen, and Freeze drops every handler, so a
        /// frozen generator has no SubpropertyChanged handlers to call.
        /// </summary>
        event EventHandler IFreezable.SubpropertyChanged
        {
            add
            {
                if (!IsFrozen)
                {
                    _privateBackingFieldForEvent_SubpropertyChanged += value;
                }
            }
            remove
            {
                if (!IsFrozen)
                {
                    _privateBackingFieldForEvent_SubpropertyChanged -= value;
                }
            }
        }

        /// <summary>
        /// Freezes the property values first, then clears handlers and sets the flag; a second call
        /// does nothing.
        /// </summary>
        public void Freeze()
        {
            if (!IsFrozen)
            {
                FreezeProperties();
                _privateBackingFieldForEvent_SubpropertyChanged = null;
                _privateBackingFieldForProperty_IsFrozen = true;
            }
        }

        /// <summary>
        /// Each value goes through the SafeFreeze helper; GeneratorHost is not among them.
        /// </summary>
        private void FreezeProperties()
        {
            Subdivisions.SafeFreeze();
            DependentDivisions.SafeFreeze();
            Scale.SafeFreeze();
            ScaleDivisions.SafeFreeze();
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the SubpropertyChanged event.")]
        private void OnSubpropertyChanged()
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot leave a null to invoke.
            EventHandler eventHandler = _privateBackingFieldForEvent_SubpropertyChanged;
            if (!object.ReferenceEquals(eventHandler, null))
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

    }
}
