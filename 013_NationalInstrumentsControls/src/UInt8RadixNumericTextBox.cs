using NationalInstruments.Controls.Converters;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A decimal numeric control receiving text input in a specified radix and with a specified endianness.
    /// </summary>
    public class UInt8RadixNumericTextBox : RadixNumericTextBox<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt8RadixNumericTextBox"/> class.
        /// </summary>
        public UInt8RadixNumericTextBox()
        {
            // The style key names this exact type so the text box gets its own default template
            // instead of the generic radix template.
            DefaultStyleKey = typeof(UInt8RadixNumericTextBox);
        }

        /// <summary>
        /// Gets or sets the value of the NumericTextBox.
        /// </summary>
        /// <value>The value of the NumericTextBox.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            // Sealed override only attaches the byte type converter and category; parsing,
            // formatting and storage remain in the base class.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the interval that should be used to increment/decrement the Value.
        /// </summary>
        /// <value>The interval that should be used to increment/decrement the Value.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        public sealed override byte Interval
        {
            // The increment step is a byte, so each step is a whole number from 0 to 255.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum of the NumericTextBox.
        /// </summary>
        /// <value>The minimum of the NumericTextBox.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Minimum
        {
            // Minimum forwards to the base; range handling lives there.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum of the NumericTextBox.
        /// </summary>
        /// <value>The maximum of the NumericTextBox.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Maximum
        {
            // Maximum is bounded by the byte type at 255.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
