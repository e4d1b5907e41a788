/*
 * Implements an abstract pointer control that turns mouse drags, arrow keys and the scroll wheel
 * into changes of a numeric value, and draws one pointer from a data template at a position given
 * by a scale's data mapper. A press captures the mouse and records the value and position. Each
 * move or the release then asks the derived class for a value from a start and finish point,
 * coerces it, and either commits it at once or only moves the pointer, depending on the mechanical
 * action. The control's range and the scale mapper's range are kept in step in both directions.
 * RelativeValue, the mapped position of PointerValue, is recomputed after every change and reaches
 * the pointer through bindings on its view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that can be used to manipulate a value.
    /// </summary>
    /// <typeparam name="TValue">The kind of value to manipulate.</typeparam>
    /// <typeparam name="TOffset">The kind of offset to use.</typeparam>
    /// <seealso cref="HorizontalNumericPointer"/>
    /// <seealso cref="VerticalNumericPointer"/>
    [TemplatePart(Name = "PART_RootPanel", Type = typeof(RegionPanel))]
    [TemplatePart(Name = "PART_PointerContainer", Type = typeof(RegionPanel))]
    [TemplatePart(Name = "PART_Track", Type = typeof(ContentDefinition))]
    public abstract class NumericPointer<TValue, TOffset> : FiniteNumericControl<TValue, TOffset>, INumericPointerControl<TValue, TOffset>, INumericControl<TValue, TOffset>
        where TOffset : struct
    {
        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="PointerTemplate"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty PointerTemplateProperty =
            DependencyProperty.Register("PointerTemplate", typeof(DataTemplate), typeof(NumericPointer<TValue, TOffset>), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PointerBrush"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty PointerBrushProperty =
            DependencyProperty.Register("PointerBrush", typeof(Brush), typeof(NumericPointer<TValue, TOffset>), new PropertyMetadata(null));

        /// <summary>
        /// Registered with the ordinary Register call; the internal PointerValueProperty below is
        /// the same object, and the private PointerValue setter writes through this field.
        /// </summary>
        private static readonly DependencyProperty PointerValuePropertyKey = DependencyProperty.Register(
            "PointerValue",
            typeof(TValue),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(default(TValue)));

        /// <summary>
        /// Identifies the <see cref="PointerValue"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty PointerValueProperty = PointerValuePropertyKey;

        /// <summary>
        /// Registered like PointerValuePropertyKey; the internal RelativeValueProperty aliases it,
        /// and only UpdateRelativeValue writes it through the private setter.
        /// </summary>
        private static readonly DependencyProperty RelativeValuePropertyKey = DependencyProperty.Register(
            "RelativeValue",
            typeof(double),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(0.0d));

        /// <summary>
        /// Identifies the <see cref="RelativeValue"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty RelativeValueProperty = RelativeValuePropertyKey;

        /// <summary>
        /// Identifies the <see cref="MechanicalAction"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MechanicalActionProperty = DependencyProperty.Register(
            "MechanicalAction",
            typeof(MechanicalAction),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(MechanicalAction.SwitchWhileDragging, MechanicalActionChangedShim));

        /// <summary>
        /// Identifies the <see cref="CoercionMode"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CoercionModeProperty = DependencyProperty.Register(
            "CoercionMode",
            typeof(NumericPointerCoercionMode),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(NumericPointerCoercionMode.None, CoercionModeChangedShim));

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(
            "InteractionMode",
            typeof(NumericPointerInteractionModes),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(
                NumericPointerInteractionModes.ArrowKeys | NumericPointerInteractionModes.ScrollWheel | NumericPointerInteractionModes.SnapPointer | NumericPointerInteractionModes.DragPointer,
                InteractionModeChangedShim));

        /// <summary>
        /// Identifies the <see cref="Scale"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
            "Scale",
            typeof(INumericScale),
            typeof(NumericPointer<TValue, TOffset>),
            new PropertyMetadata(new NumericScale().SafeFreeze(), ScaleChangedShim));

        #endregion DependencyProperties

        /// <summary>
        /// Created lazily by ScaleDataMapperListener; it moves its subscription from one scale
        /// mapper to the next in OnScaleChanged.
        /// </summary>
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_ScaleDataMapperListener;
        /// <summary>
        /// Read and written only through IsInvertedScale, whose setter pushes a real change into
        /// the scale mapper.
        /// </summary>
        private bool _privateBackingFieldForProperty_IsInvertedScale;
        /// <summary>
        /// The three template parts below are fetched in OnApplyTemplate and stay null when the
        /// template lacks a part of the right type.
        /// </summary>
        private RegionPanel _privateBackingFieldForProperty_RootPanel;
        private ContentDefinition _privateBackingFieldForProperty_Track;
        private RegionPanel _privateBackingFieldForProperty_PointerContainer;

        /// <summary>
        /// The committed value at the moment of the press; SwitchUntilReleased and cancel restore
        /// it when the drag ends.
        /// </summary>
        private TValue _coercedValueOnMouseDown;
        /// <summary>
        /// Start point of the next value calculation; each handled move replaces it, so values are
        /// computed from the previous point to the new one.
        /// </summary>
        private Point _lastMousePoint;
        /// <summary>
        /// True only between a successful capture on press and the commit or cancel that ends the
        /// drag; each end path checks it, so a second end does nothing.
        /// </summary>
        private bool _isInMouseDrag;
        /// <summary>
        /// Candidate elements for measuring mouse positions, checked in the order they were added.
        /// </summary>
        private List<FrameworkElement> _mouseAwareRegions;
        /// <summary>
        /// Element that mouse positions are measured against; CalculateCurrentMouseAwareRegion sets
        /// it on each press.
        /// </summary>
        private FrameworkElement _currentMouseAwareRegion;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NumericPointer()
        {
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call ApplyTemplate.
        /// In simplest terms, this means the method is called just before a
        /// UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Runs the base first; the parts are then fetched, and InitializeTemplateParts
            // rebuilds the pointer inside the new PART_PointerContainer.
            base.OnApplyTemplate();

            // The "as" casts give null for a missing or wrongly typed part, and the code that uses
            // these parts checks for null.
            _privateBackingFieldForProperty_RootPanel = GetTemplateChild("PART_RootPanel") as RegionPanel;
            _privateBackingFieldForProperty_Track = GetTemplateChild("PART_Track") as ContentDefinition;
            _privateBackingFieldForProperty_PointerContainer = GetTemplateChild("PART_PointerContainer") as RegionPanel;

            InitializeTemplateParts();
        }

        /// <summary>
        /// On first read, creates a listener that calls OnScaleDataMapperChanged, so the scale can
        /// be hooked before anything assigns one.
        /// </summary>
        private IWeakEventListener<IDataMapper> ScaleDataMapperListener
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_ScaleDataMapperListener, null))
                {
                    // Goes through the setter, which stores the new listener because the field is
                    // still null.
                    ScaleDataMapperListener = WeakEvent.CreateDataMapperChangedListener(OnScaleDataMapperChanged);
                }

                return _privateBackingFieldForProperty_ScaleDataMapperListener;
            }

            set
            {
                // Stores only when the listener differs from the current one.
                if (!EqualityComparer<IWeakEventListener<IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_ScaleDataMapperListener, value))
                {
                    _privateBackingFieldForProperty_ScaleDataMapperListener = value;
                }
            }
        }

        /// <summary>
        /// Gets the current pointer value. This value can be different from the current
        /// value if the current value is different to the current mouse position and
        /// the interaction mode is only <see cref="NumericPointerInteractionModes.DragPointer"/>.
        /// </summary>
        [Category("Data")]
        public TValue PointerValue
        {
            get
            {
                // Follows CoercedValue when the value changes from outside, but during a drag it
                // holds the coerced value computed from the mouse even when that value is not
                // committed, such as with SwitchWhenReleased.
                return (TValue)GetValue(PointerValueProperty);
            }

            private set
            {
                SetValue(PointerValuePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the relative value between the current PointerValue and
        /// the Minimum and Maximum values.
        /// </summary>
        [Category("Data")]
        internal double RelativeValue
        {
            get
            {
                return (double)GetValue(RelativeValueProperty);
            }

            private set
            {
                SetValue(RelativeValuePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the template used to display the pointer.
        /// </summary>
        public DataTemplate PointerTemplate
        {
            get
            {
                return (DataTemplate)GetValue(PointerTemplateProperty);
            }

            set
            {
                SetValue(PointerTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets how the control responds to input while the mouse is dragging.
        /// </summary>
        /// <value>The mechanical action.</value>
        [Category("Behavior")]
        public MechanicalAction MechanicalAction
        {
            get
            {
                return (MechanicalAction)GetValue(MechanicalActionProperty);
            }

            set
            {
                SetValue(MechanicalActionProperty, value);
            }
        }

        /// <summary>
        /// Set only while MechanicalActionChangedShim writes back the old value, so the change
        /// notice that write raises returns at once.
        /// </summary>
        private bool _privateBackingFieldForProperty_MechanicalAction_RevertingDependencyPropertyChange_SL;

        private static void MechanicalActionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericPointer = (NumericPointer<TValue, TOffset>)d;
            // Skips the nested callback raised by the revert below.
            if (numericPointer._privateBackingFieldForProperty_MechanicalAction_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object newValue = e.NewValue;
            // Only values defined in the MechanicalAction enum are kept.
            bool succeeded = DependencyPropertyCallbacks.IsValidEnum<MechanicalAction>(newValue);
            if (!succeeded)
            {
                numericPointer._privateBackingFieldForProperty_MechanicalAction_RevertingDependencyPropertyChange_SL = true;
                // Puts the old value back before passing the rejected value and a message to the
                // guard, so the property never keeps an invalid enum value.
                numericPointer.SetValue(MechanicalActionProperty, e.OldValue);
                numericPointer._privateBackingFieldForProperty_MechanicalAction_RevertingDependencyPropertyChange_SL = false;
                Guard<object> guard = DalneLix.GuardParam<object>(newValue, "value");
                guard.Satisfies(false, "'{0}' is not a valid value for property 'MechanicalAction'.", newValue);
            }
        }

        /// <summary>
        /// Gets or sets the way in which the pointer value is coerced.
        /// </summary>
        /// <value>The coercion mode.</value>
        [Category("Behavior")]
        public NumericPointerCoercionMode CoercionMode
        {
            get
            {
                return (NumericPointerCoercionMode)GetValue(CoercionModeProperty);
            }

            set
            {
                SetValue(CoercionModeProperty, value);
            }
        }

        /// <summary>
        /// Forwards to OnCoercionModeChanged, which recomputes the coerced value under the new
        /// mode.
        /// </summary>
        private static void CoercionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericPointer = (NumericPointer<TValue, TOffset>)d;
            numericPointer.OnCoercionModeChanged();
        }

        /// <summary>
        /// Gets or sets the brush used to fill the pointer.
        /// </summary>
        [Category("Appearance")]
        public Brush PointerBrush
        {
            get
            {
                return (Brush)GetValue(PointerBrushProperty);
            }

            set
            {
                SetValue(PointerBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets how the control will respond to user input.
        /// </summary>
        /// <value>The interaction mode.</value>
        [Category("Behavior")]
        public NumericPointerInteractionModes InteractionMode
        {
            get
            {
                return (NumericPointerInteractionModes)GetValue(InteractionModeProperty);
            }

            set
            {
                SetValue(InteractionModeProperty, value);
            }
        }

        /// <summary>
        /// Forwards to OnInteractionModeChanged, which turns the mode flags into the base class's
        /// keyboard, wheel and read-only switches.
        /// </summary>
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericPointer = (NumericPointer<TValue, TOffset>)d;
            numericPointer.OnInteractionModeChanged();
        }

        /// <summary>
        /// Gets or sets the <see cref="INumericScale"/> that describes the data mapping and image generator to use when rendering the numeric control.
        /// </summary>
        [Category("Behavior")]
        public INumericScale Scale
        {
            get
            {
                return (INumericScale)GetValue(ScaleProperty);
            }

            set
            {
                SetValue(ScaleProperty, value);
            }
        }

        /// <summary>
        /// Guards ScaleChangedShim against its own revert write, the same way as the
        /// MechanicalAction flag.
        /// </summary>
        private bool _privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Rejects a null scale by restoring the old one, freezes a scale that does not come from a
        /// local value, moves the subproperty listener from the old scale to the new one, then
        /// rehooks the data mapper.
        /// </summary>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericPointer = (NumericPointer<TValue, TOffset>)d;
            if (numericPointer._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object newValue = e.NewValue;
            // A null scale fails this check; any non-null INumericScale passes.
            bool succeeded = DependencyPropertyCallbacks.IsNotNull<INumericScale>(newValue);
            if (!succeeded)
            {
                numericPointer._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL = true;
                numericPointer.SetValue(ScaleProperty, e.OldValue);
                numericPointer._privateBackingFieldForProperty_Scale_RevertingDependencyPropertyChange_SL = false;
                Guard<object> guard = DalneLix.GuardParam<object>(newValue, "value");
                guard.Satisfies(false, "'{0}' is not a valid value for property 'Scale'.", newValue);
            }

            // ReadLocalValue gives UnsetValue when the scale was not set directly on this control,
            // for example when it comes from the default metadata or a style.
            object value = numericPointer.ReadLocalValue(ScaleProperty);
            if (ReferenceEquals(value, DependencyProperty.UnsetValue))
            {
                e.NewValue.SafeFreeze();
            }

            // The listener comes off the old scale before it goes on the new one, so a replaced
            // scale no longer triggers ScaleSubpropertyChanged_SL.
            e.OldValue.SafeSubpropertyChanged(numericPointer.ScaleSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(numericPointer.ScaleSubpropertyChanged_SL, true);
            numericPointer.OnScaleChanged((INumericScale)e.OldValue, (INumericScale)e.NewValue);
        }

        /// <summary>
        /// Handles a change inside the current scale by running OnScaleChanged with that scale as
        /// both old and new, so the mapper listener is hooked to the mapper the scale now returns.
        /// </summary>
        private void ScaleSubpropertyChanged_SL(object sender, EventArgs e)
        {
            INumericScale scale = Scale;
            OnScaleChanged(scale, scale);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scale is inverted.
        /// </summary>
        protected bool IsInvertedScale
        {
            get
            {
                return _privateBackingFieldForProperty_IsInvertedScale;
            }

            // Acts only on a real change; the old value is passed on, but IsInvertedScaleChanged
            // reads the new one from the property.
            set
            {
                if (!EqualityComparer<bool>.Default.Equals(_privateBackingFieldForProperty_IsInvertedScale, value))
                {
                    bool oldValue = _privateBackingFieldForProperty_IsInvertedScale;
                    _privateBackingFieldForProperty_IsInvertedScale = value;
                    IsInvertedScaleChanged(oldValue);
                }
            }
        }

        /// <summary>
        /// Null until a template with a RegionPanel named PART_RootPanel is applied.
        /// </summary>
        private RegionPanel RootPanel
        {
            get
            {
                return _privateBackingFieldForProperty_RootPanel;
            }
        }

        /// <summary>
        /// Gets the track element.
        /// </summary>
        protected ContentDefinition Track
        {
            get
            {
                return _privateBackingFieldForProperty_Track;
            }
        }

        /// <summary>
        /// Null until the template supplies it; AddPointer then adds nothing.
        /// </summary>
        private RegionPanel PointerContainer
        {
            get
            {
                return _privateBackingFieldForProperty_PointerContainer;
            }
        }

        /// <summary>
        /// Kept in step with _pointers: AddPointer adds one view model and its element together,
        /// and InitializeTemplateParts clears both.
        /// </summary>
        private List<PointerViewModel> _pointerInfoList = new List<PointerViewModel>();
        private List<UIElement> _pointers = new List<UIElement>();

        /// <summary>
        /// The PointerViewModel properties bound, by name, to this control's properties on each new
        /// pointer view model; RelativeValueProperty is how a computed position reaches the
        /// pointer.
        /// </summary>
        private readonly DependencyProperty[] _pointerDependencyProperties =
        {
            PointerViewModel.BackgroundProperty,
            PointerViewModel.BorderBrushProperty,
            PointerViewModel.ForegroundProperty,
            PointerViewModel.BorderThicknessProperty,
            PointerViewModel.RelativeValueProperty,
            PointerViewModel.PointerBrushProperty
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericPointer{TValue,TOffset}"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO (devuser): Caused by temporary change to make TData properties virtual.")]
        protected NumericPointer()
        {
            // The control itself is the first mouse-aware region, so positions have a reference
            // element before any template is applied.
            _mouseAwareRegions = new List<FrameworkElement> { this };
            _currentMouseAwareRegion = this;
            // The move handler is wrapped by Throttle.MouseEvent; release and lost capture are
            // handled without it.
            MouseMove += Throttle.MouseEvent(HandleMouseMove);
            MouseLeftButtonUp += HandleMouseLeftButtonUp;
            LostMouseCapture += HandleLostMouseCapture;

            // Minimum and Maximum start at the default range for TValue.
            Range<TValue> defaultRange = Default<TValue>.Range;

            Minimum = defaultRange.Minimum;
            Maximum = defaultRange.Maximum;
            // Recomputes the coerced value for the new range, then places the pointer; the default
            // Scale is non-null, so the mapper lookup in UpdateRelativeValue has a scale to use.
            InvalidateCoercedValue();
            UpdateRelativeValue();
        }

        /// <summary>
        /// Computes RelativeValue first, then, if the container part and a pointer template are
        /// both present, builds a pointer element with a bound view model as its DataContext and
        /// records both.
        /// </summary>
        private void AddPointer()
        {
            // Set the value
            UpdateRelativeValue();

            // This can be null when the pointer has not yet been initialized from the
            // template
            if (PointerContainer != null && PointerTemplate != null)
            {
                // LoadContent returns a DependencyObject; the cast throws InvalidCastException if
                // the template's root is not a FrameworkElement.
                var newPointer = (FrameworkElement)PointerTemplate.LoadContent();
                if (newPointer != null)
                {
                    var info = new PointerViewModel();
                    newPointer.DataContext = info;

                    BuildPointerInfoBindings(info);

                    // The element is shown through the container's RegionChildren and tracked in
                    // _pointers, with its view model at the same index in _pointerInfoList.
                    PointerContainer.RegionChildren.AddElement(newPointer);
                    _pointers.Add(newPointer);
                    _pointerInfoList.Add(info);
                }
            }
        }

        /// <summary>
        /// For each listed property, takes its name, creates a binding with that name as the path,
        /// and sets it on the view model, so the pointer's colors, border and position follow this
        /// control's same-named properties.
        /// </summary>
        private void BuildPointerInfoBindings(PointerViewModel info)
        {
            foreach (var dp in _pointerDependencyProperties)
            {
                string propertyName = dp.GetName(typeof(PointerViewModel));
                Binding binding = this.CreateBinding(propertyName);
                binding.Path = new PropertyPath(propertyName);
                BindingOperations.SetBinding(info, dp, binding);
            }
        }

        /// <summary>
        /// Registers the specified <see cref="FrameworkElement"/> as an element that
        /// can receive mouse events when the user clicks the mouse button and drags to
        /// change the value.
        /// </summary>
        /// <param name="region">The region to register.</param>
        protected void AddMouseAwareRegion(FrameworkElement region)
        {
            // A null region is ignored, so a template without PART_RootPanel leaves the region
            // list empty and positions fall back to the control itself.
            if (region != null)
            {
                _mouseAwareRegions.Add(region);
            }
        }

        /// <summary>
        /// Gets the old mapper before calling CleanScale on the old scale, then moves the mapper
        /// listener from the old mapper to the new one; a null old scale gives a null old mapper.
        /// </summary>
        private void OnScaleChanged(INumericScale oldNumericScale, INumericScale newNumericScale)
        {
            IDataMapper oldDataMapper = null;
            if (oldNumericScale != null)
            {
                oldDataMapper = oldNumericScale.GetDataMapper(this);
                oldNumericScale.CleanScale(this);
            }

            IDataMapper newDataMapper = newNumericScale.GetDataMapper(this);
            ScaleDataMapperListener.Replace(oldDataMapper, newDataMapper);
        }

        /// <summary>
        /// Copies the mapper's range into the control; OnRangeChanged copies it the other way,
        /// keeping the two ranges equal.
        /// </summary>
        private void OnScaleDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            Range = ScaleDataMapper.Range;
        }

        /// <summary>
        /// Gets the input gestures that correspond to the increment command.
        /// </summary>
        protected override IEnumerable<InputGesture> IncrementGestures
        {
            get
            {
                // Adds Right to the base increment gestures without replacing them.
                return base.IncrementGestures.Concat(((InputGesture)new KeyGesture(Key.Right)).MakeEnumerable());
            }
        }

        /// <summary>
        /// Gets the input gestures that correspond to the decrement command.
        /// </summary>
        protected override IEnumerable<InputGesture> DecrementGestures
        {
            get
            {
                // Adds Left to the base decrement gestures.
                return base.DecrementGestures.Concat(((InputGesture)new KeyGesture(Key.Left)).MakeEnumerable());
            }
        }

        /// <inheritdoc/>
        protected override TValue GetMultipleIncrementValue(TValue value, int multiple)
        {
            // Leaves multiple-step increments to the current CoercionMode, which gets this control
            // for its range and interval.
            TValue multipleIncrementValue = CoercionMode.GetMultipleIncrementValue<TValue, TOffset>(this, value, multiple);
            return multipleIncrementValue;
        }

        /// <inheritdoc/>
        protected override TValue CoerceValueCore(TValue value)
        {
            // Coercion depends only on CoercionMode, so changing the mode must invalidate the
            // coerced value, as OnCoercionModeChanged does.
            TValue coercedValue = CoercionMode.CoerceValue<TValue, TOffset>(this, value);
            return coercedValue;
        }

        /// <inheritdoc/>
        protected override void CommitValueChange()
        {
            // After the base commit, ends any drag still in progress at the last recorded mouse
            // point.
            base.CommitValueChange();
            HandleCommitDragValueEvent(_lastMousePoint);
        }

        /// <inheritdoc/>
        protected override void CancelValueChange()
        {
            // After the base cancel, a drag in progress is ended and the pre-press value is
            // restored.
            base.CancelValueChange();
            HandleCancelDragValueEvent();
        }

        /// <inheritdoc/>
        protected override void OnIntervalChanged(TOffset oldValue, TOffset newValue)
        {
            base.OnIntervalChanged(oldValue, newValue);
            // The coerced value is recomputed so it matches the new interval.
            InvalidateCoercedValue();
        }

        /// <inheritdoc/>
        protected override void OnCoercedValueChanged(TValue oldValue, TValue newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);
            // Keeps the pointer on the committed value whenever that value changes, including
            // changes from outside a drag.
            PointerValue = CoercedValue;
            UpdateRelativeValue();
        }

        /// <inheritdoc/>
        protected override void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
        {
            // Pushes the new range into the scale mapper if a scale exists, then re-maps the
            // pointer for the new bounds.
            base.OnRangeChanged(oldValue, newValue);
            if (Scale != null)
            {
                ScaleDataMapper.Range = Range;
            }

            UpdateRelativeValue();
        }

        /// <summary>
        /// Called when the left mouse button has been pressed on the control
        /// and the mouse has been captured.
        /// </summary>
        /// <param name="clickPoint">The position of the mouse when the button was pressed.</param>
        protected abstract void OnMouseLivesWhenLeftButtonDown(Point clickPoint);

        /// <summary>
        /// Handles when the mouse left button is down.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Passes the position and capture as delegates so the internal method can run without
            // a real mouse event; the position is read against _currentMouseAwareRegion at call
            // time, after that region has been chosen.
            OnMouseLeftButtonDownInternal(MousePositionGetter(e), () => CaptureMouse(), e.Handled);
            // The base handler runs after the drag setup.
            base.OnMouseLeftButtonDown(e);
        }

        internal void OnMouseLeftButtonDownInternal(Func<Point> getMousePosition, Func<bool> captureMouse, bool handled)
        {
            // An event already handled elsewhere starts no drag.
            if (!handled)
            {
                // Do processing
                bool isSnapPointerEnabled = InteractionMode.HasFlag(NumericPointerInteractionModes.SnapPointer) ||
                                            InteractionMode.HasFlag(NumericPointerInteractionModes.DragPointer);

                // SnapPointer or DragPointer alone is enough to start a drag; with only ArrowKeys,
                // ScrollWheel or ReadOnly a press changes nothing here.
                if (isSnapPointerEnabled)
                {
                    CalculateCurrentMouseAwareRegion();

                    // Drag state is set only if capture succeeds, so without capture no later move
                    // or release changes the value.
                    if (captureMouse())
                    {
                        _coercedValueOnMouseDown = CoercedValue;
                        _lastMousePoint = getMousePosition();
                        _isInMouseDrag = true;

                        // The derived hook runs first, then an immediate move with start and
                        // finish both at the press point; that move changes the value only when
                        // DragPointer is set.
                        OnMouseLivesWhenLeftButtonDown(_lastMousePoint);
                        HandleMouseMoveInternal(getMousePosition);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the value of the pointer based on the starting point
        /// and the finishing point.
        /// </summary>
        /// <param name="start">The starting point.</param>
        /// <param name="finish">The finishing point.</param>
        /// <returns>The calculated value.</returns>
        protected abstract TValue CalculatePointerValue(Point start, Point finish);

        /// <summary>
        /// Read fresh on each use from the current Scale and unwrapped through Proxy, so it always
        /// refers to the current scale's mapper.
        /// </summary>
        private IRangeDataMapper<TValue> ScaleDataMapper
        {
            get
            {
                IDataMapper dataMapper = Scale.GetDataMapper(this);
                IRangeDataMapper<TValue> rangeMapper = Proxy.UnwrapTo<IRangeDataMapper<TValue>>(dataMapper);
                return rangeMapper;
            }
        }

        /// <summary>
        /// Rebuilds everything tied to a template: old view models lose their bindings, both
        /// pointer lists and the region list are cleared, and a new pointer is built in the new
        /// container.
        /// </summary>
        private void InitializeTemplateParts()
        {
            // Drop the pointers created for the previous template
            foreach (var oldInfo in _pointerInfoList)
            {
                // Clearing the bindings detaches the dropped view models from this control's
                // properties.
                BindingOperations.ClearAllBindings(oldInfo);
            }

            _pointerInfoList.Clear();
            _pointers.Clear();

            // Update the list of mouse aware elements
            _mouseAwareRegions.Clear();
            // After the clear, only the new root panel can be a region; a missing root leaves the
            // list empty.
            AddMouseAwareRegion(RootPanel);

            // Update the value.
            UpdateRelativeValue();

            // Re-add the pointer
            AddPointer();
        }

        /// <summary>
        /// Uses the first region in the list that is not collapsed and has nonzero width and
        /// height, and falls back to the control itself when none qualifies.
        /// </summary>
        private void CalculateCurrentMouseAwareRegion()
        {
            _currentMouseAwareRegion = this;
            foreach (var item in _mouseAwareRegions)
            {
                // A region with zero width or height cannot give usable positions, so it is
                // skipped even if visible.
                if (item.Visibility != Visibility.Collapsed && item.ActualHeight != 0
                    && item.ActualWidth != 0)
                {
                    _currentMouseAwareRegion = item;
                    break;
                }
            }
        }

        /// <summary>
        /// The derived class turns the two points into a value, which is coerced and shown by the
        /// pointer; only when asked is it also committed as an interactive change.
        /// </summary>
        private void ChangePointerValue(Point start, Point finish, bool shouldDoInteractiveChangeValue)
        {
            TValue pointerValue = CalculatePointerValue(start, finish);
            PointerValue = CoerceValue(pointerValue);
            UpdateRelativeValue();

            if (shouldDoInteractiveChangeValue)
            {
                ChangeValue(PointerValue, PropertyChangeSource.Interactive);
            }
        }

        /// <summary>
        /// Commits the value first, then reads back CoercedValue, so the pointer shows the value
        /// after coercion rather than the raw one.
        /// </summary>
        private void ChangeValueAndPointerValue(TValue newValue)
        {
            ChangeValue(newValue, PropertyChangeSource.Interactive);
            PointerValue = CoercedValue;
            UpdateRelativeValue();
        }

        /// <summary>
        /// Maps PointerValue through the scale's data mapper to the double that places the pointer;
        /// the cast requires the mapper to be an IDataMapper of TValue.
        /// </summary>
        private void UpdateRelativeValue()
        {
            IDataMapper<TValue> normalSemantics = (IDataMapper<TValue>)Scale.GetDataMapper(this);
            double relative = normalSemantics.Map(PointerValue);
            RelativeValue = relative;
        }

        private void OnCoercionModeChanged()
        {
            InvalidateCoercedValue();
        }

        /// <summary>
        /// Worked case: ArrowKeys with ScrollWheel enables keyboard and wheel steps with IsReadOnly
        /// false; IsReadOnly is true only when the mode equals ReadOnly exactly, so ReadOnly
        /// combined with another flag stays editable.
        /// </summary>
        private void OnInteractionModeChanged()
        {
            NumericPointerInteractionModes mode = InteractionMode;
            IsKeyboardIncrementDecrementEnabled = mode.HasFlag(NumericPointerInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = mode.HasFlag(NumericPointerInteractionModes.ScrollWheel);
            IsReadOnly = (mode == NumericPointerInteractionModes.ReadOnly);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void IsInvertedScaleChanged(bool oldValue)
        {
            // Writes the inversion into the current mapper and then re-maps the pointer, so it
            // moves to the mirrored position.
            IRangeDataMapper<TValue> mapper = ScaleDataMapper;
            mapper.IsInverted = IsInvertedScale;

            UpdateRelativeValue();
        }

        /// <summary>
        /// The lambda reads the region field when invoked, not when created.
        /// </summary>
        private Func<Point> MousePositionGetter(MouseEventArgs e)
        {
            return () => e.GetPosition(_currentMouseAwareRegion);
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveInternal(MousePositionGetter(e));
        }

        /// <summary>
        /// Acts only during a drag with DragPointer set; SwitchWhileDragging and
        /// SwitchUntilReleased commit on each move, while any other action only moves the pointer.
        /// </summary>
        internal void HandleMouseMoveInternal(Func<Point> getMousePosition)
        {
            bool isDragPointerEnabled = InteractionMode.HasFlag(NumericPointerInteractionModes.DragPointer);
            if (isDragPointerEnabled && _isInMouseDrag)
            {
                bool shouldDoInteractiveChangeValue = false;
                switch (MechanicalAction)
                {
                    case MechanicalAction.SwitchWhileDragging:
                    case MechanicalAction.SwitchUntilReleased:
                        shouldDoInteractiveChangeValue = true;
                        break;
                }

                Point finish = getMousePosition();
                // The value is computed from the previous point to this one, and this point then
                // becomes the start of the next step.
                ChangePointerValue(_lastMousePoint, finish, shouldDoInteractiveChangeValue);
                _lastMousePoint = finish;
            }
        }

        private void HandleLostMouseCapture(object sender, MouseEventArgs e)
        {
            HandleLostMouseCaptureInternal(MousePositionGetter(e));
        }

        /// <summary>
        /// Losing capture ends the drag as a commit at the current position; if the drag has
        /// already ended, nothing happens.
        /// </summary>
        internal void HandleLostMouseCaptureInternal(Func<Point> getMousePosition)
        {
            HandleCommitDragValueEvent(getMousePosition());
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            HandleMouseLeftButtonUpInternal(sender, MousePositionGetter(e));
        }

        /// <summary>
        /// Releases capture on the sender before committing; the commit does nothing unless a drag
        /// is still in progress.
        /// </summary>
        internal void HandleMouseLeftButtonUpInternal(object sender, Func<Point> getMousePosition)
        {
            if (_isInMouseDrag)
            {
                UIElement senderControl = sender as UIElement;
                if (senderControl != null)
                {
                    senderControl.ReleaseMouseCapture();
                }

                HandleCommitDragValueEvent(getMousePosition());
            }
        }

        /// <summary>
        /// Clears the drag flag first, so any further end call is ignored, then settles the value
        /// by mechanical action.
        /// </summary>
        private void HandleCommitDragValueEvent(Point mousePosition)
        {
            if (_isInMouseDrag)
            {
                _isInMouseDrag = false;
                bool isDragPointerEnabled = InteractionMode.HasFlag(NumericPointerInteractionModes.DragPointer);
                if (!isDragPointerEnabled)
                {
                    // Without DragPointer no move updated the start point, so start and finish are
                    // both the release position and the derived class computes the value from that
                    // single point.
                    _lastMousePoint = mousePosition;
                }

                switch (MechanicalAction)
                {
                    case MechanicalAction.SwitchUntilReleased:
                        // SwitchUntilReleased commits on every move, then restores the pre-press
                        // value when the drag ends.
                        ChangeValueAndPointerValue(_coercedValueOnMouseDown);
                        break;

                    case MechanicalAction.SwitchWhenReleased:
                        // SwitchWhenReleased commits only here, from the last move point to the
                        // release point.
                        ChangePointerValue(_lastMousePoint, mousePosition, true);
                        break;

                    // With DragPointer, SwitchWhileDragging has already written each step during
                    // the moves. Without it, the value is set from the release position.
                    case MechanicalAction.SwitchWhileDragging:
                        if (!isDragPointerEnabled)
                        {
                            ChangePointerValue(_lastMousePoint, mousePosition, true);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Ends a drag without committing the dragged value: the committed value and the pointer
        /// both go back to the value at the press.
        /// </summary>
        private void HandleCancelDragValueEvent()
        {
            if (_isInMouseDrag)
            {
                _isInMouseDrag = false;

                ChangeValueAndPointerValue(_coercedValueOnMouseDown);
            }
        }
    }
}
