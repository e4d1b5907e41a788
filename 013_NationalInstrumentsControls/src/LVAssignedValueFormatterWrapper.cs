using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This wrapper is used for picking up the style of the LV attributes dialog 
    /// and assigning it to the Formatter required for the value presenters.
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.Primitives.ValueFormatter" />
    public sealed class LVAssignedValueFormatterWrapper : ValueFormatter
    {
        /// <summary>
        /// Shared fallback used by every wrapper whose ValueFormatter was never set or was set to
        /// null.
        /// </summary>
        private static readonly ValueFormatter DefaultFormatter = new GeneralValueFormatter().SafeFreeze<GeneralValueFormatter>();

        private ValueFormatter _formatter;

        /// <summary>
        /// Gets the value formatter instance used for formatting the value presenter data.
        /// </summary>
        /// <value>
        /// The value formatter.
        /// </value>
        public ValueFormatter ValueFormatter
        {
            get
            {
                return _formatter ?? DefaultFormatter;
            }
            set
            {
                // Unlike the time wrapper, no bindings are made, so this wrapper's own properties
                // do not follow the assigned formatter.
                _formatter = value;
            }
        }

        /// <summary>
        /// Coerces the value to formatter.
        /// </summary>
        /// <param name="valueFormatter">The value formatter.</param>
        /// <param name="valueToCoerce">The value to coerce.</param>
        /// <returns>Returns the coerced value.</returns>
        public static TNumber CoerceValueToFormatter<TNumber>(object valueFormatter, TNumber valueToCoerce)
        {
            // Starts as the input so that any non fixed-point case returns the value unchanged.
            // This covers a null formatter, any other formatter type, or a value that is neither
            // Number nor ComplexNumber.
            var result = (object)valueToCoerce;
            var formatter = valueFormatter as LVAssignedValueFormatterWrapper;
            var f = valueFormatter as LVFixedPointFormatter;

            // A wrapper passed in wins over the direct cast. Its inner formatter is used, and if
            // that is not fixed-point no coercion happens.
            if (formatter is not null)
            {
                f = formatter.ValueFormatter as LVFixedPointFormatter;
            }

            if (f is not null)
            {
                var numberToCoerce = valueToCoerce as Number;
                var complexNumberToCoerce = valueToCoerce as ComplexNumber;
                if (numberToCoerce is not null)
                {
                    // Values outside the fixed-point range clamp to the largest or smallest
                    // representable value instead of wrapping. Extra precision rounds to the
                    // nearest representable value.
                    result = Numbers.Coerce(numberToCoerce, f.LeftBits, f.RightBits, f.IsSigned, RoundMode.HalfEven, NumericOverflow.Saturate);
                }
                else if (complexNumberToCoerce is not null)
                {
                    result = ComplexNumbers.Coerce(complexNumberToCoerce, f.LeftBits, f.RightBits, f.IsSigned, RoundMode.HalfEven, NumericOverflow.Saturate);
                }
            }

            // Holds because Coerce returns the same kind of number that came in. A null input
            // comes back as null.
            return (TNumber)result;
        }

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <typeparam name="TData">Type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>
        /// Returns the formatted string.
        /// </returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // When the context is a numeric control of the same type, its current Value is
            // formatted instead of the value passed in.
            var context = args.Context as INumericControl<TData, TData>;

            if (context is not null)
            {
                value = context.Value;
            }

            return ValueFormatter.Format(value, args);
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>
        /// Returns the parsed value.
        /// </returns>
        public override TValue Parse<TValue>(string value, ValuePresenterArgs args)
        {
            return ValueFormatter.Parse<TValue>(value, args);
        }

        /// <summary>
        /// Tries to parse the specified value.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <param name="parsedValue">The parsed value.</param>
        /// <returns>
        /// If the parse operation is successful returns <c>true</c>; otherwise, <c>false</c>.
        /// </returns>
        public override bool TryParse<TValue>(string value, ValuePresenterArgs args, out TValue parsedValue)
        {
            return ValueFormatter.TryParse(value, args, out parsedValue);
        }

        /// <summary>
        /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.
        /// This class does not have dependency properties or attached properties but we have to implement this method because it is 
        /// abstract in the ValueFormatter class.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Freezable"/>.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            return new LVAssignedValueFormatterWrapper();
        }
    }
}
