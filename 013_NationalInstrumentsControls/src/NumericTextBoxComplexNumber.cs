using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// <see cref="NumericTextBoxComplexNumber"/> supporting the new Trig and fixed point formatting.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxComplexNumber : NumericTextBox<ComplexNumber>
    {
        /// <summary>
        /// Registers this type as its own default style key, so the theme looks up a style for
        /// NumericTextBoxComplexNumber rather than the generic base style.
        /// </summary>
        static NumericTextBoxComplexNumber()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxComplexNumber), new FrameworkPropertyMetadata(typeof(NumericTextBoxComplexNumber)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTextBoxComplexNumber"/> class.
        /// </summary>
        public NumericTextBoxComplexNumber()
        {
            // disable base class members we don't need
            SetCurrentValue(AllowDigitIncrementProperty, false);
        }

        /// <inheritdoc/>
        protected override ComplexNumber CoerceValueCore(ComplexNumber value)
        {
            // Base coercion runs first. The result then goes through ComplexNumbers.Coerce,
            // rounding to nearest and saturating, when ValueFormatter is or wraps an
            // LVFixedPointFormatter. Otherwise it is returned unchanged.
            var val = base.CoerceValueCore(value);
            return LVAssignedValueFormatterWrapper.CoerceValueToFormatter(ValueFormatter, val);
        }
    }
}
