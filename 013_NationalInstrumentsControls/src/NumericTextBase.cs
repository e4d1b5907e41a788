#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;
using NationalInstruments;

#endregion

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Provides a base class for NumericTextBox implementations that supports typical behaviors such
	/// as clamping, minimum and maximum value constraints, and increment and decrement value adjustment.
	/// </summary>
	/// <remarks>
	/// NumericTextBase allows the implementation style to vary between direct text entry and "spin box" style interactors,
	/// by privately houses and re-exposes the required TextBase properties.  Because these properties are incompatible,
	/// implementors are expected to expose one or the other interaction scheme in public API.
	/// </remarks>
	[SuppressMessageAttribute("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "NumericTextBase is not a collection that requires the 'Base' suffix.")]
	[SuppressMessageAttribute("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", Justification = ". Precedent exists in Silverlight's Range<T>")]
	[SuppressMessageAttribute("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = ". Precedent exists in Silverlight's rangebase")]
	[SuppressMessageAttribute("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = ". Precedent exists in Silverlight's rangebase")]
	[TemplatePartAttribute(Name = "PART_ValueInput", Type = typeof(TextBox))]
	[TemplatePartAttribute(Name = "PART_IncrementButton", Type = typeof(ButtonBase))]
	[TemplatePartAttribute(Name = "PART_DecrementButton", Type = typeof(ButtonBase))]
	public abstract partial class NumericTextBase<TValue, TOffset> : NumericControl<TValue, TOffset>, INumericTextBaseInteractorTarget, IRangedNumeric<TValue>
    {
		/// <summary>
		/// Static field initializers run in textual order, so _ops must stay above _defaultRange,
		/// and both must stay above the dependency property registrations that read the defaults.
		/// If they are reordered, the registrations see null or default values.
		/// </summary>
		private static readonly INumericTextBaseOperations<TValue> _ops = GetNumericTextBaseOperations();

		private static readonly Range<TValue> _defaultRange = _ops.DefaultRange;
		private static readonly TValue 
			_defaultMinimum = _defaultRange.Minimum,
			_defaultMaximum = _defaultRange.Maximum;

		/// <summary>
		/// Identifies the <see cref="Range"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
			"Range",
            typeof(Range<TValue>),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(_defaultRange, RangeChangedShim));

		/// <summary>
		/// Identifies the <see cref="Minimum"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
			"Minimum",
			typeof(TValue),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(_defaultMinimum, MinimumChangedShim));

		/// <summary>
		/// Identifies the <see cref="Maximum"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
			"Maximum",
			typeof(TValue),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(_defaultMaximum, MaximumChangedShim));

		/// <summary>
		/// This is registered as an ordinary property. Writes are limited by the private setter of
		/// FormattedValue, not by a read-only key.
		/// </summary>
		private static readonly DependencyProperty FormattedValuePropertyKey = DependencyProperty.Register(
			"FormattedValue",
			typeof(String),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="FormattedValue"/> dependency property.
		/// </summary>
		/// <remarks>
		/// Implementation detail:
		/// This property is not publicly exposed, but instead publicly exposed by deriving types with typed values.
		/// This is required because of the invariance present in generic types.
		/// </remarks>
		internal static readonly DependencyProperty FormattedValueProperty = FormattedValuePropertyKey;

		/// <summary>
		/// Identifies the <see cref="ButtonsLocation"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty ButtonsLocationProperty = DependencyProperty.Register(
			"ButtonsLocation",
			typeof(HorizontalLocation),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(HorizontalLocation.Right, ButtonsLocationChangedShim));

		/// <summary>
		/// Identifies the <see cref="InteractionMode"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(
			"InteractionMode",
			typeof(NumericTextBoxInteractionModes),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(NumericTextBoxInteractionModes.ArrowKeys | NumericTextBoxInteractionModes.ScrollWheel | NumericTextBoxInteractionModes.ButtonClicks | NumericTextBoxInteractionModes.TextInput, InteractionModeChangedShim));

		/// <summary>
		/// Identifies the <see cref="CoercionMode"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty CoercionModeProperty = DependencyProperty.Register(
			"CoercionMode",
			typeof(NumericCoercionMode),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(NumericCoercionMode.None, CoercionModeChangedShim));

		/// <summary>
		/// Identifies the <see cref="TextAlignment"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(
			"TextAlignment",
			typeof(TextAlignment),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(TextAlignment.Right));

		/// <summary>
		/// Identifies the <see cref="SelectOnFocus"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty SelectOnFocusProperty = DependencyProperty.Register(
			"SelectOnFocus",
			typeof(Boolean),
			typeof(NumericTextBase<TValue, TOffset>),
			new PropertyMetadata(false));

		private readonly NumericTextBaseInteractor _privateBackingFieldForProperty_Interactor;
		
		/// <summary>
		/// Private backing variable that must not be set to null.
		/// </summary>
		private System.Windows.Controls.TextBox _privateBackingFieldForProperty_ValueInput;
		/// <summary>
		/// Private backing variable that must not be set to null.
		/// </summary>
		private ButtonBase _privateBackingFieldForProperty_IncrementButton;
		/// <summary>
		/// Private backing variable that must not be set to null.
		/// </summary>
		private ButtonBase _privateBackingFieldForProperty_DecrementButton;
		private bool _privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL;
		private bool _privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL;
		private bool _privateBackingFieldForProperty_ButtonsLocation_RevertingDependencyPropertyChange_SL;

		private Lazy<NumericRangeHelper<TValue>> _minMaxHelper;

		#region Default Constructors and Dependency Property workarounds
		[SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static NumericTextBase()
		{}

		/// <summary>
		/// Constructs and initializes a new instance of the <see cref="NumericTextBase{TValue,TOffset}"/> class.
		/// </summary>
		protected NumericTextBase()
		{
			// The interactor is created before InitializeInstance and before any template is
			// applied, so it exists for every later callback.
			_privateBackingFieldForProperty_Interactor = new NumericTextBaseInteractor(this);
			// The control itself is kept out of the tab order.
			IsTabStop = false;
			InitializeInstance();
		}

		/// <summary>
		/// Handles the event raised when the visual representation is initialized.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The new template parts are read before InitializeTemplateParts runs, so the
			// interactor and the formatted text refer to this template's text box.
			base.OnApplyTemplate();
			var valueInputOldValue = ValueInput;
			_privateBackingFieldForProperty_ValueInput = GetTemplateChild("PART_ValueInput") as System.Windows.Controls.TextBox;
			var incrementButtonOldValue = IncrementButton;
			_privateBackingFieldForProperty_IncrementButton = GetTemplateChild("PART_IncrementButton") as ButtonBase;
			// The old button is passed in so its Click handler can be removed. Applying the
			// template again then never leaves a stale button wired or a handler attached twice.
			InitializeIncrementButton( incrementButtonOldValue, IncrementButton);
			var decrementButtonOldValue = DecrementButton;
			_privateBackingFieldForProperty_DecrementButton = GetTemplateChild("PART_DecrementButton") as ButtonBase;
			InitializeDecrementButton( decrementButtonOldValue, DecrementButton);
			InitializeTemplateParts();
		}
		#endregion

		#region Public Properties and Events

		/// <summary>
		/// Gets or sets an object that constrains a value to the containing <see cref="Range{T}"/>.
		/// </summary>
		/// <value>An <see cref="Range{T}"/> object that constrains the value of the control.</value>
		[Category("Behavior")]
		public Range<TValue> Range
		{
			get { return (Range<TValue>)GetValue(RangeProperty); }
			set { SetValue(RangeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum value of the <see cref="Range"/> object.
		/// </summary>
		/// <value>The minimum value allowed by the <see cref="Range"/> object.</value>
		[Category("Behavior")]
		[SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Required to add Silverlight type converters to generic fields")]
		public virtual TValue Minimum
		{
			get { return (TValue)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		/// <summary>
		/// Gets or sets the maximum value of the <see cref="Range"/> object.
		/// </summary>
		/// <value>The maximum value allowed by the <see cref="Range"/> object.</value>
		[Category("Behavior")]
		[SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Required to add Silverlight type converters to generic fields")]
		public virtual TValue Maximum
		{
			get { return (TValue)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		/// <summary>
		/// Gets a string representation of the given control value. The semantic
		/// value is stored in <see cref="NumericControl{TValue,TOffset}.CoercedValue"/>.
		/// </summary>
		/// <value>The formatted value.</value>
		[Category("Appearance")]
		public String FormattedValue
		{
			get { return (String)GetValue(FormattedValueProperty); }
			private set { SetValue(FormattedValuePropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the arithmetic controls (plus/minus buttons) are located left, right, of none of the input display.
		/// </summary>
		/// <value>Horizontal location value indicating placement of arithmetic controls in relation to the input display.</value>
		[Category("Layout")]
		public HorizontalLocation ButtonsLocation
		{
			get { return (HorizontalLocation)GetValue(ButtonsLocationProperty); }
			set { SetValue(ButtonsLocationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the way(s) in which this control responds to user interaction.
		/// </summary>
		/// <value>The interaction mode(s) supported by this instance.</value>
		[Category("Behavior")]
		public NumericTextBoxInteractionModes InteractionMode
		{
			get { return (NumericTextBoxInteractionModes)GetValue(InteractionModeProperty); }
			set { SetValue(InteractionModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the technique to use when handling incremented or decremented values 
		/// that do not correspond to an allowable value as defined by <see cref="Range"/>.
		/// </summary>
		/// <value>The technique to use when resolving values that do not lie within <see cref="Range"/>.</value>
		[Category("Behavior")]
		public NumericCoercionMode CoercionMode
		{
			get { return (NumericCoercionMode)GetValue(CoercionModeProperty); }
			set { SetValue(CoercionModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the text contents.
		/// </summary>
		/// <returns>
		/// One of the <see cref="T:System.Windows.TextAlignment"/> values.  
		/// <see cref="Right"/> is the default value.
		/// </returns>
		[Category("Layout")]
		public TextAlignment TextAlignment
		{
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the content of the control is selected when the control gets focus.
		/// </summary>
		/// <value>
		/// True if the contents of the control should be selected when receiving focus, 
		/// otherwise false.  The default is false.
		/// </value>
		[Category("Behavior")]
		public Boolean SelectOnFocus
		{
			get { return (Boolean)GetValue(SelectOnFocusProperty); }
			set { SetValue(SelectOnFocusProperty, value); }
		}
		#endregion

		#region Implementation details
		internal NumericTextBaseInteractor Interactor
		{
			get { return _privateBackingFieldForProperty_Interactor; }
		}

		private void InitializeInstance()
		{
			// The helper is created on first use, which is the first Range, Minimum or Maximum
			// change. This keeps it from being built during construction when that is not needed.
			_minMaxHelper = new Lazy<NumericRangeHelper<TValue>>(() => new NumericRangeHelper<TValue>(this));
		}

		/// <summary>
		/// Gets the text box template part used for value input.
		/// </summary>
		protected TextBox ValueInput
		{
			get { return _privateBackingFieldForProperty_ValueInput; }
		}

		/// <summary>
		/// Gets the increment button template part.
		/// </summary>
		protected ButtonBase IncrementButton
		{
			get { return _privateBackingFieldForProperty_IncrementButton; }
		}

		/// <summary>
		/// Gets the decrement button template part.
		/// </summary>
		protected ButtonBase DecrementButton
		{
			get { return _privateBackingFieldForProperty_DecrementButton; }
		}

		/// <summary>
		/// Gets the current range of this instance.
		/// </summary>
		/// <value>The current <see cref="Range{T}"/> for this instance.</value>
		protected sealed override Range<TValue> ActualRange
		{
			get { return Range; }
		}

		/// <summary>
		/// Converts the given value to its string representation.
		/// </summary>
		/// <param name="value">The value to format.</param>
		/// <returns>The formatted value.</returns>
		protected abstract string FormatValue(TValue value);

		/// <summary>
		/// Converts the given string representation to a value.
		/// </summary>
		/// <param name="input">The text to parse.</param>
		/// <returns>The parsed value.</returns>
		protected abstract TValue ParseFormattedValue(string input);

		/// <summary>
		/// Refreshes the:ctl<see cref="FormattedValue"/> after mutating
		/// the:mem<see cref="NumericControl{TValue,TOffset}.CoercedValue"/>.
		/// </summary>
		/// <seealso cref="FormatValue"/>
		protected void InvalidateFormattedValue()
		{
			// FormattedValue is set before Interactor.Text, so both always show the same string
			// for the current CoercedValue.
			FormattedValue = FormatValue(CoercedValue);
			Interactor.Text = FormattedValue;
		}

		/// <summary>
		/// Called by the:ctl<see cref="NumericTextBaseInteractor" /> to determine whether exponential input
		/// should be handled by the text box.
		/// </summary>
		protected virtual bool HandleExponentialInput
		{
			get { return true; }
		}

		/// <summary>
		/// Called by the:ctl<see cref="NumericTextBaseInteractor" /> to identify characters that
		/// should be rounded away from zero.
		/// </summary>
		/// <remarks>
		/// This implementation returns true for '5' through '9' and false otherwise.
		/// </remarks>
		protected virtual bool ShouldCharacterCauseRoundingAwayFromZero(char firstFractionalCharacter)
		{
			// Digits 5 through 9 round away from zero, which is half-away-from-zero rounding on a
			// single digit. Any other character, including non-digits, leaves the truncated value.
			switch (firstFractionalCharacter)
			{
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					return true;
			}

			return false;
		}
		#endregion

		#region Overrides to NumericTextBox stuff
		/// <summary>
		/// When overridden in a derived class, gets the value of the input incremented by the specified whole-number multiple.
		/// </summary>
		/// <param name="value">The base value.</param>
		/// <param name="multiple">The (possibly negative) multiple by which to increment the value.</param>
		/// <returns>The incremented value or null if no coersion is necessary</returns>
		/// <exception cref="NotSupportedException">TValue cannot be incremented by TOffset.</exception>
		protected override TValue GetMultipleIncrementValue(TValue value, int multiple)
		{
			// How stepping treats values outside Range is decided by the current CoercionMode.
			return CoercionMode.GetMultipleIncrementValue<TValue, TOffset>(this, value, multiple);
		}

		/// <summary>
		/// Returns a coerced value such that the given value will be changed to fall within <see cref="NumericTextBase{TValue,TOffset}.Range"/>.
		/// </summary>
		/// <param name="value">The original value.</param> 
		/// <returns>The coerced value.</returns>
		protected override TValue CoerceValueCore(TValue value)
		{
			return CoercionMode.CoerceValue<TValue, TOffset>(this, value);
		}

		/// <summary>
		/// Commits an update to the given value.
		/// </summary>
		protected override void CommitValueChange()
		{
			base.CommitValueChange();
			// Text is committed only when the interactor reports pending edits. This keeps an
			// unchanged box from reparsing, and possibly rounding, its own formatted text.
			if (Interactor.CommitRequired)
				CommitTextChange(Interactor.Text);
		}

		/// <summary>
		/// Cancels pending value updates to the specified value.
		/// </summary>
		protected override void CancelValueChange()
		{
			// The value may be unchanged after a cancel, which would raise no change notification.
			// The explicit refresh below discards the typed text.
			base.CancelValueChange();
			// This is required because the value doesn't necessarily change during Cancellation to refresh the
			// value of the text box.
			InvalidateFormattedValue();
		}

		/// <summary>
		/// Called whenever the <see cref="NumericControl{TValue,TOffset}.CoercedValue"/> has changed.
		/// This method is not guaranteed to be called if the property value does not also
		/// change from the old value.
		/// </summary>
		/// <param name="oldValue">The old, coerced value.</param>
		/// <param name="newValue">The new, coerced value.</param>
		protected override void OnCoercedValueChanged(TValue oldValue, TValue newValue)
		{
			base.OnCoercedValueChanged(oldValue, newValue);
			InvalidateFormattedValue();
		}

		/// <summary>
		/// Raises the <see cref="NumericControl{TValue,TOffset}.IntervalChanged"/> event.
		/// </summary>
		/// <param name="oldValue">The old interval.</param>
		/// <param name="newValue">The new interval.</param>
		protected override void OnIntervalChanged(TOffset oldValue, TOffset newValue)
		{
			base.OnIntervalChanged(oldValue, newValue);
			// A new interval can change which values coercion allows, so the current value is
			// re-coerced.
			InvalidateCoercedValue();
		}

		/// <summary>
		/// Handles the event raised when ValueInput receives focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			if (SelectOnFocus && ValueInput != null)
			{
				ValueInput.SelectionStart = 0;
				// Text that is null selects nothing instead of throwing.
				ValueInput.SelectionLength = ValueInput.Text != null ? ValueInput.Text.Length : 0;
			}
			base.OnGotFocus(e);
		}
		#endregion

		#region Non-Overrides

		/// <summary>
		/// Fetches a set of numeric operations to perform against the TValue and TOffset specializations.
		/// </summary>
		/// <returns></returns>
		private static INumericTextBaseOperations<TValue> GetNumericTextBaseOperations()
		{
            // The operations type is built at run time for TValue. The guard reports data types
            // that NumericTextBaseOperations cannot be made for.
            Func<INumericTextBaseOperations<TValue>> opsMaker = NationalInstruments.Data.Descriptors.GenericMemberUtility.CreateTypeMaker<INumericTextBaseOperations<TValue>>(typeof(NumericTextBaseOperations<,>)).Make(typeof(TValue));
            DalneLix.GuardValue(opsMaker, "TData").Satisfies(opsMaker != null, "Data type {0} does not support required numeric operations for {1}.", typeof(TValue), typeof(NumericTextBase<TValue, TOffset>).Name);
            INumericTextBaseOperations<TValue> ops = opsMaker();
			return ops;
		}

		private void IncrementOnClick(object sender, RoutedEventArgs args)
		{
			// A button click steps by one interval, using the same path as interactive changes.
			IncrementByMultiple(1, PropertyChangeSource.Interactive);
		}

		private void DecrementOnClick(object sender, RoutedEventArgs args)
		{
			IncrementByMultiple(-1, PropertyChangeSource.Interactive);
		}

		#region Template methods
		[SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeIncrementButton(ButtonBase oldIncrementButton, ButtonBase newIncrementButton)
		{
			// Either button may be absent from the template. A null part is skipped, and clicks
			// are simply not available.
			oldIncrementButton.IfNotNull(e => e.Click -= IncrementOnClick);
			newIncrementButton.IfNotNull(e => e.Click += IncrementOnClick);
		}

		[SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeDecrementButton(ButtonBase oldDecrementButton, ButtonBase newDecrementButton)
		{
			oldDecrementButton.IfNotNull(e => e.Click -= DecrementOnClick);
			newDecrementButton.IfNotNull(e => e.Click += DecrementOnClick);
		}

		private void InitializeTemplateParts()
		{
			// The text box may be null if the template has no PART_ValueInput. Formatting still
			// runs so FormattedValue stays current.
			Interactor.ValueInput = ValueInput;
			InvalidateFormattedValue();
		}
		#endregion

		#region ValueChanged Shims
		private static bool MinimumValidate(object value)
		{
			return NumericRangeHelper<TValue>.ValidateMinimumOrMaximum(value, checkNull: true);
		}

		private static bool MaximumValidate(object value)
		{
			return NumericRangeHelper<TValue>.ValidateMinimumOrMaximum(value, checkNull: true);
		}
		#endregion

		#region PropertyChanged Shims
		private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			target.OnRangeChanged((Range<TValue>)e.OldValue, (Range<TValue>)e.NewValue);
		}

		/// <summary>
		/// Called when the <see cref="Range"/> property changes.
		/// </summary>
		/// <param name="oldValue">The old range.</param>
		/// <param name="newValue">The new range.</param>
		protected virtual void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
		{
			OnRangeChanged();
		}

		private static void MinimumChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			// The reverting SetValue below re-enters this callback. The flag makes that nested
			// call return at once, so the restored old value is not validated again and
			// OnMinimumChanged is not raised for it.
			if (target._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL)
				return;

			object newValue = e.NewValue;
			if (!MinimumValidate(newValue))
			{
				// The old value is restored before the guard reports the invalid value, so the
				// property is left at its last valid value.
				target._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL = true;
				target.SetValue(MinimumProperty, e.OldValue);
				target._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL = false;
				DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Minimum'.", new object[] { newValue });
			}
			target.OnMinimumChanged();
		}

		private static void MaximumChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			// This uses the same re-entrancy guard as Minimum. The flag is cleared right after the
			// revert, so later genuine changes are still validated.
			if (target._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL)
				return;

			object newValue = e.NewValue;
			if (!MaximumValidate(newValue))
			{
				target._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL = true;
				target.SetValue(MaximumProperty, e.OldValue);
				target._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL = false;
				DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Maximum'.", new object[] { newValue });
			}
			target.OnMaximumChanged();
		}

		private static void ButtonsLocationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			// This uses the same revert-then-report pattern, applied to undefined enum values of
			// HorizontalLocation.
			if (target._privateBackingFieldForProperty_ButtonsLocation_RevertingDependencyPropertyChange_SL)
				return;

			object newValue = e.NewValue;
			if (!DependencyPropertyCallbacks.IsValidEnum<HorizontalLocation>(newValue))
			{
				target._privateBackingFieldForProperty_ButtonsLocation_RevertingDependencyPropertyChange_SL = true;
				target.SetValue(ButtonsLocationProperty, e.OldValue);
				target._privateBackingFieldForProperty_ButtonsLocation_RevertingDependencyPropertyChange_SL = false;
				DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'ButtonsLocation'.", new object[] { newValue });
			}
		}

		private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			target.OnInteractionModeChanged();
		}

		private static void CoercionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (NumericTextBase<TValue, TOffset>)d;
			target.OnCoercionModeChanged();
		}

		private void OnRangeChanged()
		{
			// The coerced value is re-evaluated against the new range first, and then the helper
			// is notified.
			InvalidateCoercedValue();
			_minMaxHelper.Value.OnRangeChanged();
		}

		private void OnMinimumChanged()
		{
			_minMaxHelper.Value.OnMinOrMaxChanged();
		}
	
		private void OnMaximumChanged()
		{
			_minMaxHelper.Value.OnMinOrMaxChanged();
		}
        
		private void OnCoercionModeChanged()
		{
			// A different coercion mode can map the same raw value to a different result, so the
			// value is re-coerced.
			InvalidateCoercedValue();
		}
		
		private void OnInteractionModeChanged()
		{
			var interactionMode = InteractionMode;
			// Each enabled behavior follows its own flag in InteractionMode.
			this.IsKeyboardIncrementDecrementEnabled = (interactionMode).HasFlag(NumericTextBoxInteractionModes.ArrowKeys);
			IsScrollWheelIncrementDecrementEnabled = interactionMode.HasFlag(NumericTextBoxInteractionModes.ScrollWheel);
			// Read-only is set only when the mode equals ReadOnly exactly. If ReadOnly is combined
			// with other flags, the box stays editable.
			IsReadOnly = interactionMode == NumericTextBoxInteractionModes.ReadOnly;
		}
		#endregion

		#region Text Parsing
		/// <summary>
		/// A successful parse is applied as an interactive change, so it goes through the same
		/// coercion as button and key input.
		/// </summary>
		internal void CommitTextChange(String formattedValue)
		{
			TValue outResult;
			if (TryParseFormattedValue(formattedValue, out outResult))
				ChangeValue(outResult, PropertyChangeSource.Interactive);

			// The text is reformatted even when parsing fails. Unparsable input is therefore
			// replaced by the current coerced value instead of being left in the box.
			InvalidateFormattedValue(); // visually commits the committed value
		}

		private static Boolean TryGetExponent(String input, out String remainingInput, out Int32 exponent)
		{
			String exponentSection;
			ConversionUtility.Separate(input, "e", out remainingInput, out exponentSection);

			// If there is no parsable integer after the "e", this returns false and the caller
			// keeps the original input.
			return Int32.TryParse(exponentSection, out exponent);
		}

		private Boolean TryParseFormattedValueDirect(String input, out TValue result)
		{
			Boolean overflow;
			return TryParseFormattedValueDirect(input, out result, out overflow);
		}

		/// <summary>
		/// Only FormatException and OverflowException are turned into a false result. Any other
		/// exception from ParseFormattedValue propagates to the caller.
		/// </summary>
		private Boolean TryParseFormattedValueDirect(String input, out TValue result, out Boolean overflow)
		{
			try
			{
				result = ParseFormattedValue(input);
				overflow = false;
				return true;
			}
			catch (FormatException)
			{
				result = default(TValue);
				overflow = false;
				return false;
			}
			catch (OverflowException)
			{
				result = default(TValue);
				overflow = true;
				return false;
			}
		}

		private Boolean TryParseExponentialFormattedValue(String input, NumberFormatInfo numberInfo, out TValue result, out String updatedInput, out Boolean overflow)
		{
			Int32 exponent = 0;
			String remainingInput = null;

			// The exponent is split out only for data types that are not continuous and when
			// HandleExponentialInput allows it. Otherwise the input passes through unchanged and
			// is parsed directly.
			Boolean exponentFound = !_ops.IsContinuousDataType && HandleExponentialInput && TryGetExponent(input, out remainingInput, out exponent);

			updatedInput = exponentFound
				? ProcessExponentialFormattedValue(remainingInput, numberInfo, exponent)
				: input;

			return TryParseFormattedValueDirect(updatedInput, out result, out overflow);
		}

		private Boolean TryParseDecimalFormattedValue(String input, NumberFormatInfo numberInfo, out TValue result)
		{
			String wholeSection, fractionSection;
			
			ConversionUtility.Separate(input, numberInfo.NumberDecimalSeparator, out wholeSection, out fractionSection);

            // A whole part that is empty or only a sign is treated as "0". This lets ".7" and
            // "-.7" parse, giving 1 and -1 after rounding.
            if (wholeSection.Length == 0 || wholeSection.OrdinalEqual(numberInfo.PositiveSign, true) || wholeSection.OrdinalEqual(numberInfo.NegativeSign, true))
				wholeSection = "0";

			result = default(TValue);

			// Rounding applies only when there is a fractional section and the whole part parses
			// on its own. Text with no fraction returns false here.
			if (!_ops.IsContinuousDataType && fractionSection.Length > 0 && TryParseFormattedValueDirect(wholeSection, out result))
			{
				// Only the first fractional digit decides the rounding. "2.49" gives 2, "2.5"
				// gives 3 and "-2.5" gives -3.
				if (ShouldCharacterCauseRoundingAwayFromZero(fractionSection[0]))
				{
                    // The direction comes from the leading negative sign of the full input, not
                    // from the parsed whole value. This matters because "-0.7" has a whole part of
                    // 0.
                    Boolean negativeValue = input.OrdinalStartsWith(numberInfo.NegativeSign, true);
					result = _ops.OffsetByOneIfSupported(result, !negativeValue);
				}

				return true;
			}

			result = default(TValue);
			return false;
		}

		internal Boolean TryParseFormattedValue(String formattedValue, out TValue result)
		{
			// Parsing is tried in a fixed order: direct parse, then exponent form, then decimal
			// rounding, then clamping on overflow. Null, empty or whitespace-only text fails
			// before any parse is attempted, and the result is default(TValue).
			String trimmedInput = ConversionUtility.RemoveWhitespace(formattedValue ?? String.Empty);

			if (trimmedInput.Length == 0)
			{
				result = default(TValue);
				return false;
			}

			// Text the derived parser already accepts is returned unchanged and never reaches the
			// rounding or exponent paths below.
			if (TryParseFormattedValueDirect(trimmedInput, out result))
				return true;

			Boolean overflow;
			String updatedInput;
			NumberFormatInfo numberInfo = CultureInfo.CurrentCulture.NumberFormat;

			// When no exponent is found, updatedInput is the trimmed input itself. The decimal
			// step below then always works on the best available text.
			if (TryParseExponentialFormattedValue(trimmedInput, numberInfo, out result, out updatedInput, out overflow))
				return true;

			// This step handles fractional text for data types that are not continuous. For
			// example, "12.7" becomes 13 and "12.3" becomes 12.
			if (TryParseDecimalFormattedValue(updatedInput, numberInfo, out result))
				return true;

			// The overflow flag comes only from the exponent step's direct parse. The result is
			// clamped to the bounds of Range, not to the Minimum and Maximum properties.
			if (overflow)
			{
				// The sign is read from the trimmed original text, so "-1e999" clamps to
				// Range.Minimum and "1e999" clamps to Range.Maximum.
				Boolean negativeValue = trimmedInput.OrdinalStartsWith(numberInfo.NegativeSign, true);
				// Range is used here, so the clamp follows the range object even where Minimum and
				// Maximum are exposed separately.
				result = negativeValue ? Range.Minimum : Range.Maximum;
				return true;
			}

			result = default(TValue);
			return false;
		}
		#endregion


		void INumericTextBaseInteractorTarget.CommitValueChange()
		{
			CommitValueChange();
		}

		#endregion
    }
}
