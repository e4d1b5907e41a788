/*
 * Shows a double as a row of digit wheels: one wheel per decimal position, integer positions
 * first, then fraction positions. The digit counts are clamped to at most 15 wheels, and they set
 * a range from 0 to 10 to the power of the integer-digit count. Each incoming value is rounded to
 * the shown fraction digits and wrapped into that range before the wheels are set. Changing either
 * count rebuilds the wheels in the template panel, together with a parallel list of animations in
 * one storyboard, and relies on both lists staying in the same index order. Buttons and base-class
 * input flags follow InteractionMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an odometer grouping of digit wheels. This is a specialized Numeric control for displaying
    /// a double-precision floating-point value in the form of digit wheels.
    /// </summary>
    [DefaultProperty("Value")]
    [TemplatePart(Name = "PART_DigitColumns", Type = typeof(Panel))]
    [TemplatePart(Name = "PART_IncrementButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_DecrementButton", Type = typeof(ButtonBase))]
    [TemplateVisualState(GroupName = TextEntryGroup, Name = "TextEntryStateEnabled")]
    [TemplateVisualState(GroupName = TextEntryGroup, Name = "TextEntryStateDisabled")]
    [TemplateVisualState(GroupName = ButtonsGroup, Name = "ButtonsStateEnabled")]
    [TemplateVisualState(GroupName = ButtonsGroup, Name = "ButtonsStateDisabled")]
    public sealed class Odometer : NumericControl<double, double>
    {
        #region Fields

        private const string EnabledState = "Enabled";
        private const string DisabledState = "Disabled";
        /// <summary>
        /// These group names feed only the TemplateVisualState attributes; GoToState passes the
        /// full state names as literals.
        /// </summary>
        private const string TextEntryGroup = "TextEntryState";
        private const string ButtonsGroup = "ButtonsState";
        /// <summary>
        /// Base of the powers used both for the range maximum and for picking out each wheel's
        /// place value.
        /// </summary>
        private const int Base10 = 10;

        /// <summary>
        /// Identifies the <see cref="IntegerDigitCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IntegerDigitCountProperty = DependencyProperty.Register(
            "IntegerDigitCount",
            typeof(int),
            typeof(Odometer),
            new PropertyMetadata(6, IntegerDigitCountChangedShim));

        /// <summary>
        /// Identifies the <see cref="FractionDigitCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FractionDigitCountProperty = DependencyProperty.Register(
            "FractionDigitCount",
            typeof(int),
            typeof(Odometer),
            new PropertyMetadata(1, FractionDigitCountChangedShim));

        /// <summary>
        /// Identifies the <see cref="DigitTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DigitTemplateProperty = DependencyProperty.Register(
            "DigitTemplate",
            typeof(DataTemplate),
            typeof(Odometer),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="FractionBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FractionBackgroundProperty = DependencyProperty.Register(
            "FractionBackground",
            typeof(Brush),
            typeof(Odometer),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="FractionForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FractionForegroundProperty = DependencyProperty.Register(
            "FractionForeground",
            typeof(Brush),
            typeof(Odometer),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="UseAnimation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UseAnimationProperty = DependencyProperty.Register(
            "UseAnimation",
            typeof(bool),
            typeof(Odometer),
            new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(
            "InteractionMode",
            typeof(OdometerInteractionModes),
            typeof(Odometer),
            new PropertyMetadata(OdometerInteractionModes.ReadOnly, InteractionModeChangedShim));

        /// <summary>
        /// Set in OnApplyTemplate and null until a template with PART_DigitColumns is applied;
        /// every wheel operation first checks it.
        /// </summary>
        private Panel _privateBackingFieldForProperty_DigitColumns;
        /// <summary>
        /// Kept so that the next OnApplyTemplate can unhook the Click handler from the previous
        /// template's button.
        /// </summary>
        private ButtonBase _privateBackingFieldForProperty_IncrementButton;
        private ButtonBase _privateBackingFieldForProperty_DecrementButton;
        /// <summary>
        /// Holds one DoubleAnimation per wheel, in the same order as the wheels in DigitColumns, so
        /// one index addresses both.
        /// </summary>
        private readonly Storyboard _privateBackingFieldForProperty_DigitAnimationStoryboard =
            new Storyboard();
        /// <summary>
        /// Indexed by an odometer property; built with GetOdometerBinding, so each key yields a
        /// binding whose source is that property on this control.
        /// </summary>
        private readonly LazyMap<DependencyProperty, Binding> _privateBackingFieldForProperty_DigitBindings;
        /// <summary>
        /// True only while the change callback writes the old value back, so that the write's own
        /// callback returns at once.
        /// </summary>
        private bool _privateBackingFieldForProperty_IntegerDigitCount_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FractionDigitCount_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Replaced by CalculateDigitCountsAndRange with 0 to 10^ActualIntegerDigitCount; the
        /// constructor's default instance is the one CoerceValueCore tests with IsEmpty.
        /// </summary>
        private Range<double> _actualRange;
        /// <summary>
        /// Length given to each wheel's animation every time new targets are written.
        /// </summary>
        private static readonly TimeSpan _animationTime = TimeSpan.FromSeconds(0.3);
        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="Odometer"/> class
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Odometer()
        {
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="Odometer" />.
        /// </summary>
        public Odometer()
        {
            // Assigned before InitializeInstance, so that any coercion reached during setup finds
            // a range object to test.
            _actualRange = new Range<double>();
            // Must exist before any wheel is created, because CreateDigitWheel reads its bindings
            // from this map.
            _privateBackingFieldForProperty_DigitBindings = new LazyMap<DependencyProperty, Binding>(GetOdometerBinding);
            DefaultStyleKey = typeof(Odometer);
            // Default values do not raise change callbacks, so this applies the ReadOnly default
            // to the input flags and computes the first digit counts and range by hand.
            InitializeInstance();
        }

        /// <summary>
        /// <para>Applies the control template.</para>
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ButtonBase oldIncrementButton;
            ButtonBase oldDecrementButton;

            _privateBackingFieldForProperty_DigitColumns = GetTemplateChild("PART_DigitColumns") as Panel;
            // The old button is read before the field is overwritten, so its handler can be
            // removed and a reapplied template does not leave Click hooked twice.
            oldIncrementButton = IncrementButton;
            _privateBackingFieldForProperty_IncrementButton = GetTemplateChild("PART_IncrementButton") as ButtonBase;
            InitializeIncrementButton(oldIncrementButton, IncrementButton);
            oldDecrementButton = DecrementButton;
            _privateBackingFieldForProperty_DecrementButton = GetTemplateChild("PART_DecrementButton") as ButtonBase;
            InitializeDecrementButton(oldDecrementButton, DecrementButton);

            // Runs after all three parts are fetched, because building the wheels needs
            // DigitColumns.
            InitializeTemplateParts();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the number of digits to left of the deciaml point.
        /// </summary>
        /// <value> The number of digits to left of the deciaml point. </value>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            Justification = "Integer describes the mathematical type, not the C# type.")]
        [Category("Behavior")]
        public int IntegerDigitCount
        {
            // Defaults to 6. Values below 1 are written back to the previous value. Values above
            // 15 are kept, but only 15 integer wheels are built.
            get
            {
                return (int)GetValue(IntegerDigitCountProperty);
            }

            set
            {
                SetValue(IntegerDigitCountProperty, value);
            }
        }

        private static void IntegerDigitCountChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Odometer _this = (Odometer)d;
            // Returns early when the callback is running because of its own revert write, so that
            // write is neither validated nor processed.
            if (_this._privateBackingFieldForProperty_IntegerDigitCount_RevertingDependencyPropertyChange_SL) return;
            object newValue = e.NewValue;
            bool validationResult = IntegerDigitCountValidate(newValue);
            if (!validationResult)
            {
                // The flag brackets the write-back; for example, setting 0 restores the previous
                // count, and then the guard is called with a false condition and the rejected
                // value.
                _this._privateBackingFieldForProperty_IntegerDigitCount_RevertingDependencyPropertyChange_SL = true;
                _this.SetValue(IntegerDigitCountProperty, e.OldValue);
                _this._privateBackingFieldForProperty_IntegerDigitCount_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'IntegerDigitCount'.", newValue);
            }
            // Rebuilds the wheels for the count now stored in the property.
            _this.OnIntegerDigitCountChanged();
        }

        /// <summary>
        /// Gets or sets the number of digits to the right of the deciaml point.
        /// </summary>
        /// <value> The number of digits to the right of the deciaml point. </value>
        [Category("Behavior")]
        public int FractionDigitCount
        {
            // Defaults to 1. Negative values are written back to the previous value. The shown
            // count is capped at 15 minus the shown integer count, so 6 integer digits allow at
            // most 9 fraction wheels.
            get
            {
                return (int)GetValue(FractionDigitCountProperty);
            }

            set
            {
                SetValue(FractionDigitCountProperty, value);
            }
        }

        private static void FractionDigitCountChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Odometer _this = (Odometer)d;
            // Same revert guard as the integer count, with its own flag, so the two properties
            // cannot suppress each other's callbacks.
            if (_this._privateBackingFieldForProperty_FractionDigitCount_RevertingDependencyPropertyChange_SL) return;
            object newValue = e.NewValue;
            bool validationResult = FractionDigitCountValidate(newValue);
            if (!validationResult)
            {
                _this._privateBackingFieldForProperty_FractionDigitCount_RevertingDependencyPropertyChange_SL = true;
                _this.SetValue(FractionDigitCountProperty, e.OldValue);
                _this._privateBackingFieldForProperty_FractionDigitCount_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'FractionDigitCount'.", newValue);
            }
            _this.OnFractionDigitCountChanged();
        }

        /// <summary>
        /// Gets or sets the DataTemplate for the digits.
        /// </summary>
        /// <value> The DataTemplate for the digits. </value>
        [Category("Appearance")]
        public DataTemplate DigitTemplate
        {
            get
            {
                return (DataTemplate)GetValue(DigitTemplateProperty);
            }

            set
            {
                SetValue(DigitTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush that describes the background color of the fraction.
        /// </summary>
        /// <value> A brush that describes the background color of the fraction. </value>
        [Category("Appearance")]
        public Brush FractionBackground
        {
            get
            {
                return (Brush)GetValue(FractionBackgroundProperty);
            }

            set
            {
                SetValue(FractionBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush that describes the foreground color of the fraction.
        /// </summary>
        /// <value> A brush that describes the foreground color of the fraction. </value>
        [Category("Appearance")]
        public Brush FractionForeground
        {
            get
            {
                return (Brush)GetValue(FractionForegroundProperty);
            }

            set
            {
                SetValue(FractionForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether animation should be used when the value is changed.
        /// </summary>
        /// <value> Whether animation should be used when the value is changed. </value>
        [Category("Behavior")]
        public bool UseAnimation
        {
            // Read by SetDigitWheelValues at every coerced-value change. Rebuilding the wheels
            // always sets their values directly, whatever this holds.
            get
            {
                return (bool)GetValue(UseAnimationProperty);
            }

            set
            {
                SetValue(UseAnimationProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the input methods for increment and decrement commands.
        /// </summary>
        ///<value>The input methods.</value>
        [Category("Behavior")]
        public OdometerInteractionModes InteractionMode
        {
            // Defaults to ReadOnly, which turns off keys, the scroll wheel and the buttons state.
            get
            {
                return (OdometerInteractionModes)GetValue(InteractionModeProperty);
            }

            set
            {
                SetValue(InteractionModeProperty, value);
            }
        }

        #region Pseudo-children

        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var _this = (Odometer)d;
            _this.OnInteractionModeChanged();
        }

        /// <summary>
        /// Gets the digit column wrapper.
        /// </summary>
        /// <value>The digit column wrapper.</value>
        private Panel DigitColumns
        {
            get { return _privateBackingFieldForProperty_DigitColumns; }
        }

        /// <summary>
        /// Gets the increments the button.
        /// </summary>
        /// <value>The increments button.</value>
        private ButtonBase IncrementButton
        {
            get { return _privateBackingFieldForProperty_IncrementButton; }
        }

        /// <summary>
        /// Gets the decrements the button.
        /// </summary>
        /// <value>The decrements button.</value>
        private ButtonBase DecrementButton
        {
            get { return _privateBackingFieldForProperty_DecrementButton; }
        }

        #endregion

        /// <summary>
        /// Animation storyboard.
        /// </summary>
        /// <value>The storyboard.</value>
        private Storyboard DigitAnimationStoryboard
        {
            get { return _privateBackingFieldForProperty_DigitAnimationStoryboard; }
        }

        /// <summary>
        /// Digit Bindings.
        /// </summary>
        /// <value>Get a DigitBinding.</value>
        private LazyMap<DependencyProperty, Binding> DigitBindings
        {
            get { return _privateBackingFieldForProperty_DigitBindings; }
        }

        /// <summary>
        /// Both steps are needed because the constructor sees only default values, which raise no
        /// callbacks.
        /// </summary>
        private void InitializeInstance()
        {
            OnInteractionModeChanged();
            CalculateDigitCountsAndRange();
        }

        private Binding GetOdometerBinding(DependencyProperty odometerSourceProperty)
        {
            // Serves as the factory for DigitBindings, with this control as the binding source.
            return FrameworkExtensions.CreateBinding(this, odometerSourceProperty);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeIncrementButton(ButtonBase oldIncrementButton, ButtonBase newIncrementButton)
        {
            // Unhooks the previous template's button before hooking the new one; either may be
            // null when the template lacks the part.
            oldIncrementButton.IfNotNull(b => b.Click -= IncrementOnClick);
            newIncrementButton.IfNotNull(b => b.Click += IncrementOnClick);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
        Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeDecrementButton(ButtonBase oldDecrementButton, ButtonBase newDecrementButton)
        {
            oldDecrementButton.IfNotNull(b => b.Click -= DecrementOnClick);
            newDecrementButton.IfNotNull(b => b.Click += DecrementOnClick);
        }

        private void IncrementOnClick(object sender, RoutedEventArgs e)
        {
            // Steps the value up one increment through the base control, flagged as an interactive
            // change.
            IncrementByMultiple(1, PropertyChangeSource.Interactive);
        }

        private void DecrementOnClick(object sender, RoutedEventArgs e)
        {
            // The same step with a multiple of -1.
            IncrementByMultiple(-1, PropertyChangeSource.Interactive);
        }

        private void InitializeTemplateParts()
        {
            // Builds the wheels before the state change, and without transitions, since this runs
            // when the template is first applied.
            UpdateDigits();
            GoToState(false);
        }

        protected override Range<double> ActualRange
        {
            get
            {
                // Lower bound 0 and upper bound 10^ActualIntegerDigitCount; with 6 integer digits,
                // the upper bound is 1,000,000.
                return _actualRange;
            }
        }

        private void GoToState(bool useTransitions)
        {
            // Only the MouseClicks flag shows the buttons; any mix of the other flags without it
            // leaves them disabled.
            if (InteractionMode.HasFlag(OdometerInteractionModes.MouseClicks))
            {
                VisualStateManager.GoToState(this, "ButtonsStateEnabled", useTransitions);
            }
            else
            {
                VisualStateManager.GoToState(this, "ButtonsStateDisabled", useTransitions);
            }
        }

        private void OnInteractionModeChanged()
        {
            var inputMode = InteractionMode;
            // Each base-class switch follows its own flag. For example, MouseClicks alone turns
            // off keys and the scroll wheel, leaves the control writable and shows the buttons.
            IsKeyboardIncrementDecrementEnabled = inputMode.HasFlag(OdometerInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = inputMode.HasFlag(OdometerInteractionModes.ScrollWheel);
            // Read-only only when no flag at all is set, so any single flag makes the control
            // editable.
            IsReadOnly = inputMode == OdometerInteractionModes.ReadOnly;
            // Animates the buttons change when the mode changes at run time, unlike the
            // template-time call.
            GoToState(true);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Method has an explicit parameter to become a validate callback.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM067:ValidationMethodsCanNotChangePassedInArgumentsState", Justification = "Not applicable here; just a pass-thru.")]
        private static bool IntegerDigitCountValidate(object value)
        {
            // The digit-count callback reverts any count below 1, so at least one integer wheel
            // exists.
            return value.AssertType<int>() >= 1;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Method has an explicit parameter to become a validate callback.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM067:ValidationMethodsCanNotChangePassedInArgumentsState", Justification = "Not applicable here; just a pass-thru.")]
        private static bool FractionDigitCountValidate(object value)
        {
            // Zero is allowed, which gives an odometer with no fraction wheels.
            return value.AssertType<int>() >= 0;
        }

        private void OnValueTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled, and it moves keyboard focus onto the odometer itself; every
            // other key is ignored.
            switch (e.Key)
            {
                case Key.Enter:
                    Focus();
                    break;
            }
        }

        #endregion

        #region NumericControl overrides

        /// <summary>
        /// Coerces the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The coerced value.</returns>
        protected override double CoerceValueCore(double value)
        {
            // Values that IsSpecialValue flags are replaced by 0 rather than shown.
            if (value.IsSpecialValue())
            {
                return default(double);
            }
            // Covers coercion that arrives while the range is still the constructor's empty one.
            if (_actualRange.IsEmpty)
            {
              CalculateDigitCountsAndRange();                
            }
            // The shown fraction count is clamped to 0 through 14, inside the 0 to 15 digits that
            // Math.Round accepts; with 1 fraction digit, 1234567.89 becomes 1234567.9.
            double roundedValue = Math.Round(value, ActualFractionDigitCount);
            // Wraps the rounded value against the upper bound, so with 6 integer digits 1234567.9
            // keeps only its low six integer digits, 234567.9.
            double positiveValue = MathUtility.PositiveModulus(roundedValue, ActualRange.Maximum);
            return positiveValue;
        }

        protected override void OnCoercedValueChanged(double oldValue, double newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);
            // Updates the wheels after the base class has processed the new coerced value.
            SetDigitWheelValues();
        }

        #endregion

        private void SetDigitWheelValues()
        {
            // Before a template is applied there are no wheels, so a value change only updates the
            // coerced value.
            if (DigitColumns == null)
            {
                return;
            }

            if (DigitAnimationStoryboard == null)
            {
                DisplayDigitColumnValues(false);
            }
            else
            {
                // Pausing holds the wheels at their current animated values while new targets are
                // written into the animations.
                DigitAnimationStoryboard.Pause();
                // Without animation the wheels are set directly and the paused storyboard is
                // stopped, so it no longer holds the old animated values.
                DisplayDigitColumnValues(UseAnimation);
                if (UseAnimation)
                {
                    // Restarts every wheel's animation toward its new target over the 0.3 second
                    // length.
                    DigitAnimationStoryboard.Begin();
                }
                else
                {
                    DigitAnimationStoryboard.Stop();
                }
            }
        }

        private void DisplayDigitColumnValues(bool useAnimation)
        {
            double value = CoercedValue;

            // Walks from the highest place to the lowest. With 6 integer and 1 fraction digit, the
            // exponents run from 5 down to -1, giving 7 wheels at indices 0 to 6.
            for (int i = FirstDigitExponent; i >= LastDigitExponent; i--)
            {
                // Dividing by the place value and flooring gives the whole number of units of that
                // place, not one digit. For 234567.9, the wheel for exponent 5 gets 2, exponent 4
                // gets 23 and exponent -1 gets 2345679; nothing here reduces it to 0 through 9.
                double digit = value * Math.Pow(Base10, -i);
                double newValue = Math.Floor(digit);

                // Converts the exponent into the child index that wheels and animations share,
                // which holds because UpdateDigits adds both lists in the same order.
                int diff = FirstDigitExponent - i;
                if (useAnimation)
                {
                    var animation = (DoubleAnimation)DigitAnimationStoryboard.Children[diff];
                    animation.Duration = _animationTime;
                    // Only the target is set, so each animation starts from the wheel's current
                    // value.
                    animation.To = newValue;
                }
                else
                {
                    ((DigitWheel)DigitColumns.Children[diff]).Value = newValue;
                }
            }
        }

        private void OnIntegerDigitCountChanged()
        {
            UpdateDigits();
        }

        private void OnFractionDigitCountChanged()
        {
            UpdateDigits();
        }

        private void UpdateDigits()
        {
            CalculateDigitCountsAndRange();
            if (DigitColumns != null)
            {
                // Non-wheel children are copied to an array before the panel is cleared, so they
                // can be added back after the new wheels.
                IEnumerable<UIElement> otherChildren = DigitColumns.Children.Cast<UIElement>().Where(child => !(child is DigitWheel)).ToArray();
                ClearDigitColumnContainers();
                for (int i = FirstDigitExponent; i >= LastDigitExponent; i--)
                {
                    // Integer places, with exponent 0 or above, take the control's Foreground and
                    // Background; fraction places take FractionForeground and FractionBackground.
                    DigitWheel wheel = i >= 0
                        ? CreateDigitWheel(ForegroundProperty, BackgroundProperty)
                        : CreateDigitWheel(FractionForegroundProperty, FractionBackgroundProperty);
                    DigitColumns.Children.Add(wheel);
                    AddWheelAnimation(wheel);
                }
                // Re-adding the other children after the wheels keeps the wheels at indices 0
                // through n-1, as DisplayDigitColumnValues expects.
                otherChildren.ForEach(c => DigitColumns.Children.Add(c));
                // New wheels are set to the current value directly, with no animation, even when
                // UseAnimation is true.
                DisplayDigitColumnValues(false);
            }
            // Asks the base control to coerce the value again, so that it is rounded and wrapped
            // against the new counts and range.
            InvalidateCoercedValue();
        }

        /// <summary>
        /// Written only by CalculateDigitCountsAndRange; this is the clamped count, which may be
        /// less than IntegerDigitCount.
        /// </summary>
        internal int ActualIntegerDigitCount { get; private set; }
        internal int ActualFractionDigitCount { get; private set; }

        private int FirstDigitExponent
        {
            get { return ActualIntegerDigitCount - 1; }
        }

        private int LastDigitExponent
        {
            get { return -ActualFractionDigitCount; }
        }

        private void CalculateDigitCountsAndRange()
        {
            // Keeps the total number of wheels at 15 or fewer, about the decimal precision of a
            // double. For example, counts of 20 and 3 become 15 and 0, and the range becomes 0 to
            // 10^15.
            ActualIntegerDigitCount = IntegerDigitCount > 15
                ? 15
                : IntegerDigitCount;
            // Never negative, because the integer count has just been capped at 15.
            int maxFractionDigits = 15 - ActualIntegerDigitCount;
            ActualFractionDigitCount = FractionDigitCount > maxFractionDigits
                ? maxFractionDigits
                : FractionDigitCount;
            // Uses the clamped integer count, so the wrap in CoerceValueCore always matches the
            // wheels actually built.
            _actualRange = new Range<double>(0, Math.Pow(Base10, ActualIntegerDigitCount));
        }

        private void AddWheelAnimation(DigitWheel wheel)
        {
            // Each animation targets the wheel's Value property and is appended at the same index
            // as its wheel.
            if (DigitAnimationStoryboard != null)
            {
                var animation = new DoubleAnimation();
                Storyboard.SetTargetProperty(animation, new PropertyPath(DigitWheel.ValueProperty));
                Storyboard.SetTarget(animation, wheel);
                DigitAnimationStoryboard.Children.Add(animation);
            }
        }

        private void ClearDigitColumnContainers()
        {
            if (DigitAnimationStoryboard != null)
            {
                // Stops the animations before they are removed, so none keeps driving a wheel that
                // is about to be dropped.
                DigitAnimationStoryboard.Stop();
                DigitAnimationStoryboard.Children.Clear();
            }
            // Removes every child, including non-wheel children; UpdateDigits saves those
            // beforehand and adds them back.
            DigitColumns.Children.Clear();
        }

        private DigitWheel CreateDigitWheel(DependencyProperty columnForegroundProperty, DependencyProperty columnBackgroundProperty)
        {
            var wheel = new DigitWheel();
            // Every wheel shares the odometer's DigitTemplate. Colours come from whichever pair of
            // odometer properties the caller passes, through the bindings held in DigitBindings.
            wheel.SetBinding(DigitWheel.DigitTemplateProperty, DigitBindings[DigitTemplateProperty]);
            wheel.SetBinding(BackgroundProperty, DigitBindings[columnBackgroundProperty]);
            wheel.SetBinding(ForegroundProperty, DigitBindings[columnForegroundProperty]);
            return wheel;
        }
    }
}
