/*
 * Narrows the generic quarter-arc gauge to ushort, so its fill value and its limits are whole
 * numbers from 0 to 65535. Each of the four numeric properties is overridden and sealed only to
 * attach a ushort TypeConverter and a designer category; every get and set goes straight to the
 * base. CLSCompliant(false) flags the public ushort members as non-CLS.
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
    public class UInt16QuarterGauge : QuarterGauge<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16QuarterGauge"/> class.</summary>
        public UInt16QuarterGauge()
        {
            // Sets the key under which the theme's default style for this control is found, which
            // is this class itself.
            DefaultStyleKey = typeof(UInt16QuarterGauge);
        }

        /// <see cref="QuarterGauge{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Value
        {
            // Plain delegation; how a new value is checked against Minimum and Maximum is left to
            // the base.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="QuarterGauge{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            // Interval is also ushort, so a step cannot be negative here.
            set { base.Interval = value; }
        }

        /// <see cref="QuarterGauge{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="QuarterGauge{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            // Sealed, so no subclass can alter Maximum's handling.
            set { base.Maximum = value; }
        }
    }
}
