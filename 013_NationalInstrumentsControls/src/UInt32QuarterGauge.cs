/*
 * Narrows the generic quarter-arc gauge to uint, so its fill value and limits are whole numbers
 * from 0 to 4294967295. Each of the four numeric properties is overridden and sealed only to carry
 * a uint TypeConverter for text entry and a designer category. Every get and set forwards
 * unchanged to the base. CLSCompliant(false) flags the uint members as non-CLS.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Progress bar that fills around a 90 degree arc, from 12:00 to 3:00 o'clock position.
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt32QuarterGauge : QuarterGauge<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32QuarterGauge"/> class.</summary>
        public UInt32QuarterGauge()
        {
            // Looks up the default style by this class, so a theme must supply one keyed by
            // UInt32QuarterGauge.
            DefaultStyleKey = typeof(UInt32QuarterGauge);
        }

        /// <see cref="QuarterGauge{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Value")]
        public sealed override uint Value
        {
            get { return base.Value; }
            // The setter forwards as is; it does not compare the value with Minimum or Maximum.
            set { base.Value = value; }
        }

        /// <see cref="QuarterGauge{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            // Interval is unsigned, so it can never be below zero here.
            set { base.Interval = value; }
        }

        /// <see cref="QuarterGauge{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Minimum
        {
            get { return base.Minimum; }
            // Listed under "Behavior" along with Interval and Maximum.
            set { base.Minimum = value; }
        }

        /// <see cref="QuarterGauge{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            // Sealed, like all four properties in this class.
            set { base.Maximum = value; }
        }
    }
}
