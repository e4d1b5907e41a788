using System.ComponentModel;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a <see cref="ushort"/> in a text box
    /// and provides up/down buttons for increment/decrement.
    /// </summary>
    [System.CLSCompliant(false)]
    public class UInt16NumericTextBox : NumericTextBox<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16NumericTextBox"/> class.</summary>
        public UInt16NumericTextBox()
        {
            // The concrete type is the style key, so the theme applies the UInt16NumericTextBox
            // template and not one keyed to the generic base.
            DefaultStyleKey = typeof(UInt16NumericTextBox);
        }

        /// <see cref="NumericTextBox{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Value
        {
            // Forwards to the base unchanged. The override carries the category and the ushort
            // text converter. Sealing it keeps them fixed for subclasses.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="NumericTextBox{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="NumericTextBox{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Minimum
        {
            // Minimum and Maximum are ushort, so the range lies within 0 to 65535.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="NumericTextBox{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
