using System.Numerics;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// NumericTextBoxNumber is a <see cref="NumericTextBox{TData}"/> that acts as an LV text box and supports the new Trig and fixed point formatting.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxNumber : NumericTextBox<Number>
    {
        #region Construction

        /// <summary>
        /// Registers this type as its own default style key, so the theme supplies a style for it
        /// rather than the base text box style.
        /// </summary>
        static NumericTextBoxNumber()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxNumber), new FrameworkPropertyMetadata(typeof(NumericTextBoxNumber)));
        }

        #endregion

        /// <inheritdoc/>
        protected override Number CoerceValueCore(Number value)
        {
            // Base coercion runs first, then the fixed-point coercion. The final value therefore
            // always fits the fixed-point format when ValueFormatter is, or wraps, an
            // LVFixedPointFormatter.
            var val = base.CoerceValueCore(value);
            return LVAssignedValueFormatterWrapper.CoerceValueToFormatter(ValueFormatter, val);
        }
    }
}
