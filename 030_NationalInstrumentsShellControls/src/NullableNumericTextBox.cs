namespace NationalInstruments.ShellControls
{
	#region Using Directives
    using System;
    using System.Diagnostics.CodeAnalysis;

    using System.Windows;

    using NationalInstruments;
    using NationalInstruments.Controls;
    using NationalInstruments.Restricted;
    using NationalInstruments.ShellControls.Internal;
    #endregion

    /// <summary>
    /// A NumericTextBox which supports nullable values.
    /// </summary>
    /// <typeparam name="TData">
    /// The backing <see cref="Type"/> of the control. This must be a numeric type.
    /// </typeparam>
    [TemplatePart(Name = "PART_CoreNumeric", Type = typeof(System.Windows.Controls.Control))]
    [TemplatePart(Name = "PART_Watermark", Type = typeof(FrameworkElement))]
    public partial class NullableNumericTextBox<TData> : System.Windows.Controls.Control
        where TData : struct
    {
        #region Properties

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public const string ButtonsLocationPropertyName = "ButtonsLocation";
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public const string InteractionModePropertyName = "InteractionMode";
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public const string CoercionModePropertyName = "CoercionMode";
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public const string TextAlignmentPropertyName = "TextAlignment";
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public const string ValuePropertyName = "Value";

        private System.Windows.Controls.Control _coreNumericControl;
        private FrameworkElement _watermark;

        /// <summary>
	    /// The DependencyProperty (DP) for the <see cref="ButtonsLocation"/> to register
	    /// the dependency property with WPF and to specify the getter and setter to
	    /// enable data binding to this property.
	    /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ButtonsLocationProperty;
        /// <summary>
        /// Validates a new <see cref="ButtonsLocation"/> value.
        /// </summary>
        private static void ButtonsLocationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
	    {
            // The new value arrives boxed; it is checked after the property has already taken it,
            // so an invalid value throws from the change callback rather than being rejected
            // beforehand.
            var value = e.NewValue;

            // An integer cast to HorizontalLocation that names no defined member fails this check,
            // even though the cast itself succeeds.
            Boolean isValueOfExpectedType = IsValidEnum<HorizontalLocation>(value);
            DalneLix.GuardParam(value, "value")
                .Satisfies(isValueOfExpectedType,
                    "'{0}' is not a valid value for property 'ButtonsLocation'.",
                    value);
		}

        /// <summary>
        /// The DependencyProperty (DP) for the <see cref="InteractionMode"/> to register
        /// the dependency property with WPF and to specify the getter and setter to
        /// enable data binding to this property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty;

        /// <summary>
        /// The DependencyProperty (DP) for the <see cref="CoercionMode"/> to register
        /// the dependency property with WPF and to specify the getter and setter to
        /// enable data binding to this property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CoercionModeProperty;

        /// <summary>
        /// The DependencyProperty (DP) for the <see cref="TextAlignment"/> to register
        /// the dependency property with WPF and to specify the getter and setter to
        /// enable data binding to this property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty TextAlignmentProperty;

        // Values we are forwarding to CoreNumeric
        /// <summary>
        /// The DependencyProperty (DP) for the <see cref="Value"/> to register
        /// the dependency property with WPF and to specify the getter and setter to
        /// enable data binding to this property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ValueProperty;

        #endregion

        #region Constructors
        /// <summary>
        /// Order matters here: Range and Interval defaults come from Ops, so their static defaults
        /// must be produced before the properties that use them are registered.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NullableNumericTextBox()
        {
            //Range
            _defaultRange = GenerateDefaultRange();
            // Every instance shares the one default Range object created for this closed generic
            // type.
            RangeProperty = DependencyProperty.Register(
                "Range",
                typeof(Range<TData>),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(_defaultRange, RangeChanged));

            //Interval
            _defaultInterval = GenerateDefaultInterval();
            // The default step comes from the per-type operations, so for example an Int32 box and
            // a Double box can start with different intervals.
            IntervalProperty = DependencyProperty.Register(
                "Interval",
                typeof(TData),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(_defaultInterval, IntervalChanged));

            //InteractionMode
            InteractionModeProperty = DependencyProperty.Register(
                InteractionModePropertyName,
                typeof(NumericTextBoxInteractionModes),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(NumericTextBoxInteractionModes.ArrowKeys | NumericTextBoxInteractionModes.ButtonClicks | NumericTextBoxInteractionModes.ScrollWheel | NumericTextBoxInteractionModes.TextInput));
            
            //CoercionMode
            CoercionModeProperty = DependencyProperty.Register(
                CoercionModePropertyName,
                typeof(NumericCoercionMode),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(NumericCoercionMode.None));

            //TextAlignment
            TextAlignmentProperty = DependencyProperty.Register(
                TextAlignmentPropertyName,
                typeof(TextAlignment),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(TextAlignment.Right));
            
            //ButtonsLocation
            ButtonsLocationProperty = DependencyProperty.Register(
                ButtonsLocationPropertyName,
                typeof(HorizontalLocation),
                typeof(NullableNumericTextBox<TData>),
        		new PropertyMetadata(HorizontalLocation.Left, ButtonsLocationChangedShim));

            //Value
            ValueProperty = DependencyProperty.Register(
                ValuePropertyName,
                typeof(TData?),
                typeof(NullableNumericTextBox<TData>),
                new PropertyMetadata(default(TData?), ValueChangedShim));
        }

        /// <summary>
        /// This constructor and the next skip the template and inject the parts directly; they are
        /// internal and hidden from editors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal NullableNumericTextBox(NumericTextBox<TData> coreNumeric, FrameworkElement watermark)
        {
            // Only the field is set; no handlers are hooked, so value changes from coreNumeric are
            // not observed through this constructor.
            _coreNumericControl = coreNumeric;
            _watermark = watermark;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal NullableNumericTextBox(NumericTextBox<TData> oldCoreNumeric, NumericTextBox<TData> newCoreNumeric)
        {
            // The new part is stored first because InitializeCoreNumeric reads it back through
            // CoreNumeric.
            _coreNumericControl = newCoreNumeric;
            InitializeCoreNumeric(oldCoreNumeric, CoreNumeric);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableNumericTextBox{TData}"/> class.
        /// </summary>
        public NullableNumericTextBox()
        {
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Applies the default style to the control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The old core part is captured before the template lookup so its handlers can be
            // detached when the template is reapplied.
            base.OnApplyTemplate();

            var oldCoreNumeric = CoreNumeric;
            // A missing part or one of another type yields null; the sync code tolerates a null
            // core, and it and the focus handler a null watermark.
            _coreNumericControl = GetTemplateChild("PART_CoreNumeric") as System.Windows.Controls.Control;
            InitializeCoreNumeric(oldCoreNumeric, CoreNumeric);

            var oldWatermark = Watermark;
            _watermark = GetTemplateChild("PART_Watermark") as FrameworkElement;

            // Runs after both parts are replaced so the new core and watermark show the current
            // Value at once.
            InitializeTemplateParts();
        }

        /// <summary>
        /// Gets CoreNumeric.
        /// </summary>
        private System.Windows.Controls.Control CoreNumeric
        {
            get { return _coreNumericControl; }
        }

        /// <summary>
        /// Gets Watermark.
        /// </summary>
        private FrameworkElement Watermark
        {
            get { return _watermark; }
        }

        /// <summary>
        /// Gets or sets the horizontal placement of the buttons.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public HorizontalLocation ButtonsLocation
        {
            get { return (HorizontalLocation)GetValue(ButtonsLocationProperty); }
            set { this.SetValue(ButtonsLocationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the interaction modes of the control.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public NumericTextBoxInteractionModes InteractionMode
        {
            get { return (NumericTextBoxInteractionModes)GetValue(InteractionModeProperty); }
            set { this.SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// The coercion style set by the user.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public NumericCoercionMode CoercionMode
        {
            get { return (NumericCoercionMode)GetValue(CoercionModeProperty); }
            set { this.SetValue(CoercionModeProperty, value); }
        }

        /// <summary>
        /// Specifies the settings for aligning text within the control.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value shown in the <see cref="CoreNumeric"/>, or null when no value is set.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Desired.")]
        [System.ComponentModel.Category("Data")]
        public TData? Value
        {
            get { return (TData?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Static shim required by PropertyMetadata; it forwards to the instance so subclasses can
        /// override the typed callback.
        /// </summary>
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = (NullableNumericTextBox<TData>)d;

            target.OnValueChanged((TData?)e.OldValue, (TData?)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="Value"/> changes.
        /// </summary>
        protected virtual void OnValueChanged(TData? oldValue, TData? newValue)
        {
            // Every change, including one made by the user typing, is reported with a Programmatic
            // source by the method this calls.
            OnValueChanged(oldValue);
        }

        private static Boolean IsValidEnum<T>(Object value) where T : struct
        {
            // Unboxing to T throws InvalidCastException if the boxed value is not exactly T, so
            // callers must pass the enum type the property was registered with.
            var enumValue = (T)value;
            // Boxing the enum back through Enum lets one non-generic IsDefined check serve every
            // enum type.
            Enum enumObject = enumValue as Enum;

            return EnumUtility.IsDefined(enumObject);
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the output value of the control has changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<TData?>> ValueChanged;

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ValueChangedEventArgs{T}"/> that contains the event data.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="e"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        protected virtual void OnValueChanged(ValueChangedEventArgs<TData?> e)
		{
			// Raising with null args is treated as a caller error rather than ignored.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The handler is copied to a local so a subscriber removed on another thread between
			// the check and the call does not cause a null call.
			EventHandler<ValueChangedEventArgs<TData?>> valueChanged = ValueChanged;
			if (!ReferenceEquals(valueChanged, null))
			{
				valueChanged(this, e);
			}
		}
		#endregion
    }
}
