using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Compatibility.Primitives;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Scripting.Expressions;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// This change is to fix the SingleNumericControl where the input parameter is DynamicNumber value. i.e you need to parse correctly for a
    /// double input or an integer input or a complex input entered by the user and then pass the correct DynamicNumber to the input
    /// parameter on FP. The fix is done by deriving a numeric control from NumericTextBox of DynamicNumber.
    /// The major changes are in ParseFormattedValue, FormatValue, CoerceValueCore, ClipCoercedValue and some methods for performing delayed 
    /// initializations when there are sentinel values used for Min,Max or Increment value in the Range or Interval and Value properties. 
    /// </summary>
    public class NumericTextBoxDynamicNumber : NumericTextBox<DynamicNumber>
    {
        /// <summary>
        /// The default width is 80 device-independent units.
        /// </summary>
        public static readonly DependencyProperty TextBoxWidthProperty =
            DependencyProperty.Register("TextBoxWidth",
                typeof(double),
                typeof(NumericTextBoxDynamicNumber),
                new PropertyMetadata(80d));

        private bool _initialized;
        private bool _initializing;
        private bool _invalidState;

        /// <summary>
        /// Make closes this generic method over the runtime value type, which is used for both type
        /// arguments by CoerceValueCore, so coercion runs on the real numeric type inside the
        /// DynamicNumber.
        /// </summary>
        private static readonly IGenericMaker<Func<object, NumericTextBoxDynamicNumber, object>> _coerceMaker =
            GenericMemberUtility.CreateMethodMaker<object, NumericTextBoxDynamicNumber, object>(() => CoerceInput<object, object>(null, null));

        private static readonly IGenericMaker<Func<string, ValuePresenterArgs, ValueFormatter, DynamicNumber>> _parseMaker =
            GenericMemberUtility.CreateMethodMaker<string, ValuePresenterArgs, ValueFormatter, DynamicNumber>(
                () => ParseInput<object>(null, null, null));

        /// <summary>
        /// The zero is built from the descriptor type that Make supplies. GetZero never reads its
        /// argument, so only the type of the value passed in matters.
        /// </summary>
        private static readonly IGenericMaker<Func<object, DynamicNumber>> _zeroMaker =
            GenericMemberUtility.CreateMethodMaker<object, DynamicNumber>(
                () => GetZero<double, DoubleDescriptor>(0.0));

        private static readonly IGenericMaker<Func<bool>> _isContinuousTypeMaker =
            GenericMemberUtility.CreateMethodMaker<bool>(() => IsContinuousType<double, DoubleDescriptor>());

        /// <summary>
        /// The Constructor
        /// </summary>
        public NumericTextBoxDynamicNumber()
            : base()
        {
        }
        
        static NumericTextBoxDynamicNumber()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxDynamicNumber),
                new FrameworkPropertyMetadata(typeof(NumericTextBoxDynamicNumber)));
        }

        private static object CoerceInput<TValue, TOffset>(TValue value, NumericTextBoxDynamicNumber textBox)
        {
            // The coercion mode works on a typed control, so the text box is wrapped as one with
            // TValue and TOffset.
            var numericControl = new NumericTextBoxDynamicNumberForCoercion<TValue, TOffset>(textBox);
            return textBox.CoercionMode.CoerceValue(numericControl, value);
        }

        private static DynamicNumber ParseInput<TValue>(string input, ValuePresenterArgs args, ValueFormatter formatter)
        {
            return new DynamicNumber(formatter.Parse<TValue>(input, args));
        }

        private static DynamicNumber GetZero<TValue, TOperations>(TValue value)
            where TOperations : struct, IOpNumeric<TValue>
        {
            return new DynamicNumber(new TOperations().Zero);
        }

        private static bool IsContinuousType<TValue, TOperations>()
            where TOperations : struct, IDataTypeDescriptor<TValue>
        {
            // Only the descriptor type is tested. No value is involved.
            return new TOperations() is IOpContinuous<TValue>;
        }

        /// <summary>
        /// This method converts user input string in numeric box into a DynamicNumber value taking into acccount numeric types of Value, min,max and interval
        /// The unit symbols are trimmed off from the input before parsing. For the given parser, a method that is generic and corresponding to the datatype of the 
        /// datatype descriptor and a method is chosen to parse and create a DynamicNumber type that can be passed to the input DynamicNumber parameter on FP
        /// </summary>
        /// <param name="input">user input string</param>
        /// <returns>The new DynamicNumber that results from parsing</returns>
        protected override DynamicNumber ParseFormattedValue(string input)
        {
            input = NumericUnitDescription.TrimAnnotation(this, input);
            // When Value is null, the minimum decides which numeric type the text is parsed as.
            // Either Value or Range.Minimum must hold a non-null value here.
            var inputValueType = Value != null ? Value.Value.GetType() : Range.Minimum.Value.GetType();
            return _parseMaker.Make(inputValueType)(input, new ValuePresenterArgs(this, CultureInfo.CurrentCulture), ValueFormatter);
        }

        /// <summary>
        /// Converts a DynamicNumber value of any supported numeric type into a string for display on a string
        /// Smart formatting of strings is based on the Numeric Value Presentation contract
        /// </summary>
        /// <param name="value">DynamicNumber value</param>
        /// <returns>The string corresponding to a DynamicNumber. If the state is invalid an empty string is returned where the string is not used</returns>
        protected override string FormatValue(DynamicNumber value)
        {
            // In the invalid state, or for a null or sentinel value, the text is empty, but the
            // unit annotation is still applied to it.
            string str = (_invalidState || IsValueInvalid(value)) ? string.Empty : base.FormatValue(value);
            str = NumericUnitDescription.FormatWithAnnotation(this, str);
            return str;
        }

        /// <summary>
        /// Returns true if the DynamicNumber when rendered would produce a string that contains no characters. Validity is based on either NULL DynamicNumbers or Sentinel values.
        /// </summary>
        /// <param name="value">DynamicNumber</param>
        /// <returns>True if the DynamicNumber is a sentinel value or NULL</returns>
        private static bool IsValueInvalid(DynamicNumber value)
        {
            return value == null || value.IsSentinelValue;
        }

        /// <summary>
        /// Coerces the value passed through the properties Value, Min or Max on NumericTextBox.
        /// This method is overriden to account for sentinel values in the numeric box Min, Max, or Value properties. Even with sentinel values, this returns a
        /// a coerced value in the DynamicNumber type 
        /// </summary>
        /// <param name="value">The value passed in</param>
        /// <returns>The coerced DynamicNumber</returns>
        protected override DynamicNumber CoerceValueCore(DynamicNumber value)
        {
            // While the value type does not match the range type, the last coerced value is kept.
            // This stops a mismatched value from being coerced into the range's type.
            if (_invalidState)
            {
                return CoercedValue;
            }

            // Null and sentinel values pass through uncoerced so the sentinel survives until
            // ReplaceSentinelValues gives it a real type.
            if (value == null || value.IsSentinelValue)
            {
                return value;
            }
            return new DynamicNumber(_coerceMaker.Make(value.Type, value.Type)(value.Value, this));
        }

        /// <summary>
        /// Ensures the output value stays in the range defined by the Minimum and Maximum properties. A null or sentinel
        /// coerced value is returned without clipping.
        /// </summary>
        /// <param name="coercedValue">The coerced DynamicNumber </param>
        /// <returns>The clipped coerced DynamicNumber - where the sentinel values should not be further clipped</returns>
        protected override DynamicNumber ClipCoercedValue(DynamicNumber coercedValue)
        {
            if (_invalidState)
            {
                return CoercedValue;
            }
            // Sentinels carry no real magnitude, so clipping them against Minimum and Maximum is
            // skipped.
            if (coercedValue == null || coercedValue.IsSentinelValue)
            {
                return coercedValue;
            }
            return base.ClipCoercedValue(coercedValue);
        }

        /// <summary>
        /// Begins the initialization.
        /// </summary>
        public override void BeginInit()
        {
            // The flag is set before base.BeginInit so that property changes raised during
            // initialization skip the Value, Range and Interval handlers.
            _initializing = true;
            base.BeginInit();
        }

        /// <summary>
        /// Ends the initialization and replaces any sentinel values.  
        /// Note that this will not happen until EndInit is called.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // Sentinels are replaced after base.EndInit but while _initializing is still true. The
            // SetCurrentValue calls inside therefore do not re-enter the change handlers.
            ReplaceSentinelValues();
            _initializing = false;
        }

        /// <summary>
        /// Performs standard property change handling, then sets the typed value 
        /// using typed minimum and maximum values.
        /// </summary>
        /// <param name="oldValue">The value before the change.</param>
        /// <param name="newValue">The value after the change.</param>
        protected override void OnValueChanged(DynamicNumber oldValue, DynamicNumber newValue)
        {
            // Changes during initialization are dropped entirely and are not forwarded to the base
            // class.
            if (!_initializing)
            {
                if (!_initialized)
                {
                    ReplaceSentinelValues();
                }

                // After changing the value we check that the type of the new and the old value are same. This is to stop the situation where the value is
                // double and the user is entering a complex number because there is no ticking defaultvalue passed in and the code starts of with an initial value
                // of double. The min and max would be sentinel value in this case. Input parameter can be a bigger type value like complex 
                // and the ticking input value can be a double and we dont want to allow the use of the coercion mechanism that normally happens in
                // numeric box to fill in the complex value as a combination of default and the double value
                if (!Range.IsEmpty && Range.Minimum.Type != null && newValue != null && newValue.Type != null)
                {
                    // For example, a double value against a complex minimum sets the invalid
                    // state. Formatting then shows empty text, coercion keeps the old value, and
                    // commits and commands are ignored until the types match again.
                    if (newValue.Type != Range.Minimum.Type)
                    {
                        _invalidState = true;
                    }
                    else
                    {
                        _invalidState = false;
                    }
                }
                else
                {
                    // With an empty range or an unknown type there is nothing to compare against,
                    // so any earlier invalid state is cleared.
                    _invalidState = false;
                }

                // A mismatched value is never passed to the base class, so the base cannot fill in
                // a complex value from the default plus the double.
                if (!_invalidState)
                {
                    base.OnValueChanged(oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Performs any range change handling, then calls the base RangeChanged method.
        /// </summary>
        /// <param name="oldValue">The range before the change event.</param>
        /// <param name="newValue">The range after the change event.</param>
        protected override void OnRangeChanged(Range<DynamicNumber> oldValue, Range<DynamicNumber> newValue)
        {
            if (!_initializing)
            {
                if (!_initialized)
                {
                    ReplaceSentinelValues();
                }
                base.OnRangeChanged(oldValue, newValue);
            }
        }

        /// <summary>
        /// Does any specific interval change handling that is required, then calls the base IntervalChanged method.
        /// </summary>
        /// <param name="oldValue">The old interval.</param>
        /// <param name="newValue">The new interval.</param>
        protected override void OnIntervalChanged(DynamicNumber oldValue, DynamicNumber newValue)
        {
            if (!_initializing)
            {
                if (!_initialized)
                {
                    ReplaceSentinelValues();
                }
                base.OnIntervalChanged(oldValue, newValue);
            }
        }

        /// <summary>
        /// Width of the TextBox internally present in the numeric control.
        /// </summary>
        public double TextBoxWidth
        {
            get { return (double)GetValue(TextBoxWidthProperty); }
            set { SetValue(TextBoxWidthProperty, value); }
        }
        /// <summary>
        /// This method is used to replace sentinel values of min, max, interval and value once all the delayed initlializations are done. 
        /// </summary>
        private void ReplaceSentinelValues()
        {
            // Nothing happens unless both Value and Interval are set. In that case _initialized
            // stays false and the next Value, Range or Interval change tries again.
            if (Value != null && this.Interval != null)
            {
                // Initialize types to be what ever made it to the numeric control earlier. This path is taken when the ticking DynamicNumber values are passed in
                // with all the types initialized.
                // Caveat - this does not help in the case where both the Min and Max are Sentinel values and the Value and Interval has false typed DynamicNumber values. 
                // In such a case the check to prevent wrong type to be passed to the input parameter on the FP will not work and code inspection 
                // needs to warn the static compile time usage.
                var valueType = Value.Type ?? Interval.Type ?? Range.Minimum.Type;
                // The type comes from Value first, then Interval, then Minimum. If none of them
                // has a type, _initialized stays false.
                if (valueType != null)
                {
                    var descriptor = new DynamicNumberDescriptor();
                    // If the numbers, min or max, are sentinels value then they need to be attached to the right type, which is the current value type.
                    if (Value.IsSentinelValue)
                    {
                        SetCurrentValue(ValueProperty, new DynamicNumber(descriptor.ConvertParameter(Value, valueType)));
                    }

                    if (Interval.IsSentinelValue)
                    {
                        SetCurrentValue(IntervalProperty, new DynamicNumber(descriptor.ConvertParameter(Interval, valueType)));
                    }
                    
                    // Only the minimum is tested. When it is a sentinel, the minimum and maximum
                    // are both converted and replaced together as one Range.
                    if (Range.Minimum.IsSentinelValue)
                    {
                        var min = new DynamicNumber(descriptor.ConvertParameter(Range.Minimum, valueType));
                        var max = new DynamicNumber(descriptor.ConvertParameter(Range.Maximum, valueType));
                        SetCurrentValue(RangeProperty, Range.Create(min, max));
                        // The current value is re-coerced against the new, real bounds.
                        this.InvalidateCoercedValue();
                    }

                    // Complex numbers do not have an increment order and so AllowDigitIncrement needs to be turned off for complex data types
                    if (PFTypes.TypeToValriTor(valueType).IsComplex())
                    {
                        // This is set only when the resolved type is complex. A later non-complex
                        // type does not turn digit increment back on here.
                        SetCurrentValue(AllowDigitIncrementProperty, false);
                    }

                    // This is set only after the SetCurrentValue calls above. Handlers re-entered
                    // by those calls still see _initialized as false.
                    _initialized = true;
                }
            }
        }

        /// <summary>
        /// When a ticking configurable property that is passed into the numeric control has a sentinel value as the Min,Max or Value, the numeric control still takes care of the
        /// incrementing logic. There are one or more properties that have pre-populated sentinel values - ex. Min sentinel could replaced by a loaded valuetype plugin. In such
        /// a case Functional panels would want to do an increment operation based on a currently usnset property without the knowledge of whether it is sentinel or not.
        /// Functional panels would call the numeric control's APIs like IncrementValue to do the increment by a defined multiple. If the value passed in is null,
        /// a zero of the minimum's type is used as the input value.
        /// </summary>
        /// <param name="value">The input value to increment or decrement from (can be a sentinel value)</param>
        /// <param name="multiple">The multiple that must be incremented or decremented</param>
        /// <returns>The output Dynamic number</returns>
        protected override DynamicNumber GetMultipleIncrementValue(DynamicNumber value, int multiple)
        {
            // a null value is replaced with a zero of the minimum's type
            var usedValue = value;
            // A null value is replaced by a zero of the minimum's type, so Range.Minimum.Type must
            // be known here.
            if (value == null)
            {
                var minimum = Range.Minimum;
                usedValue = _zeroMaker.Make(minimum.Type)(minimum.Value);                
            }
            return base.GetMultipleIncrementValue(usedValue, multiple);
        }

        /// <summary>
        /// Executes the value change command if the control is in a valid state.
        /// </summary>
        /// <param name="command">The value change command.</param>
        protected override void Execute(ICommand command)
        {
            // Commands are routed through the invalid-state check so a mismatched value cannot
            // step the control.
            ExecuteIfValid(command);
        }

        /// <summary>
        /// Tries to commit the current value.
        /// </summary>
        protected override void CommitValueChange()
        {
            // The commit goes through the invalid-state check, so nothing is committed while the
            // value type differs from the range type.
            TryCommitValueChange();
        }

        /// <summary>
        /// Gets a value indicating whether the currently bound data type is continuous.
        /// </summary>
        protected override bool IsContinuousDataType
        {
            get
            {
                // A sentinel minimum has no real numeric type, so the base class answers.
                if (Range.Minimum.IsSentinelValue)
                {
                    return base.IsContinuousDataType;
                }

                var type = Range.Minimum.Type;
                // The type counts as continuous when its descriptor implements IOpContinuous, as
                // double does.
                return _isContinuousTypeMaker.Make(type)();
            }
        }

        internal void TryCommitValueChange()
        {
            if (!_invalidState)
            {
                base.CommitValueChange();
            }
        }

        internal void ExecuteIfValid(ICommand command)
        {
            if (!_invalidState)
            {
                base.Execute(command);
            }
        }
    }
}
