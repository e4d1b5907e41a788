using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A quarter gauge which represents the range and value using an unsigned int.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class UInt8QuarterGauge : QuarterGauge<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt8QuarterGauge"/> class.
        /// </summary>
        public UInt8QuarterGauge()
        {
            // The style key names this exact type so the quarter gauge gets its own default
            // template, not the generic base template.
            DefaultStyleKey = typeof(UInt8QuarterGauge);
        }

        /// <summary>
        /// Gets or sets the value of the NumericGauge.
        /// </summary>
        /// <value>The value of the NumericGauge.</value>
        [TypeConverter(typeof(PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            // Sealed override exists to attach the byte type converter and category; reads and
            // writes go straight to the base quarter gauge.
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
            // Tick spacing is limited to whole byte steps from 0 to 255.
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
            // Minimum is passed through untouched; the base quarter gauge decides how it relates
            // to Maximum.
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
            // The byte type caps Maximum at 255 no matter what the caller supplies in markup.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
