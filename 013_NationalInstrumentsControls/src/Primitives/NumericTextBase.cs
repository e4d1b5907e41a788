using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using ConversionUtility = NationalInstruments.Controls.Internal.ConversionUtility;
using DependencyPropertyCallbacks = NationalInstruments.Controls.Internal.DependencyPropertyCallbacks;
using Validation = NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The base class for controls that accept typed text input.
    /// </summary>
    /// <typeparam name="TValue">The type of the value processed by the control.</typeparam>
    /// <typeparam name="TOffset">The type of the interval tracked by the control.</typeparam>
    [TemplatePart(Name = "PART_ValueInput", Type = typeof(TextBox))]
    public abstract class NumericTextBase<TValue, TOffset> : NumericControl<TValue, TOffset>, INumericTextBaseInteractorTarget, IValueProviderTarget
    {
        private static INumericTextBaseOperations<TValue> _textBaseOperations;

        private readonly ScopedFlag _currentlySettingValue = new ScopedFlag("Setting Value");

        /// <summary>Identifies the <see cref="P:NationalInstruments.Controls.Primitives.NumericTextBase`2.Range" /> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RangeProperty;

        private static readonly DependencyPropertyKey FormattedValuePropertyKey;

        /// <summary>
        /// Identifies the <see cref="P:NationalInstruments.Controls.Primitives.NumericTextBase`2.FormattedValue" /> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty FormattedValueProperty;

        /// <summary>
        ///  Identifies the <see cref="!:NationalInstruments.Controls.Primitives.NumericTextBase(?).ButtonsLocation" /> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ButtonsLocationProperty;

        /// <summary>Identifies the <see cref="P:NationalInstruments.Controls.Primitives.NumericTextBase`2.CoercionMode" /> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CoercionModeProperty;

        /// <summary>
        ///  Identifies the <see cref="!:NationalInstruments.Controls.Primitives.NumericTextBase(?).TextAlignment" /> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty TextAlignmentProperty;

        /// <summary>Identifies the <see cref="P:NationalInstruments.Controls.Primitives.NumericTextBase`2.SelectOnFocus" /> dependency property.</summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty SelectOnFocusProperty;

        private readonly NumericTextBaseInteractor _privateBackingFieldForProperty_Interactor;

        private TextBox _privateBackingFieldForProperty_ValueInput;

        /// <summary>Initializes a new instance of the NumericTextBase class.</summary>
        protected NumericTextBase()
        {
            _privateBackingFieldForProperty_Interactor = new NumericTextBaseInteractor(this);
        }

        /// <summary>Returns the string of the value converted using the current culture.</summary>
        /// <param name="value">The value to format.</param>
        /// <returns>The formatted value.</returns>
        protected abstract string FormatValue(TValue value);

        /// <summary>Converts the given string of the value to a value using the current culture.</summary>
        /// <exception cref="FormatException">The value string was not recognized as a valid value.</exception>
        /// <exception cref="OverflowException">The value string represents a number outside the range of the value.</exception>
        /// <param name="input">A string of the value to parse.</param>
        /// <returns>The parsed value.</returns>
        protected abstract TValue ParseFormattedValue(string input);

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The previous part is captured before the field is replaced so OnValueInputChanged
            // receives both the old and new text boxes.
            var oldValueInput = ValueInput;
            _privateBackingFieldForProperty_ValueInput = this.GetTemplateChild("PART_ValueInput") as TextBox;

            InitializeValueInput(oldValueInput, ValueInput);

            InitializeTemplateParts();
        }

        /// <summary>Gets the range of values accepted as valid entries.</summary>
        /// <returns>The range of values accepted as valid udpates to <see cref="P:NationalInstruments.Controls.NumericControl`2.DesiredValue" />. The default is the entire range of values.</returns>
        protected sealed override Range<TValue> ActualRange => Range;

        /// <summary>
        /// Gets a value indicating whether the control should apply continuous coercions to the formatted
        /// value.
        /// </summary>
        /// <remarks>
        /// This property is useful for specifying a special behavior for double-precision floating-point
        /// (double) types, or for all floating point types.
        /// </remarks>
        /// <returns>Value indicating whether continuous coercions should apply.</returns>
        protected virtual bool IsContinuousDataType => TextBaseOperations.IsContinuousDataType;

        /// <summary>Invalidates the formatted value.</summary>
        protected virtual void InvalidateFormattedValue()
        {
            // FormattedValue is set first so the interactor text matches the property after both
            // steps.
            FormattedValue = FormatValue(CoercedValue);
            Interactor.Text = FormattedValue;
        }

        /// <summary>
        /// Gets a value indicating whether the control interprets user input with the letter 'e' as exponential
        /// notation.
        /// </summary>
        /// <remarks>
        /// The value of this property must not change after the control is loaded.
        /// </remarks>
        /// <returns>
        /// Value indicating whether the control will interpret user input with the letter 'e' as exponential notation.
        /// Value of <see langword="true" /> indicates that the control will interpret user input with the letter 'e' as
        /// exponential notation; <see langword="false" /> indicates that the control will interpret user input with the
        /// letter 'e' as a typical character.
        /// </returns>
        protected virtual bool HandleExponentialInput => true;

        /// <summary>
        /// Indicates whether the input value's fractional part, combined with extra information about the last
        /// integral character, should cause the input value to round away from zero.
        /// </summary>
        /// <param name="lastIntegralCharacter">
        /// The last character of the value's integral part string representation.
        /// </param>
        /// <param name="fractionalCharacters">
        /// A string representation of the value's fractional part.
        /// </param>
        /// <returns>
        /// <see langword="true" /> indicates the fraction should cause the input to round up; <see langword="false" />
        /// indicates the input should be rounded down (or unchanged).
        /// </returns>
        protected virtual bool ShouldCharacterCauseRoundingAwayFromZero(
            char lastIntegralCharacter,
            string fractionalCharacters)
        {
            // Callers pass a non-empty fraction; the decimal path only calls this when
            // fractionalSignificand.Length > 0. Only the first fractional digit decides unless it
            // is '5' (or any character outside 0-4 and 6-9).
            char c = fractionalCharacters[0];
            switch (c)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                    return false;

                case '6':
                case '7':
                case '8':
                case '9':
                    return true;

                default:
                    // Trailing zeros are dropped so "2.500" still counts as an exact half, while
                    // "2.51" (trimmed length 2) is above half and rounds away from zero.
                    if (fractionalCharacters.TrimEnd('0').Length > 1)
                    {
                        return true;
                    }

                    // Exact half rounds to even: "2.5" keeps 2 because '2' is even, and "3.5"
                    // rounds away to 4 because '3' is odd.
                    switch (lastIntegralCharacter)
                    {
                        case '1':
                        case '3':
                        case '5':
                        case '7':
                        case '9':
                            return true;
                    }

                    return false;
            }
        }

        /// <inheritdoc />
        protected override TValue GetMultipleIncrementValue(TValue value, int multiple)
        {
            return CoercionMode.GetMultipleIncrementValue(this, value, multiple);
        }

        /// <inheritdoc />
        protected override TValue CoerceValueCore(TValue value)
        {
            return CoercionMode.CoerceValue(this, value);
        }

        /// <inheritdoc />
        protected override void CommitValueChange()
        {
            // This guard stops re-entry. A nested call while the flag is set does nothing.
            if (!_currentlySettingValue.IsSet)
            {
                using (_currentlySettingValue.SetFlag())
                {
                    // During this call, the interactor might be told to commit text, which can push a new DesiredValue,
                    // which creates an infinite loop if we're not careful to guard against it.
                    base.CommitValueChange();

                    // Text still pending in the box is committed after the base commit, so typed
                    // input is not lost when a commit is requested from outside the text box.
                    if (Interactor.CommitRequired)
                    {
                        CommitTextChange(Interactor.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Called by <see cref="CommitTextChange" /> to modify the final value to be committed.
        /// </summary>
        /// <param name="newValue">The value that will be committed.</param>
        /// <returns>The value to change <see cref="DesiredValue" /> to.</returns>
        protected virtual TValue OnCommitValue(TValue newValue)
        {
            return newValue;
        }

        /// <inheritdoc />
        protected override void CancelValueChange()
        {
            base.CancelValueChange();
            // In rare cases the element may not be loaded at this time, for example if TextBox.Text is updated
            // before the template changes. KeyDown, Pasted, etc updates the UI manually if necessary but a
            // DependencyPropertyChanged won't be fired since the WPF element will not be referenced by this control yet.
            InvalidateFormattedValue();
        }

        /// <inheritdoc />
        protected override bool IsChangePending => Interactor.CommitRequired;

        /// <inheritdoc />
        protected override void OnCoercedValueChanged(TValue oldValue, TValue newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);
            InvalidateFormattedValue();
        }

        /// <inheritdoc />
        protected override void OnIntervalChanged(TOffset oldValue, TOffset newValue)
        {
            base.OnIntervalChanged(oldValue, newValue);
            // A new interval can change how the coerced value is snapped, so coercion is
            // recomputed.
            InvalidateCoercedValue();
        }

        /// <summary>
        /// Invoked whenever the effective value of the <see cref="ValueInput" /> property becomes invalid or
        /// new.
        /// </summary>
        /// <param name="oldValueInput">The old ValueInput.</param>
        /// <param name="newValueInput">The new ValueInput.</param>
        protected virtual void OnValueInputChanged(TextBox oldValueInput, TextBox newValueInput)
        {
            if (newValueInput != null)
            {
                // Keeps at most 10 undo steps per text box.
                newValueInput.UndoLimit = 10;

                // The increment and decrement gestures are bound on the text box itself, so they
                // work while it has keyboard focus.
                BindCommand(newValueInput, ControlCommands.DecrementCommand, DecrementGestures);
                BindCommand(newValueInput, ControlCommands.IncrementCommand, IncrementGestures);
            }
        }

        /// <inheritdoc />
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new NumericTextBaseAutomationPeer(this);
        }

        /// <inheritdoc />
        string IValueProviderTarget.Value { get { return FormattedValue; } set { CommitTextChange(value); } }

        /// <summary>
        /// Gets the operations for TValue type manipulations.
        /// </summary>
        internal static INumericTextBaseOperations<TValue> TextBaseOperations
        {
            get
            {
                // The cache is static in a generic type, so each closed TValue/TOffset pair keeps
                // its own instance. It is created on first use.
                if (_textBaseOperations == null)
                {
                    // The double and int cases are built directly. Other types go through the
                    // generic type maker.
                    if (NumericControlInteractor.MatchesGenericMakerSpecialization<TValue, TOffset>(typeof(double), typeof(double), typeof(DoubleDescriptor)))
                    {
                        _textBaseOperations = new NumericTextBaseOperations<double, double, DoubleDescriptor>().AssertType<INumericTextBaseOperations<TValue>>();
                    }
                    else if (NumericControlInteractor.MatchesGenericMakerSpecialization<TValue, TOffset>(typeof(int), typeof(int), typeof(Int32Descriptor)))
                    {
                        _textBaseOperations = new NumericTextBaseOperations<int, int, Int32Descriptor>().AssertType<INumericTextBaseOperations<TValue>>();
                    }
                    else
                    {
                        var maker = DataInfrastructure.Descriptors.GenericMemberUtility.CreateTypeMaker<INumericTextBaseOperations<TValue>>(typeof(NumericTextBaseOperations<,,>)).Make(typeof(TValue), typeof(TOffset));
                        // Throws when TValue/TOffset has no matching operations implementation.
                        // This check happens before the maker is invoked.
                        Validation.GuardValue(maker, "TValue")
                            .Satisfies(maker != null, "Data type {0} does not support required numeric operations for {1}.", typeof(TValue), typeof(NumericTextBase<TValue, TOffset>).Name);
                        _textBaseOperations = maker();
                    }
                }

                return _textBaseOperations;
            }
        }

        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(NumericTextBase<TValue, TOffset>));
        }

        /// <summary>
        /// Invoked whenever the coercion mode changed.
        /// </summary>
        private void OnCoercionModeChanged()
        {
            InvalidateCoercedValue();
        }

        /// <summary>
        /// Reads the given string and commits the value provided by it.
        /// </summary>
        /// <param name="formattedValue">A string of the value to parse.</param>
        internal void CommitTextChange(string formattedValue)
        {
            TValue newValue;
            if (TryParseFormattedValue(formattedValue, out newValue))
            {
                TValue value = OnCommitValue(newValue);
                ChangeValue(value, PropertyChangeSource.Interactive);
            }

            // Runs whether or not the parse succeeded, so text that fails to parse is replaced by
            // the current value.
            InvalidateFormattedValue();
        }

        /// <summary>
        /// Splits on "e". Fails when the exponent part is not an int, so "12e" and "e5" are not
        /// treated as exponential input.
        /// </summary>
        internal static bool TryGetExponent(string input, out string remainingInput, out int exponent)
        {
            string exponentInput;
            ConversionUtility.Separate(input, "e", out remainingInput, out exponentInput);
            return int.TryParse(exponentInput, out exponent);
        }

        private static string ProcessExponentialFormattedValue(string input, NumberFormatInfo numberInfo, int exponent)
        {
            string result;

            // Delta-shifting a number by an exponent, performed digit-wise for arbitrary precision, is a matter of
            // separating the significand from the input, shifting the included decimal point (inserting 0s as
            // necessary), then recombing the number into a string.

            // A non-negative exponent shifts the decimal point to the right. The result is equivalent to appending
            // 0s after the significand.
            //
            // For example, if x = 123.456 and exponent = 5:
            // x * 10^exponent = 12345600
            // x = 12345600

            // A negative exponent shifts the decimal point to the left. The result is a bit more complicated,
            // because the sign (+/-) of the significand must come before the 0s that must be inserted.
            //
            // For example, if x = -123.456 and exponent = -5:
            // x * 10^exponent = -0.00123456
            // x = -.00123456
            string numberDecimalSeparator = numberInfo.NumberDecimalSeparator;
            string numberSignificand;
            string fractionalSignificand;
            ConversionUtility.Separate(input, numberDecimalSeparator, out numberSignificand, out fractionalSignificand);

            if (exponent >= 0)
            {
                // An exponent equal to the fraction length needs no zeros and no separator:
                // "12.34" with 2 becomes "1234".
                if (exponent >= fractionalSignificand.Length)
                {
                    // The significand needs 0s appended to complete the shift, and there is no decimal point to
                    // insert.
                    // For example, "12.34" with an exponent of 4 becomes "123400".
                    string appendedPlaceholderZeros = new string('0', exponent - fractionalSignificand.Length);
                    result = numberSignificand + fractionalSignificand + appendedPlaceholderZeros;
                }
                else
                {
                    // The significand only needs a decimal point inserted to complete the shift; there are enough
                    // digits after the decimal point.
                    // For example, "12.345" with an exponent of 2 becomes "1234.5".
                    string result1 = fractionalSignificand.Substring(0, exponent);
                    string result2 = fractionalSignificand.Substring(exponent);
                    result = numberSignificand + result1 + numberDecimalSeparator + result2;
                }
            }
            else
            {
                // Invert sign for easier math
                exponent = -exponent;
                // Separate the sign (+/-) from the significand.
                // For example, "+12.345" would have a significand of "12" and a sign of "+".
                // Note that the fractionalSignificand does not have the sign in it. The sign applies to the entire
                // numberSignificand + fractionalSignificand.
                int firstDigitIndex = numberSignificand.IndexOf(char.IsDigit);
                if (firstDigitIndex < 0)
                {
                    firstDigitIndex = numberSignificand.Length;
                }
                string sign = numberSignificand.Substring(0, firstDigitIndex);
                numberSignificand = numberSignificand.Substring(firstDigitIndex);
                if (exponent >= numberSignificand.Length)
                {
                    // The significand needs 0s appended as well as a decimal point inserted to complete the shift,
                    // but in the opposite direction of what might be expected.
                    // For example, "12.345" with an exponent of -4 becomes ".0012345".
                    string appendedPlaceholderZeros = new string('0', exponent - numberSignificand.Length);
                    // The sign goes before the separator and padding. For example "-12.345" with
                    // -4 gives sign "-", significand "12", two zeros, and the result "-.0012345".
                    result = sign + numberDecimalSeparator + appendedPlaceholderZeros + numberSignificand + fractionalSignificand;
                }
                else
                {
                    // The significand only needs a decimal point inserted to complete the shift; there are enough
                    // digits before the decimal point.
                    // For example, "12.345" with an exponent of -2 becomes ".12345".
                    int index = numberSignificand.Length - exponent;
                    string result1 = numberSignificand.Substring(index);
                    result = sign + numberSignificand.Substring(0, index) + numberDecimalSeparator + result1 + fractionalSignificand;
                }
            }

            return result;
        }

        private bool TryParseFormattedValueDirect(string input, out TValue result)
        {
            bool overflow;
            return TryParseFormattedValueDirect(input, out result, out overflow);
        }

        private bool TryParseFormattedValueDirect(string input, out TValue result, out bool overflow)
        {
            bool success;
            try
            {
                result = ParseFormattedValue(input);
                success = true;
                overflow = false;
            }
            catch (FormatException)
            {
                result = default(TValue);
                success = false;
                overflow = false;
            }
            catch (OverflowException)
            {
                result = default(TValue);
                success = false;
                overflow = true;
            }

            return success;
        }

        /// <summary>
        /// Tries to parse a value out of an exponential input string (a string with the letter 'e' in it).
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="numberInfo">The number format information for the current locale.</param>
        /// <param name="result">The parsed result value.</param>
        /// <param name="updatedInput">Returns the transformed input value, since out parameters can't be read.</param>
        /// <param name="overflow">
        /// Indicates whether the string value exceeded the bounds of the value's data descriptor's limits.
        /// Value of <see langword="true" /> indicates an overflow occurred; <see langword="false" /> indicates that
        /// either no overflow or no failure occurred.
        /// </param>
        /// <returns>
        /// Indicates whether a value could be parsed from the input string.
        /// </returns>
        private bool TryParseExponentialFormattedValue(string input, NumberFormatInfo numberInfo, out TValue result, out string updatedInput, out bool overflow)
        {
            int exponent = 0;
            string significand = null;
            // The digit-wise shift applies only to non-continuous types. For continuous types, and
            // for input without a parseable exponent, the input goes unchanged to
            // ParseFormattedValue.
            bool matchesGraphicalExponent =
                !IsContinuousDataType &&
                HandleExponentialInput &&
                TryGetExponent(input, out significand, out exponent);

            // The expanded string is also returned so the decimal step can round it. For example
            // "1.25e1" becomes "12.5", which rounds to 12 for an integer type.
            updatedInput = matchesGraphicalExponent
                ? ProcessExponentialFormattedValue(significand, numberInfo, exponent)
                : input;

            return TryParseFormattedValueDirect(updatedInput, out result, out overflow);
        }

        private bool TryParseDecimalFormattedValue(string input, NumberFormatInfo numberInfo, out TValue result)
        {
            string integralSignificand;
            string fractionalSignificand;
            ConversionUtility.Separate(input, numberInfo.NumberDecimalSeparator, out integralSignificand, out fractionalSignificand);

            // Try to remove the sign or the decimal point and parse again. (If there was no sign or decimal point,
            // there's no sense in this since that removal doesn't change anything. -- If there was an incorrect character
            // somewhere, this is not going to fix it, either. When there is just the sign or decimal point, though,
            // this will parse correctly (for example, "-" becomes "0" or "." becomes "0", which parse correctly).
            if (integralSignificand.Length == 0 || integralSignificand.OrdinalEqual(numberInfo.PositiveSign) || integralSignificand.OrdinalEqual(numberInfo.NegativeSign))
            {
                integralSignificand = "0";
            }

            // Only integer-like types reach rounding. Continuous and composite types need
            // ParseFormattedValue to accept the fraction itself, and there is no fraction to round
            // when it is empty.
            if (!IsContinuousDataType &&
                !TextBaseOperations.IsCompositeDataType &&
                fractionalSignificand.Length > 0 &&
                TryParseFormattedValueDirect(integralSignificand, out result))
            {
                if (ShouldCharacterCauseRoundingAwayFromZero(
                    integralSignificand[integralSignificand.Length - 1],
                    fractionalSignificand))
                {
                    // The sign comes from the full input because an integral part such as "-0"
                    // parses to 0 and loses it. The check is ordinal, ignores case and skips
                    // leading whitespace.
                    bool isNegative = input.TrimStart().OrdinalStartsWith(numberInfo.NegativeSign, true);
                    // Offsets one step away from zero, upward for positive input and downward for
                    // negative input.
                    result = TextBaseOperations.TryOffsetByOne(result, !isNegative);
                }

                return true;
            }

            result = default(TValue);
            return false;
        }

        /// <summary>
        /// Tries to parse a value out of the input string, given the culture number format.
        /// </summary>
        /// <param name="formattedValue">The input string.</param>
        /// <param name="result">The parsed result value.</param>
        /// <returns>
        /// Indicates whether a value could be parsed from the input string.
        /// </returns>
        internal bool TryParseFormattedValue(string formattedValue, out TValue result)
        {
            // Null is treated as empty. Empty or whitespace-only input fails and yields
            // default(TValue).
            string formattedValueTrimmed = ConversionUtility.RemoveWhitespace(formattedValue ?? string.Empty);
            if (formattedValueTrimmed.Length == 0)
            {
                result = default(TValue);
                return false;
            }

            // Tries the text as typed first, then with all whitespace removed, before falling back
            // to the exponent and rounding paths.
            if (TryParseFormattedValueDirect(formattedValue, out result) ||
                TryParseFormattedValueDirect(formattedValueTrimmed, out result))
            {
                return true;
            }

            var numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            // The extended parse also runs on the raw text first and then on the trimmed text, so
            // embedded whitespace never blocks a parse that can succeed without it.
            return TryParseFormattedValueExtended(formattedValue, numberFormat, out result) ||
                   TryParseFormattedValueExtended(formattedValueTrimmed, numberFormat, out result);
        }

        private bool TryParseFormattedValueExtended(string input, NumberFormatInfo numberInfo, out TValue result)
        {
            string negativeSign = numberInfo.NegativeSign;
            bool overflow;
            string updatedInput;
            if (TryParseExponentialFormattedValue(input, numberInfo, out result, out updatedInput, out overflow))
            {
                return true;
            }

            // updatedInput holds the exponent-expanded string when an exponent was recognized, and
            // otherwise the original input.
            if (TryParseDecimalFormattedValue(updatedInput, numberInfo, out result))
            {
                return true;
            }

            // An overflowing entry is clamped to the control's Range, not to the limits of the
            // type, and it is still committed. The overflow flag comes only from the exponential
            // parse attempt.
            if (overflow)
            {
                // The sign is checked after leading whitespace is skipped, so a leading space before the
                // negative sign still selects Range.Minimum.
                bool isNegative = input.TrimStart().OrdinalStartsWith(negativeSign, true);
                result = isNegative ? Range.Minimum : Range.Maximum;
                return true;
            }

            result = default(TValue);
            return false;
        }

        #region INumericTextBaseInteractorTarget Implementation

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void INumericTextBaseInteractorTarget.CommitValueChange()
        {
            CommitValueChange();
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void INumericTextBaseInteractorTarget.CommitTextChange(string formattedValue)
        {
            CommitTextChange(formattedValue);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void INumericTextBaseInteractorTarget.InvalidateFormattedValue()
        {
            InvalidateFormattedValue();
        }

        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NumericTextBase()
        {
            RangeProperty =
                DependencyProperty.Register("Range", typeof(Range<TValue>), typeof(NumericTextBase<TValue, TOffset>),
                    new PropertyMetadata(Default<TValue>.MaximumRange, RangeChangedShim));

            FormattedValuePropertyKey =
                DependencyProperty.RegisterReadOnly(
                    "FormattedValue",
                    typeof(string),
                    typeof(NumericTextBase<TValue, TOffset>),
                    new PropertyMetadata(null));

            FormattedValueProperty = FormattedValuePropertyKey.DependencyProperty;

            ButtonsLocationProperty =
                DependencyProperty.Register(
                    "ButtonsLocation",
                    typeof(HorizontalLocation),
                    typeof(NumericTextBase<TValue, TOffset>),
                    new PropertyMetadata(HorizontalLocation.Right),
                    DependencyPropertyCallbacks.IsValidEnum<HorizontalLocation>);

            CoercionModeProperty =
                DependencyProperty.Register(
                    "CoercionMode",
                    typeof(NumericCoercionMode),
                    typeof(NumericTextBase<TValue, TOffset>),
                    new UIPropertyMetadata(NumericCoercionMode.None, CoercionModeChangedShim, DependencyPropertyCallbacks.CoerceNullToNone<NumericCoercionMode>));

            TextAlignmentProperty =
                DependencyProperty.Register(
                    "TextAlignment",
                    typeof(TextAlignment),
                    typeof(NumericTextBase<TValue, TOffset>),
                    new PropertyMetadata(TextAlignment.Right, TextAlignmentChangedShim),
                    DependencyPropertyCallbacks.IsValidEnum<TextAlignment>);

            SelectOnFocusProperty =
                DependencyProperty.Register(
                    "SelectOnFocus",
                    typeof(bool),
                    typeof(NumericTextBase<TValue, TOffset>),
                    new PropertyMetadata(false));
        }

        /// <summary>Gets or sets the range of values accepted as valid entries.</summary>
        /// <returns>The range of values accepted as valid updates to <see cref="P:NationalInstruments.Controls.NumericControl`2.DesiredValue" />. The default is the entire range of values.</returns>
        public Range<TValue> Range
        {
            get { return (Range<TValue>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        /// <summary>Gets or sets the lower end of <see cref="Range"/> (the controls runtime's proxies set the ends one at a time).</summary>
        public TValue Minimum
        {
            get { return Range.Minimum; }
            set { Range = new Range<TValue>(value, Range.Maximum); }
        }

        /// <summary>Gets or sets the upper end of <see cref="Range"/>.</summary>
        public TValue Maximum
        {
            get { return Range.Maximum; }
            set { Range = new Range<TValue>(Range.Minimum, value); }
        }

        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericTextBase<TValue, TOffset>)d).OnRangeChanged((Range<TValue>)e.OldValue, (Range<TValue>)e.NewValue);
        }

        /// <summary>
        /// Invoked when the <see cref="Range" /> property changes.
        /// </summary>
        /// <param name="oldValue">The property's old value.</param>
        /// <param name="newValue">The property's new value.</param>
        protected virtual void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
        {
            OnRangeChanged();
        }

        /// <summary>
        /// Called when the <see cref="Range" /> property changes.
        /// </summary>
        private void OnRangeChanged()
        {
            InvalidateCoercedValue();
        }

        /// <summary>Gets the string of the value converted using the current culture.</summary>
        /// <returns>The string of the value converted using the current culture.</returns>
        public string FormattedValue { get { return (string)GetValue(FormattedValueProperty); } private set { SetValue(FormattedValuePropertyKey, value); } }

        /// <summary>Gets or sets the location of the increment and decrement buttons.</summary>
        /// <returns>One of the <see cref="T:NationalInstruments.Controls.HorizontalLocation" /> enumeration values.</returns>
        /// <exception cref="ArgumentException">Thrown when an unexpected value is set.</exception>
        public HorizontalLocation ButtonsLocation { get { return (HorizontalLocation)GetValue(ButtonsLocationProperty); } set { SetValue(ButtonsLocationProperty, value); } }

        /// <summary>Gets or sets how the control coerces and increments values when a boundary is hit or passed.</summary>
        /// <returns>One of the <see cref="T:NationalInstruments.Controls.NumericCoercionMode" /> values.</returns>
        public NumericCoercionMode CoercionMode { get { return (NumericCoercionMode)GetValue(CoercionModeProperty); } set { SetValue(CoercionModeProperty, value); } }

        private static void CoercionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericTextBase<TValue, TOffset>)d).OnCoercionModeChanged();
        }

        /// <summary>
        /// Gets or sets the position of the contents in the textbox.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Windows.TextAlignment" /> value describing the location of the textbox contents,
        /// such as <see cref="F:System.Windows.TextAlignment.Left" /> or <see cref="F:System.Windows.TextAlignment.Center" />.
        /// Default is <see cref="F:System.Windows.TextAlignment.Right" />.
        /// </returns>
        public TextAlignment TextAlignment { get { return (TextAlignment)GetValue(TextAlignmentProperty); } set { SetValue(TextAlignmentProperty, value); } }

        private static void TextAlignmentChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericTextBase<TValue, TOffset>)d;
        }

        /// <summary>Gets or sets a value indicating whether the current value is automatically selected when the control gains focus.</summary>
        /// <returns>Value of <see langword="true" /> indicates the current value is automatically selected when the control gains focus; <see langword="false" /> indicates that it does not. Default is <see langword="false" />.</returns>
        public bool SelectOnFocus { get { return (bool)GetValue(SelectOnFocusProperty); } set { SetValue(SelectOnFocusProperty, value); } }

        /// <summary>Gets the interactor that this object interacts with.</summary>
        /// <value>The interactor object.</value>
        internal NumericTextBaseInteractor Interactor => _privateBackingFieldForProperty_Interactor;

        /// <summary>Gets the element that receives text input from a user.</summary>
        /// <returns>
        /// The <see cref="T:System.Windows.Controls.TextBox" /> element that represents the textual input for the
        /// control.
        /// </returns>
        protected TextBox ValueInput => _privateBackingFieldForProperty_ValueInput;

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeValueInput(TextBox oldValueInput, TextBox newValueInput)
        {
            OnValueInputChanged(oldValueInput, newValueInput);
            UpdateValueInputReadOnly();
        }

        /// <summary>
        /// Gets whether text can be typed into the value input. The arrow keys, the scroll wheel
        /// and the buttons do not depend on it.
        /// </summary>
        protected virtual bool IsTextInputEnabled => true;

        /// <summary>
        /// Makes the value input refuse typing while text input is not enabled, and otherwise
        /// leaves its read-only state to the template.
        /// </summary>
        protected void UpdateValueInputReadOnly()
        {
            if (ValueInput == null)
            {
                return;
            }

            if (IsTextInputEnabled)
            {
                ValueInput.ClearValue(TextBox.IsReadOnlyProperty);
            }
            else
            {
                ValueInput.IsReadOnly = true;
            }
        }

        private void InitializeTemplateParts()
        {
            // Text is cleared before the new box is attached and then rebuilt from the coerced
            // value, so no stale text from the old template remains.
            Interactor.Text = null;
            Interactor.ValueInput = ValueInput;
            InvalidateFormattedValue();
        }
    }
}
