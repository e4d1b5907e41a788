using System.ComponentModel;
namespace NationalInstruments.Controls
{ 
    /// <summary>
    /// Displays a <see cref="uint"/> in a text box
    /// and provides up/down buttons for increment/decrement.
    /// </summary>
    [System.CLSCompliant(false)]
    public class UInt32RadixNumericTextBox : RadixNumericTextBox<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32RadixNumericTextBox"/> class.</summary>
        public UInt32RadixNumericTextBox()
        {
            // The concrete type is the style key, so the theme applies the
            // UInt32RadixNumericTextBox template rather than the generic base's.
            DefaultStyleKey = typeof(UInt32RadixNumericTextBox);
        }

        /// <see cref="RadixNumericTextBox{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Value")]
        public sealed override uint Value
        {
            // Forwards to the base unchanged. The override exists so the Value category and the
            // uint converter attach to this property.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Minimum
        {
            // Minimum and Maximum are uint, so the range lies within 0 to 4294967295.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="RadixNumericTextBox{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
