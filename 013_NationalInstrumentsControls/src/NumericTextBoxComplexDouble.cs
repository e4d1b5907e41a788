using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// <see cref="NumericTextBoxComplexDouble"/> supporting the new Trig and fixed point formatting.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxComplexDouble : NumericTextBox<ComplexDouble>
    {
        /// <summary>
        /// Registers this type as its own default style key, so the theme looks up a style for
        /// NumericTextBoxComplexDouble rather than the NumericTextBox&lt;ComplexDouble&gt; style.
        /// </summary>
        static NumericTextBoxComplexDouble()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxComplexDouble), new FrameworkPropertyMetadata(typeof(NumericTextBoxComplexDouble)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTextBoxComplexDouble"/> class.
        /// </summary>
        public NumericTextBoxComplexDouble()
        {
            // disable base class members we don't need
            SetCurrentValue(AllowDigitIncrementProperty, false);
        }
    }
}
