/*
 * Provides the shared behaviour of pointer-style numeric controls: it maps the value onto a scale,
 * builds the pointer visual from a template, and turns mouse presses, drags and releases into
 * value changes. After the template is applied, the named parts are located, the decoration and
 * pointer panels are filled, and interaction flags are applied. A mouse press records the coerced
 * value and the press point, captures the mouse, and then sets the click and drag flags. Moves,
 * releases, capture loss, commit and cancel all feed into ChangePointerValue or a restore of the
 * recorded value. Subclasses supply the geometry through CalculatePointerValue and
 * UpdateLastPosition, while the Scale's data mapper turns PointerValue into RelativeValue.
 */
#pragma warning disable 108 // new keyword hiding

namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Controls.Primitives;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls;
    using NationalInstruments;
    using Restricted = NationalInstruments.Restricted;

    /// <summary>
    /// Represents a user interface that indicates the position of a value in a range of
    ///  allowable values.
    /// </summary>
    [TemplatePart(Name = "PART_RootPanel", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_Track", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_DecorationContainer", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_PointerContainer", Type = typeof(Panel))]
    public abstract class NumericPointer<TValue, TOffset> : NumericControl<TValue, TOffset>, INumericPointerControl<TValue, TOffset>
    {
        // Backing field for the PointerValue DependencyPropertyKey
        private static readonly DependencyPropertyKey PointerValuePropertyKey
            = DependencyProperty.RegisterReadOnly(
                "PointerValue",
                typeof(TValue),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(DefaultValue));

        // Backing field for the RelativeValue Property
        private static readonly DependencyPropertyKey RelativeValuePropertyKey
            = DependencyProperty.RegisterReadOnly(
                "RelativeValue",
                typeof(double),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(0d));

        /// <summary>
        /// Links the default view of TrackDecorations, as its source, to the Children of the
        /// decoration container, as its target; InitializeDecorationContainer sets both ends.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_decorationsSynchronizer'.", Justification = "Moving to roslyn")]
        private readonly CollectionViewSynchronizer _decorationsSynchronizer = new CollectionViewSynchronizer();
        /// <summary>
        /// Holds one view model per pointer built from PointerTemplate; their bindings to this
        /// control are cleared before the list is emptied.
        /// </summary>
        private readonly List<PointerViewModel> _pointerInfoList = new List<PointerViewModel>();
        /// <summary>
        /// The coerced value at the moment of the last accepted mouse press; cancel and
        /// SwitchUntilReleased restore it.
        /// </summary>
        private TValue _coercedValueOnMouseDown;

        /// <summary>
        /// The last mouse point processed, in InteractionElement coordinates; it is the start point
        /// for the next pointer calculation.
        /// </summary>
        private Point _lastMousePoint;

        /// <summary>
        /// Set on a press when Drag mode is enabled; the next mouse move turns it into IsDragging.
        /// </summary>
        private bool _potentialDragStarted;

        /// <summary>
        /// Set on a press when Snap mode is enabled and cleared as soon as the press becomes a
        /// drag.
        /// </summary>
        private bool _clicking;

        /// <summary>Identifies the PointerValue dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty PointerValueProperty
            = PointerValuePropertyKey.DependencyProperty;

        /// <summary>Identifies the RelativeValue dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        internal static readonly DependencyProperty RelativeValueProperty
            = RelativeValuePropertyKey.DependencyProperty;

        /// <summary>Identifies the Range dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RangeProperty
            = DependencyProperty.Register(
                "Range",
                typeof(Range<TValue>),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(
                    Internal.Default<TValue>.Range,
                    RangeChangedShim),
                DependencyPropertyCallbacks.IsNotEmptyOrInfiniteRange<TValue>);

        /// <summary>Identifies the PointerTemplate dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty PointerTemplateProperty
            = DependencyProperty.Register(
                "PointerTemplate",
                typeof(DataTemplate),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(
                    null,
                    PointerTemplateChanged));

        /// <summary>Identifies the MechanialAction dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MechanicalActionProperty =
            DependencyProperty.Register(
                "MechanicalAction",
                typeof(MechanicalAction),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(MechanicalAction.SwitchWhileDragging),
                DependencyPropertyCallbacks.IsValidEnum<MechanicalAction>);

        /// <summary>Identifies the CoercionMode dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CoercionModeProperty
            = DependencyProperty.Register(
                "CoercionMode",
                typeof(NumericPointerCoercionMode),
                typeof(NumericPointer<TValue, TOffset>),
                new UIPropertyMetadata(
                    NumericPointerCoercionMode.None,
                    CoercionModeChangedShim,
                    DependencyPropertyCallbacks.CoerceNullToNone<NumericPointerCoercionMode>));

        /// <summary>Identifies the PointerBrush dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty PointerBrushProperty
            = DependencyProperty.Register(
                "PointerBrush",
                typeof(Brush),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(null));

        /// <summary>Identifies the InteractionMode dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty
            = DependencyProperty.Register(
                "InteractionMode",
                typeof(NumericPointerInteractionModes),
                typeof(NumericPointer<TValue, TOffset>),
                new PropertyMetadata(
                    NumericPointerInteractionModes.ArrowKeys | NumericPointerInteractionModes.Drag | NumericPointerInteractionModes.Snap | NumericPointerInteractionModes.ScrollWheel,
                    InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<NumericPointerInteractionModes>);

        /// <summary>Identifies the Scale dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleProperty
            = DependencyProperty.Register(
                "Scale",
                typeof(INumericScale),
                typeof(NumericPointer<TValue, TOffset>),
                new UIPropertyMetadata(
                    null,
                    ScaleChangedShim,
                    ScaleCoerce));

        /// <summary>
        /// The collection is created once in the constructor and is exposed read-only through
        /// TrackDecorations.
        /// </summary>
        private readonly ObjectCollection _privateBackingFieldForProperty_TrackDecorations;

        /// <summary>
        /// These template part fields are reassigned on each OnApplyTemplate and hold null when the
        /// template lacks the part or it has the wrong type.
        /// </summary>
        private Panel _privateBackingFieldForProperty_RootPanel;

        private FrameworkElement _privateBackingFieldForProperty_Track;

        private Panel _privateBackingFieldForProperty_DecorationContainer;

        private Panel _privateBackingFieldForProperty_PointerContainer;

        /// <summary>
        /// Created on first use by the ScaleDataMapperListener getter.
        /// </summary>
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_ScaleDataMapperListener;

        /// <summary>
        /// Stays null until a coercion mode that requires divisions is first selected. It then
        /// holds one listener per division-values property plus one final slot for custom
        /// divisions.
        /// </summary>
        private DependencyPropertyCollectionListener[] _divisionsListeners;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericPointer{TValue,TOffset}"/> class.
        /// </summary>
        protected NumericPointer()
        {
            // The decorations collection must exist before InitializeInstance runs, because later
            // template setup builds a view over it.
            this._privateBackingFieldForProperty_TrackDecorations = new ObjectCollection();
            // Hooks up mouse handling and installs a default scale, so that PointerValue can be
            // mapped before any template is applied.
            InitializeInstance();
        }

        /// <summary>
        /// Locates the template parts of the <see cref="NumericPointer{TValue,TOffset}"/> after
        ///  its template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part is fetched with "as", so a missing or mistyped part becomes null and the
            // code that follows treats it as absent.
            base.OnApplyTemplate();
            this._privateBackingFieldForProperty_RootPanel = GetTemplateChild("PART_RootPanel") as Panel;
            this._privateBackingFieldForProperty_Track = GetTemplateChild("PART_Track") as FrameworkElement;
            // The old container is read before the field is overwritten, so the initializer can
            // detach from it.
            Panel oldDecorationContainer = this.DecorationContainer;
            this._privateBackingFieldForProperty_DecorationContainer = GetTemplateChild("PART_DecorationContainer") as Panel;
            InitializeDecorationContainer(oldDecorationContainer, this.DecorationContainer);
            // The same old-then-new handover as above; the old pointer panel is emptied before the
            // pointer is rebuilt in the new one.
            Panel oldPointerContainer = this.PointerContainer;
            this._privateBackingFieldForProperty_PointerContainer = GetTemplateChild("PART_PointerContainer") as Panel;
            InitializePointerContainer(oldPointerContainer, this.PointerContainer);
            // Runs last, so the relative value and interaction flags are computed once every part
            // field is current.
            InitializeTemplateParts();
        }

        private void InitializeInstance()
        {
            // Mouse moves go through a throttle wrapper, so HandleMouseMove may run less often
            // than the raw events fire.
            MouseMove += NationalInstruments.Controls.Internal.Throttle.MouseEvent(HandleMouseMove);
            MouseLeftButtonUp += HandleMouseLeftButtonUp;
            LostMouseCapture += HandleLostMouseCapture;

            // SafeSetCurrentValue installs a default NumericScale without replacing the property's
            // value source, so later sets or bindings of Scale still take effect.
            this.SafeSetCurrentValue(ScaleProperty, new NumericScale());

            // Re-coerces the value against the initial range and scale, and then derives
            // RelativeValue from the resulting PointerValue.
            InvalidateCoercedValue();
            UpdateRelativeValue();
        }

        private void InitializeTemplateParts()
        {
            // Template parts change the interaction element, so the relative value and the
            // interaction-driven flags are refreshed here.
            UpdateRelativeValue();
            OnInteractionModeChanged();
        }

        #region PointerValue

        /// <summary>
        /// Gets the read-only <see cref="TValue"/> value associated with the current position
        ///  of the pointer in a <see cref="NumericPointer{TValue,TOffset}"/>.
        /// </summary>
        /// <value>The double value associated with the current position of the pointer in a
        ///  <see cref="NumericPointer{TValue,TOffset}"/>.</value>
        public TValue PointerValue
        {
            // Written only by this class: from CoercedValue when the value changes, and from
            // pointer calculations during mouse interaction, where it can run ahead of Value.
            get { return (TValue)GetValue(PointerValueProperty); }
            private set { SetValue(PointerValuePropertyKey, value); }
        }

        #endregion

        #region RelativeValue

        /// <summary>
        /// Gets the read-only value indicating the relative value of
        ///  <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.CoercedValue"/>
        ///  between <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.Minimum"/>
        ///  and <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.Maximum"/>.
        /// </summary>
        /// <value>The value between 0 and 1 that indicates the relative value of
        ///  <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.CoercedValue"/>
        ///  between <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.Minimum"/>
        ///  and <see cref="NationalInstruments.Controls.Primitives.NumericControl{TValue,TOffset}.Maximum"/>.</value>
        internal double RelativeValue
        {
            // Set only by UpdateRelativeValue, which maps PointerValue through the scale's data
            // mapper.
            get { return (double)GetValue(RelativeValueProperty); }
            private set { SetValue(RelativeValuePropertyKey, value); }
        }

        #endregion

        #region Range

        /// <summary>
        /// Gets or sets the <see cref="Range{TValue}"/> associated to the pointer.
        /// </summary>
        /// <value>The <see cref="Range{TValue}"/> associated to the pointer.</value>
        public Range<TValue> Range
        {
            get { return (Range<TValue>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        /// <summary>
        /// Static property-changed callback that forwards to the instance's virtual OnRangeChanged
        /// overload.
        /// </summary>
        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointer<TValue, TOffset>)d).OnRangeChanged((Range<TValue>)e.OldValue, (Range<TValue>)e.NewValue);
        }

        /// <summary>
        /// Called whenever the <see cref="Range"/> changes.
        /// </summary>
        /// <param name="oldValue">Old <see cref="Range"/>.</param>
        /// <param name="newValue">New <see cref="Range"/>.</param>
        protected virtual void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
        {
            // Subclasses that override this must call the base method, or scale coercion and the
            // value refresh are skipped.
            OnRangeChanged();
        }

        private void OnRangeChanged()
        {
            if (Scale != null)
            {
                // The scale's data mapper may narrow or adjust the requested range; the mapper is
                // then given the coerced form.
                Range<TValue> coercedRange = this.ScaleDataMapper.CoerceRange(this.Range);

                this.ScaleDataMapper.Range = coercedRange;
                // When coercion altered the range, the property is set to the coerced one. That
                // set re-enters this method through RangeChangedShim, so the return avoids
                // refreshing the value twice. The refresh then runs on the second pass, where the
                // range no longer changes.
                if (Range != coercedRange)
                {
                    this.SafeSetCurrentValue(RangeProperty, coercedRange);
                    return;
                }
            }

            // Reached when there is no scale or the range was already valid; the value is
            // re-coerced into the range and the pointer's relative position is recomputed.
            InvalidateCoercedValue();
            UpdateRelativeValue();
        }
        #endregion

        #region PointerTemplate

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that defines the visual representation of
        ///  the pointer in a <see cref="NumericPointer{TValue, TOffset}"/>.
        /// </summary>
        public DataTemplate PointerTemplate
        {
            // A change rebuilds the pointer visual through PointerTemplateChanged.
            get { return (DataTemplate)GetValue(PointerTemplateProperty); }
            set { SetValue(PointerTemplateProperty, value); }
        }
        #endregion

        #region MechanicalAction

        /// <summary>
        /// Gets or sets the <see cref="MechanicalAction"/> to simulate on user interactions of a
        ///  <see cref="NumericPointer{TValue,TOffset}"/>.
        /// </summary>
        /// <value>The type of mechanical action to simulate on user interactions.</value>
        public MechanicalAction MechanicalAction
        {
            // Read on every drag move and on release to decide whether Value follows the pointer
            // live, on release, or is restored.
            get => (MechanicalAction)this.GetValue(MechanicalActionProperty);
            set => this.SetValue(MechanicalActionProperty, value);
        }

        #endregion

        #region CoercionMode

        /// <summary>
        /// Gets or sets the <see cref="NumericPointerCoercionMode" /> used when coercing a value.
        /// </summary>
        /// <value>The mode used when coercing a value.</value>
        public NumericPointerCoercionMode CoercionMode
        {
            // The mode performs value coercion and multiple increments, and its RequiresDivisions
            // flag decides whether division listeners are active.
            get { return (NumericPointerCoercionMode)GetValue(CoercionModeProperty); }
            set { SetValue(CoercionModeProperty, value); }
        }
        /// <summary>
        /// Forwards to the private handler, which switches the division listeners and re-coerces
        /// the value.
        /// </summary>
        private static void CoercionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointer<TValue, TOffset>)d).OnCoercionModeChanged((NumericPointerCoercionMode)e.OldValue, (NumericPointerCoercionMode)e.NewValue);
        }
        #endregion

        #region PointerBrush

        /// <summary>
        /// Gets or sets the <see cref="System.Windows.Media.Brush"/> that fills the pointer.
        /// </summary>
        /// <value>The <see cref="System.Windows.Media.Brush"/> that fills the pointer.</value>
        public Brush PointerBrush
        {
            // Plain styling property with no change callback; pointer view models bind to it by
            // name like other shared properties.
            get { return (Brush)GetValue(PointerBrushProperty); }
            set { SetValue(PointerBrushProperty, value); }
        }
        #endregion

        #region InteractionMode

        /// <summary>
        /// Get or sets the <see cref="NumericPointerInteractionModes" /> value of a  <see cref="NumericPointer{TValue,TOffset}"/> determining which directions of movements the user can directly move the pointer.
        /// </summary>
        /// <value>
        /// The interaction mode of the <see cref="NumericPointer{TValue,TOffset}"/>.
        /// </value>
        /// <remarks>Interactions that are not supported when implied by other interactions, for example, Snap mode will implicitly enable mouse wheel.</remarks>
        public NumericPointerInteractionModes InteractionMode
        {
            // Flags are read live during mouse handling, and a change recomputes the keyboard,
            // scroll-wheel and read-only settings.
            get { return (NumericPointerInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Forwards to the handler, which also cancels any pending interactive change.
        /// </summary>
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointer<TValue, TOffset>)d).OnInteractionModeChanged();
        }
        #endregion

        #region Scale

        /// <summary>
        /// Gets or sets <see cref="INumericScale"/> value that defines the physical appearance and other aspects of 
        /// a <see cref="NumericPointer{TValue, TOffset}"/>.
        /// </summary>
        public INumericScale Scale
        {
            // Thanks to ScaleCoerce, the effective value is never null, even when null is
            // assigned.
            get { return (INumericScale)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Static property-changed callback that forwards the old and new scales to the instance
        /// handler.
        /// </summary>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericPointer<TValue, TOffset>)d).OnScaleChanged((INumericScale)e.OldValue, (INumericScale)e.NewValue);
        }

        /// <summary>
        /// Resolves the scale's data mapper for this control as a range mapper each time it is
        /// read; it is null when Scale is null.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        internal IRangeDataMapper<TValue> ScaleDataMapper => Scale?.GetDataMapper(this).UnwrapTo<IRangeDataMapper<TValue>>();

        private static object ScaleCoerce(DependencyObject d, object baseValue)
        {
            // Swaps a null scale for a new NumericScale, which lets the change handlers use the
            // new scale without a null check.
            return baseValue ?? new NumericScale();
        }

        /// <summary>
        /// Moves the weak data-mapper subscription from the old mapper to the new one, adopts a
        /// parentless scale as a logical child, and repoints the custom-divisions listener.
        /// </summary>
        private void OnScaleChanged(IDataMapper oldMapper, INumericScale newNumericScale)
        {
            // The new scale is never null here, because ScaleCoerce substitutes a default.
            IDataMapper newMapper = newNumericScale.GetDataMapper(this);
            ScaleDataMapperListener.Replace(oldMapper, newMapper);

            // if it's not in the tree, add it to the tree to set the inherited DataContext.
            DependencyObject dependencyObject = newNumericScale as DependencyObject;
            if (dependencyObject != null && LogicalTreeHelper.GetParent(dependencyObject) == null)
            {
                AddLogicalChild(newNumericScale);
            }

            // Has no effect until division listeners exist; see OnCustomDivisionsScaleChanged.
            OnCustomDivisionsScaleChanged(dependencyObject);
        }

        /// <summary>
        /// Detaches the old scale (logical child, mapper, per-control cleanup) before attaching the
        /// new one, and then remaps the pointer.
        /// </summary>
        private void OnScaleChanged(INumericScale oldNumericScale, INumericScale newNumericScale)
        {
            if (oldNumericScale == newNumericScale)
            {
                return;
            }

            IDataMapper oldMapper = null;
            if (oldNumericScale != null)
            {
                RemoveLogicalChild(oldNumericScale);
                // The old mapper is fetched before CleanScale runs, so the listener can still
                // unsubscribe from it.
                oldMapper = oldNumericScale.GetDataMapper(this);
                oldNumericScale.CleanScale(this);
            }

            // Because oldMapper is typed IDataMapper, this resolves to the attach overload above,
            // not back to this method.
            OnScaleChanged(oldMapper, newNumericScale);
            UpdateRelativeValue();
        }

        private void OnScaleDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Weak-event callback that forwards to the virtual handler, so subclasses can react to
            // mapper changes.
            OnScaleDataMapperChanged(e);
        }
        /// <summary>
        /// Called whenever the <see cref="NumericPointer{TValue, TOffset}"/> Scale's DataMapper has
        /// changed.
        /// </summary>
        /// <param name="e">Data regarding the event.</param>
        protected virtual void OnScaleDataMapperChanged(DataMapperChangedEventArgs e)
        {
            // Pushes the mapper's range into Range. When it differs, this re-enters
            // OnRangeChanged, which re-coerces the range and the value.
            this.SafeSetCurrentValue(RangeProperty, ScaleDataMapper.Range);

            UpdateRelativeValue();
        }
        #endregion
        #region TrackDecorations

        /// <summary>
        /// Gets a collection of decorating objects that are displayed on tracks.
        /// </summary>
        /// <value>
        /// The collection of decorating objects that are displayed on tracks.
        /// </value>
        public ObjectCollection TrackDecorations => _privateBackingFieldForProperty_TrackDecorations;

        #endregion

        #region template parts / panels

        /// <summary>
        /// Fallback interaction element when there is no track.
        /// </summary>
        protected Panel RootPanel => _privateBackingFieldForProperty_RootPanel;

        /// <summary>
        /// Preferred interaction element; mouse positions are measured relative to it when present.
        /// </summary>
        protected internal FrameworkElement Track => _privateBackingFieldForProperty_Track;

        protected Panel DecorationContainer => _privateBackingFieldForProperty_DecorationContainer;

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeDecorationContainer(Panel oldDecorationContainer, Panel newDecorationContainer)
        {
            // With no decoration container the target becomes null, so decorations are not shown
            // anywhere.
            _decorationsSynchronizer.TargetCollection = newDecorationContainer?.Children;

            // The source is bound to TrackDecorations only when no source factory is configured on
            // the synchronizer.
            if (_decorationsSynchronizer.SourceFactory == null)
            {
                _decorationsSynchronizer.SourceCollection
                    = System.Windows.Data.CollectionViewSource.GetDefaultView(TrackDecorations);
            }
        }

        protected Panel PointerContainer => _privateBackingFieldForProperty_PointerContainer;

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializePointerContainer(Panel oldPointerContainer, Panel newPointerContainer)
        {
            // Both the old panel's children and the view models are cleared, so pointer bindings
            // do not outlive the visuals they served.
            var container = oldPointerContainer;
            container?.Children.Clear();
            ClearPointerViewModels();

            if (newPointerContainer != null)
            {
                // Builds a fresh pointer in the new panel; UpdatePointer does nothing while
                // PointerTemplate is null.
                UpdatePointer(newPointerContainer, PointerTemplate);
            }
        }

        #endregion

        #region weak event listeners

        private IWeakEventListener<IDataMapper> ScaleDataMapperListener
        {
            get
            {
                // Lazily creates the listener on first access, so the scale's change handler can
                // always call Replace on it.
                if (_privateBackingFieldForProperty_ScaleDataMapperListener == null)
                    ScaleDataMapperListener = WeakEvent.CreateDataMapperChangedListener(OnScaleDataMapperChanged);

                return _privateBackingFieldForProperty_ScaleDataMapperListener;
            }

            set
            {
                // Assigns only when the listener differs from the stored one, judged by the
                // default equality comparer.
                if (!System.Collections.Generic.EqualityComparer<IWeakEventListener<IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_ScaleDataMapperListener,
                    value))
                {
                    _privateBackingFieldForProperty_ScaleDataMapperListener = value;
                }
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// True only when the element is a Visual under the interaction element, the pointer
        /// container or the decoration container; other sources are ignored for presses and
        /// cursors.
        /// </summary>
        protected bool IsInteractive(object element)
        {
            var visual = element as Visual;
            if (visual == null)
            {
                // no visual available => cannot be interactive.
                return false;
            }
            // The areas are checked in order and a null area counts as a miss, so a template
            // lacking some parts still works with the rest.
            return InInteractiveArea(visual, InteractionElement) ||
                InInteractiveArea(visual, PointerContainer) ||
                InInteractiveArea(visual, DecorationContainer);
        }

        /// <summary>
        /// Adds the Right arrow key to the inherited increment gestures.
        /// </summary>
        protected override IEnumerable<InputGesture> IncrementGestures
        {
            get
            {
                InputGesture keyGesture = new KeyGesture(Key.Right);
                return base.IncrementGestures.Concat(Restricted.EnumerableExtensions.MakeEnumerable(keyGesture));
            }
        }

        /// <summary>
        /// Adds the Left arrow key to the inherited decrement gestures.
        /// </summary>
        protected override IEnumerable<InputGesture> DecrementGestures
        {
            get
            {
                InputGesture keyGesture = new KeyGesture(Key.Left);
                return base.DecrementGestures.Concat(Restricted.EnumerableExtensions.MakeEnumerable(keyGesture));
            }
        }
        #endregion

        #region overridden protected methods

        /// <summary>
        /// The base class limits values to the Range property; sealing it keeps subclasses from
        /// choosing another range.
        /// </summary>
        protected override sealed Range<TValue> ActualRange => Range;

        /// <summary>
        /// Appends the Scale to the logical children, which matches AddLogicalChild in the scale
        /// change handler and lets the scale take part in the logical tree.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                return new MultiEnumerator(
                    base.LogicalChildren,
                    Restricted.EnumerableExtensions.MakeEnumerable<INumericScale>(this.Scale).GetEnumerator());
            }
        }

        /// <summary>
        /// A change counts as pending while a click or drag is in progress; the cursor logic and
        /// the base class read it.
        /// </summary>
        protected override bool IsChangePending => IsClickingOrDragging;

        /// <summary>
        /// Called when the region containing the left mouse button is pressed down
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Presses on read-only controls or outside the interactive areas return before the
            // base handler, so they start nothing.
            if (IsReadOnly ||
                !IsInteractive(e.OriginalSource))
            {
                return;
            }

            // Passes the event state with position and capture delegates, so the test hook can
            // supply its own in tests.
            OnMouseLeftButtonDownInternal(GetMousePosition, e, CaptureMouse, e.Handled);
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Sets a custom cursor and marks the event handled only when TryQueryCursor picks one;
        /// otherwise the base cursor stays.
        /// </summary>
        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);
            Cursor cursor;
            if (TryQueryCursor(e.OriginalSource, out cursor))
            {
                e.Cursor = cursor;
                e.Handled = true;
            }
        }
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(NumericPointer<TValue, TOffset>));
        }
        #endregion

        #region overridable protected methods

        /// <summary>
        /// Subclasses decide which point becomes the new reference after each processed move.
        /// </summary>
        protected abstract Point UpdateLastPosition(Point newPosition, Point oldPosition);

        /// <summary>
        /// Subclasses turn a start and finish point into a value; isDrag reports whether the motion
        /// is a drag rather than a snap click.
        /// </summary>
        protected abstract TValue CalculatePointerValue(Point start, Point finish, bool isDrag);

        /// <summary>
        /// The current coercion mode decides what multiple increments mean.
        /// </summary>
        protected override TValue GetMultipleIncrementValue(TValue value, int multiple)
        {
            return CoercionMode.GetMultipleIncrementValue(this, value, multiple);
        }

        /// <summary>
        /// Coercion is handed to the current CoercionMode, which is why a mode change re-coerces
        /// the value.
        /// </summary>
        protected override TValue CoerceValueCore(TValue value)
        {
            return CoercionMode.CoerceValue(this, value);
        }

        /// <summary>
        /// After the base commit, any click or drag still open is finalised at the last processed
        /// mouse point.
        /// </summary>
        protected override void CommitValueChange()
        {
            base.CommitValueChange();

            HandleCommitDragValueEvent(_lastMousePoint);
        }

        /// <summary>
        /// After the base cancel, any open click or drag is undone by restoring the value recorded
        /// at mouse down.
        /// </summary>
        protected override void CancelValueChange()
        {
            base.CancelValueChange();

            HandleCancelDragValueEvent();
        }

        /// <summary>
        /// Coercion may depend on the interval, so the value is re-coerced when the interval
        /// changes.
        /// </summary>
        protected override void OnIntervalChanged(TOffset oldValue, TOffset newValue)
        {
            base.OnIntervalChanged(oldValue, newValue);

            InvalidateCoercedValue();
        }

        /// <summary>
        /// PointerValue follows CoercedValue, so keyboard, wheel or code changes also move the
        /// pointer and its relative position.
        /// </summary>
        protected override void OnCoercedValueChanged(TValue oldValue, TValue newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);

            PointerValue = CoercedValue;
            UpdateRelativeValue();
        }

        /// <summary>
        /// Falls back from Track to RootPanel to the control itself, so a mouse position can always
        /// be taken.
        /// </summary>
        internal FrameworkElement InteractionElement => Track ?? RootPanel.AssertTypeOrNull<FrameworkElement>() ?? this;

        /// <summary>
        /// A null area never counts as containing the element.
        /// </summary>
        private static bool InInteractiveArea(DependencyObject element, FrameworkElement area)
        {
            return (area != null && area.IsAncestorOf(element));
        }

        /// <summary>
        /// Static callback that forwards the new template, typed as a DataTemplate, to the
        /// instance.
        /// </summary>
        private static void PointerTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.AssertType<NumericPointer<TValue, TOffset>>().OnPointerTemplateChanged(e.NewValue as DataTemplate);
        }

        /// <summary>
        /// Clears the current pointer visuals and view models, and then builds a pointer from the
        /// new template in the current container.
        /// </summary>
        private void OnPointerTemplateChanged(DataTemplate pointerTemplate)
        {
            Panel pointerContainer = PointerContainer;
            pointerContainer?.Children.Clear();
            ClearPointerViewModels();

            UpdatePointer(pointerContainer, pointerTemplate);
        }

        /// <summary>
        /// Bindings are cleared first, so discarded view models stop tracking this control's
        /// properties.
        /// </summary>
        private void ClearPointerViewModels()
        {
            foreach (PointerViewModel pointerViewModel in _pointerInfoList)
            {
                BindingOperations.ClearAllBindings(pointerViewModel);
            }

            _pointerInfoList.Clear();
        }

        /// <summary>
        /// Needs both a container and a template; without either, no pointer is shown until a later
        /// template or container change.
        /// </summary>
        private void UpdatePointer(Panel pointerContainer, DataTemplate pointerTemplate)
        {
            if (pointerContainer == null || pointerTemplate == null)
            {
                return;
            }

            // Each call instantiates a new visual tree from the template; when the loaded content
            // gives no FrameworkElement, nothing is added.
            FrameworkElement pointer = pointerTemplate.LoadContent().AssertTypeOrNull<FrameworkElement>();
            if (pointer != null)
            {
                PointerViewModel pointerViewModel = CreatePointerViewModel();

                pointerViewModel.Apply(pointer);

                // Each pointer gets its own view model, kept in the list for as long as the
                // pointer is displayed.
                _pointerInfoList.Add(pointerViewModel);

                pointerContainer.Children.Add(pointer);
            }
        }

        /// <summary>
        /// Hook for subclasses, called after a press is accepted and before the first move is
        /// processed, with the press point in InteractionElement coordinates.
        /// </summary>
        protected virtual void OnClickOrDragStart(Point clickPoint)
        {
        }

        /// <summary>
        /// Hook for subclasses, called at the end of each completed, cancelled or abandoned mouse
        /// interaction.
        /// </summary>
        protected virtual void OnMouseInteractionCompleted()
        {
        }

        /// <summary>
        /// Picks the cursor by precedence: pressed-pan during an interaction, none outside
        /// interactive areas, hand for Snap, pan for Drag, otherwise none. Snap is checked first,
        /// so Snap|Drag shows the hand.
        /// </summary>
        private bool TryQueryCursor(object originalSource, out Cursor cursor)
        {
            var interactionMode = InteractionMode;
            if (IsChangePending || _potentialDragStarted)
            {
                cursor = Internal.NICursors.PanPressed;
            }
            else if (!IsInteractive(originalSource))
            {
                cursor = null;
            }
            else if (interactionMode.HasFlag(NumericPointerInteractionModes.Snap))
            {
                cursor = Internal.NICursors.Hand;
            }
            else if (interactionMode.HasFlag(NumericPointerInteractionModes.Drag))
            {
                cursor = Internal.NICursors.Pan;
            }
            else
            {
                cursor = null;
            }
            return (cursor != null);
        }

        /// <summary>
        /// Called whenever the scale datamapper changes to possibly update the CustomDivisions stuff.
        /// </summary>
        /// <param name="scale">Scale.</param>
        private void OnCustomDivisionsScaleChanged(DependencyObject scale)
        {
            // Without listeners (no divisions-requiring coercion mode yet) there is nothing to
            // repoint.
            if (_divisionsListeners == null)
            {
                return;
            }

            UpdateCustomDivisionsListener(scale, CoercionMode.RequiresDivisions);
        }

        /// <summary>
        /// Called whenever the CoercionMode changes to possibly update the CustomDivisions stuff.
        /// </summary>
        /// <param name="scale">Scale.</param>
        /// <param name="requiresDivisions">Whether or not custom divisions are required.</param>
        private void UpdateCustomDivisionsListener(DependencyObject scale, bool requiresDivisions)
        {
            // The custom-divisions listener watches the scale only while divisions are required;
            // null stops it listening.
            DependencyObject customDivisionsSource = requiresDivisions ? scale : null;
            // The last slot, at index Count, is reserved for the custom-divisions listener, while
            // the slots before it track the division-values properties.
            _divisionsListeners[ScaleDivisions.AllDivisionValuesProperties.Count].Listen(customDivisionsSource);
        }

        private void OnDivisionsChanged(object sender, NotifyCollectionChangingEventArgs e)
        {
            // At this time we can't properly listen to CollectionClear/Add/Remove changes.
            // When they actually happen, the collection is still empty and we need it to be populated 
            // before we can update stuff.  Because of this, we just need to listen for transaction 
            // complete of the NCCEA.

            e.AddChangeCompleteCallback(InvalidateCoercedValue);
        }

        /// <summary>
        /// The state must be MouseEventArgs; positions are relative to InteractionElement, which
        /// matches how _lastMousePoint is stored.
        /// </summary>
        private Point GetMousePosition(object state)
        {
            return state.AssertType<MouseEventArgs>().GetPosition(InteractionElement);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Real mouse events enter the shared logic through the test hooks, with GetMousePosition
        /// as the position source.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveInternal(GetMousePosition, e);
        }

        /// <summary>
        /// Losing capture finalises any open click or drag at the current mouse position.
        /// </summary>
        private void HandleLostMouseCapture(object sender, MouseEventArgs e)
        {
            HandleLostMouseCaptureInternal(GetMousePosition, e);
        }

        /// <summary>
        /// Forwards to the release logic, which commits an open click or drag or else just resets
        /// the interaction state.
        /// </summary>
        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            HandleMouseLeftButtonUpInternal(GetMousePosition, e);
        }
        #endregion

        #region TestHooks

        /// <summary>
        /// Entry point for a press. The caller passes the Handled flag, a capture delegate and a
        /// position delegate, which lets tests drive it without real mouse events.
        /// </summary>
        internal void OnMouseLeftButtonDownInternal(
            Func<object, Point> getMousePosition,
            object state,
            Func<bool> captureMouse,
            bool handled)
        {
            if (handled)
            {
                return;
            }

            var interactionModes = InteractionMode;
            var isSnapEnabled = interactionModes.HasFlag(NumericPointerInteractionModes.Snap);
            var isDragEnabled = interactionModes.HasFlag(NumericPointerInteractionModes.Drag);

            // A press does something only when Snap or Drag is enabled and the capture succeeds;
            // captureMouse is not called when neither mode is on.
            if ((isSnapEnabled || isDragEnabled) && captureMouse())
            {
                _coercedValueOnMouseDown = CoercedValue;
                _lastMousePoint = getMousePosition(state);
                // With Snap|Drag both flags are set: the press starts as a click and becomes a
                // drag on the first move.
                _clicking = isSnapEnabled;
                _potentialDragStarted = isDragEnabled;
                OnClickOrDragStart(_lastMousePoint);
                // Processes the press point at once. IsDragging is still false here, so this moves
                // the pointer only in a click with Drag mode on, where start and finish are the
                // same point.
                HandleMouseMoveResults(getMousePosition, state);
            }
        }

        private void OnInteractionModeChanged()
        {
            NumericPointerInteractionModes newInteractionMode = InteractionMode;
            // The ArrowKeys and ScrollWheel flags map directly onto the base class's increment and
            // decrement switches.
            this.IsKeyboardIncrementDecrementEnabled = newInteractionMode.HasFlag(NumericPointerInteractionModes.ArrowKeys);
            this.IsScrollWheelIncrementDecrementEnabled = newInteractionMode.HasFlag(NumericPointerInteractionModes.ScrollWheel);
            // EditRange on its own, like ReadOnly, allows no value change. Combining EditRange with
            // any other flag leaves the control editable.
            this.IsReadOnly = newInteractionMode == NumericPointerInteractionModes.ReadOnly || newInteractionMode == NumericPointerInteractionModes.EditRange;

            // Any interaction in progress under the old mode is undone.
            CancelValueChange();
        }

        /// <summary>
        /// Runs on every throttled move, with or without a press. Without a press,
        /// _potentialDragStarted is false, so IsDragging stays false and nothing changes.
        /// </summary>
        internal void HandleMouseMoveInternal(Func<object, Point> getMousePosition, object state)
        {
            IsDragging = _potentialDragStarted;
            // Once a move turns the press into a drag it is no longer a click, and it does not
            // become one again in this interaction.
            _clicking = _clicking && !IsDragging;
            HandleMouseMoveResults(getMousePosition, state);
        }
        internal void HandleMouseMoveResults(Func<object, Point> getMousePosition, object state)
        {
            // Pointer movement from the mouse requires Drag mode and an open click or drag. A
            // press in Snap-only mode does nothing here and is applied on release instead.
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.Drag) && IsClickingOrDragging)
            {
                bool dragOnly;
                MechanicalAction mechanicalAction = this.MechanicalAction;
                // For the enum's zero value and SwitchUntilReleased, each move changes Value at
                // once. For other actions only PointerValue moves, as a preview, until release.
                if (mechanicalAction == default(MechanicalAction) || mechanicalAction == MechanicalAction.SwitchUntilReleased)
                {
                    dragOnly = true;
                }
                else
                {
                    dragOnly = false;
                }

                Point position = getMousePosition(state);
                ChangePointerValue(_lastMousePoint, position, dragOnly);
                // The subclass chooses the next start point, for example keeping the old one or
                // taking the new position.
                _lastMousePoint = UpdateLastPosition(position, _lastMousePoint);
            }
        }
        /// <summary>
        /// Called whenever the CoercionMode changes.
        /// </summary>
        /// <param name="oldMode">The old <see cref="NumericPointerCoercionMode"/>.</param>
        /// <param name="newMode">The new <see cref="NumericPointerCoercionMode"/>.</param>
        private void OnCoercionModeChanged(NumericPointerCoercionMode oldMode, NumericPointerCoercionMode newMode)
        {
            // Listener setup depends only on whether divisions are required; the value is then
            // re-coerced under the new mode either way.
            OnCoercionModeChanged(oldMode.RequiresDivisions, newMode.RequiresDivisions);
            InvalidateCoercedValue();
        }

        private void OnCoercionModeChanged(bool oldRequiredDivisions, bool newRequiresDivisions)
        {
            // If there's no change, there's nothing to do...
            if (oldRequiredDivisions == newRequiresDivisions)
            {
                return;
            }

            // Number of division-values properties; the listener array holds one more for custom
            // divisions.
            int dvpCount = ScaleDivisions.AllDivisionValuesProperties.Count;

            if (_divisionsListeners == null)
            {
                // Create 1 listener for each ScaleDivisions.XDivisionValue dependency property.
                // Have an additional one for ScaleDivisions.CustomDivisions
                _divisionsListeners = new DependencyPropertyCollectionListener[dvpCount + 1];
                // The final slot listens to the CustomDivisions property on the scale, not on this
                // control.
                _divisionsListeners[dvpCount] = new DependencyPropertyCollectionListener(OnDivisionsChanged, RangeScale.CustomDivisionsProperty)

                // We can't ever change the backing collection, so we can safely ignore the extra reference changed callbacks.
                { OnlyReferenceChanges = false };

                // The other slots listen to each division-values property on this control.
                for (int i = 0; i < dvpCount; i++)
                {
                    DependencyProperty dependencyProperty = ScaleDivisions.AllDivisionValuesProperties[i];
                    _divisionsListeners[i] = new DependencyPropertyCollectionListener(OnDivisionsChanged, dependencyProperty);
                }
            }

            // A null source makes every listener stop listening when divisions are no longer
            // required.
            DependencyObject source = newRequiresDivisions ? this : null;

            // Iterate over all listeners and have them listen (or not listen).
            for (int i = 0; i < _divisionsListeners.Length; i++)
            {
                // Slots before dvpCount watch this control; the final slot is routed through
                // UpdateCustomDivisionsListener, so it watches the current scale.
                if (i < dvpCount)
                {
                    _divisionsListeners[i].Listen(source);
                }
                else
                {
                    UpdateCustomDivisionsListener(this.Scale as DependencyObject, newRequiresDivisions);
                }
            }
        }

        /// <summary>
        /// The commit ends by releasing capture, which can raise LostMouseCapture again; by then
        /// the interaction flags are cleared, so that second pass changes no value.
        /// </summary>
        internal void HandleLostMouseCaptureInternal(Func<object, Point> getMousePosition, object state)
        {
            HandleCommitDragValueEvent(getMousePosition(state));
        }

        /// <summary>
        /// Without an open click or drag there is no value to commit, so only the state is reset
        /// and capture released.
        /// </summary>
        internal void HandleMouseLeftButtonUpInternal(Func<object, Point> getMousePosition, object state)
        {
            if (IsClickingOrDragging)
            {
                HandleCommitDragValueEvent(getMousePosition(state));
            }
            else
            {
                OnMouseInteractionCompletedBase();
            }
        }
        #endregion Event Handlers

        #region helperMethods

        /// <summary>
        /// True from an accepted press until the interaction completes.
        /// </summary>
        private bool IsClickingOrDragging => _clicking || IsDragging;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        internal bool IsDragging { get; set; }

        /// <summary>
        /// Finalises a click or drag according to MechanicalAction, and then always resets the
        /// interaction state and releases capture.
        /// </summary>
        private void HandleCommitDragValueEvent(Point mousePosition)
        {
            if (IsClickingOrDragging)
            {
                var isDragEnabled = InteractionMode.HasFlag(NumericPointerInteractionModes.Drag);

                // In Snap-only mode no moves were processed, so the release point becomes both
                // start and finish of the snap calculation.
                if (!isDragEnabled)
                {
                    // Since we are not response for drag in this mouse snapping mode, we need to
                    // update '_lastMousePoint' before change value
                    _lastMousePoint = mousePosition;
                }

                var state = this.MechanicalAction;

                // The value is applied when the mode is Snap-only, when the mouse moved since the
                // last processed point, or for SwitchWhenReleased. A drag released at its last
                // processed point under other actions changes nothing more.
                if (!isDragEnabled || mousePosition != _lastMousePoint || state == MechanicalAction.SwitchWhenReleased)
                {
                    switch (state)
                    {
                        // Switch-until-released springs back: the value recorded at mouse down is
                        // restored on release.
                        case MechanicalAction.SwitchUntilReleased:
                            ChangeValueAndPointerValue(_coercedValueOnMouseDown);
                            break;
                        // Both actions apply the pointer's final position to Value interactively.
                        // For SwitchWhenReleased, this is the first time Value changes during the
                        // drag.
                        case MechanicalAction.SwitchWhileDragging:
                        case MechanicalAction.SwitchWhenReleased:
                            ChangePointerValue(_lastMousePoint, mousePosition, true);
                            break;
                    }
                }
            }
            // Runs whether or not a value was applied; flags are cleared before capture is
            // released.
            OnMouseInteractionCompletedBase();
        }

        /// <summary>
        /// Undoes any click or drag by restoring the value recorded at mouse down.
        /// </summary>
        private void HandleCancelDragValueEvent()
        {
            if (IsClickingOrDragging)
            {
                ChangeValueAndPointerValue(_coercedValueOnMouseDown);
            }
            OnMouseInteractionCompletedBase();
        }

        /// <summary>
        /// Flags are cleared before ReleaseMouseCapture, so a LostMouseCapture raised by the
        /// release finds no open interaction.
        /// </summary>
        private void OnMouseInteractionCompletedBase()
        {
            _potentialDragStarted = false;
            IsDragging = false;
            _clicking = false;
            ReleaseMouseCapture();
            OnMouseInteractionCompleted();
        }

        private void ChangePointerValue(Point start, Point finish, bool shouldDoInteractiveChangeValue)
        {
            // Uses IsDragging, not the caller's flag, to tell the subclass whether this is a drag
            // or a snap.
            TValue newPointerValue = CalculatePointerValue(start, finish, IsDragging);
            // The pointer never shows a value outside what coercion allows, even while only
            // previewing.
            TValue coercedPointerValue = CoerceValue(newPointerValue);

            if (shouldDoInteractiveChangeValue)
            {
                // Value changes as a user interaction, and the pointer is then set from Value so
                // both agree.
                ChangeValue(coercedPointerValue, PropertyChangeSource.Interactive);
                PointerValue = Value;
            }
            else
            {
                // Preview only: the pointer moves but Value is left unchanged until release.
                PointerValue = coercedPointerValue;
            }
            UpdateRelativeValue();
        }

        /// <summary>
        /// Restores or applies a value as a user interaction, and then puts the pointer back on the
        /// coerced result.
        /// </summary>
        private void ChangeValueAndPointerValue(TValue newValue)
        {
            ChangeValue(newValue, PropertyChangeSource.Interactive);
            PointerValue = CoercedValue;
            UpdateRelativeValue();
        }

        private void UpdateRelativeValue()
        {
            // Skipped when there is no scale, leaving RelativeValue as it was.
            if (this.Scale != null)
            {
                // The data mapper turns PointerValue into the pointer's relative position, so a
                // preview during a drag moves it too.
                var newRelativeValue = Scale.GetDataMapper(this).AssertType<IDataMapper<TValue>>().Map(PointerValue);

                RelativeValue = newRelativeValue;
            }
        }

        // Create a new object each time so that each pointer can differentiate which elements are
        // affected by each of its properties, in case of multiple pointers in the same view.
        private PointerViewModel CreatePointerViewModel()
        {
            // Each pointer property on the view model is bound to this control's property of the
            // same name, so template elements bind to the view model instead of the control.
            var pointerViewModelInternal = new PointerViewModel();

            foreach (var dependencyProperty in PointerViewModel.PointerDependencyProperties)
            {
                // PointerViewmodel and NumericControl have properties with the same name
                // which will set proper bindings. e.g. <BindingPath like "Foreground">.
                string path = dependencyProperty.Name;

                Binding binding = Internal.Create.Binding(
                    this,
                    path);

                BindingOperations.SetBinding(
                    pointerViewModelInternal,
                    dependencyProperty,
                    binding);
            }

            return pointerViewModelInternal;
        }
        #endregion helperMethods
    }
}
