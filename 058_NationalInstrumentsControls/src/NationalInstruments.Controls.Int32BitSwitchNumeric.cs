using System.ComponentModel;

#pragma warning disable 1591

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Allows the manipulation of bitwise logic for an int.
    /// </summary>
    public class Int32BitSwitchNumeric : BitSwitchNumeric<int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int32BitSwitchNumeric"/> class.
        /// </summary>
        public Int32BitSwitchNumeric()
            : base()
        {
            // Selects the default style defined for Int32BitSwitchNumeric.
            base.DefaultStyleKey = typeof(Int32BitSwitchNumeric);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public new int Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public sealed override int Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public sealed override int Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets the hidden bits mask.
        /// </summary>
        /// <value>The hidden bits mask.</value>
        [Category("Appearance")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public sealed override int HiddenBitsMask
        {
            get { return base.HiddenBitsMask; }
            set { base.HiddenBitsMask = value; }
        }
    }
}
#pragma warning restore 1591
