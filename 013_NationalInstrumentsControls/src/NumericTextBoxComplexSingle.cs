using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// <see cref="NumericTextBoxComplexSingle"/> supporting the new Trig and fixed point formatting.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxComplexSingle : NumericTextBox<ComplexSingle>
    {
        /// <summary>
        /// Registers this type as its own default style key, so the theme looks up a style for
        /// NumericTextBoxComplexSingle rather than the generic base style.
        /// </summary>
        static NumericTextBoxComplexSingle()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxComplexSingle), new FrameworkPropertyMetadata(typeof(NumericTextBoxComplexSingle)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTextBoxComplexSingle"/> class.
        /// </summary>
        public NumericTextBoxComplexSingle()
        {
            // disable base class members we don't need
            SetCurrentValue(AllowDigitIncrementProperty, false);
        }
    }
}
