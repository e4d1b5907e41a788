using System.ComponentModel;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a <see cref="byte"/> in a text box
    /// and provides up/down buttons for increment/decrement.
    /// </summary>
    public class UInt8NumericTextBox : NumericTextBox<byte>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt8NumericTextBox"/> class.</summary>
        public UInt8NumericTextBox()
        {
            // The theme looks up the default template by this key, so using the concrete type
            // applies the UInt8NumericTextBox style rather than one keyed to the generic base.
            DefaultStyleKey = typeof(UInt8NumericTextBox);
        }

        /// <see cref="NumericTextBox{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Value
        {
            // Forwards to the base unchanged. The override exists so the Value category and the
            // byte text converter attach here, and sealing it keeps subclasses from changing it.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="NumericTextBox{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="NumericTextBox{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="NumericTextBox{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
