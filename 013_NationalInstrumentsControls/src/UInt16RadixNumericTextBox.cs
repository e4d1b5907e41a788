using System.ComponentModel;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a <see cref="ushort"/> in a text box
    /// and provides up/down buttons for increment/decrement.
    /// </summary>
    [System.CLSCompliant(false)]
    public class UInt16RadixNumericTextBox : RadixNumericTextBox<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16RadixNumericTextBox"/> class.</summary>
        public UInt16RadixNumericTextBox()
        {
            // Selects the theme template keyed to UInt16RadixNumericTextBox rather than one keyed
            // to the generic radix base.
            DefaultStyleKey = typeof(UInt16RadixNumericTextBox);
        }

        /// <see cref="RadixNumericTextBox{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Value")]
        public sealed override ushort Value
        {
            // Forwards to the base unchanged. The override attaches the Value category and the
            // ushort converter used when the value comes from text.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Minimum
        {
            // Minimum and Maximum are ushort, so the range lies within 0 to 65535. Sealing keeps
            // subclasses from redefining these.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
