using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A gauge which represents the range and value using an unsigned int.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class UInt8Gauge : Gauge<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt8Gauge"/> class.
        /// </summary>
        public UInt8Gauge()
        {
            // The style key names this exact type so the control picks up its own default template
            // rather than the one for the generic base gauge.
            DefaultStyleKey = typeof(UInt8Gauge);
        }

        /// <summary>
        /// Gets or sets the value of the NumericGauge.
        /// </summary>
        /// <value>The value of the NumericGauge.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            // Sealed override only adds the byte type converter and category for designers and
            // markup; storage and coercion stay in the base gauge.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets how far apart the large ticks should be.
        /// </summary>
        /// <value>How far apart the large ticks should be.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        public sealed override byte Interval
        {
            // Interval is a byte, so tick spacing is a whole number from 0 to 255.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum of the NumericGauge.
        /// </summary>
        /// <value>The minimum of the NumericGauge.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Minimum
        {
            // Minimum and Maximum forward unchanged; any ordering between them is left to the base
            // class.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum of the NumericGauge.
        /// </summary>
        /// <value>The maximum of the NumericGauge.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Maximum
        {
            // Maximum cannot exceed 255 because the range is held in a byte.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
