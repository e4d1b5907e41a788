/*
 * Fixes the generic gauge to ushort, so every value, interval and limit it holds lies in 0..65535,
 * and re-exposes the four numeric properties with designer attributes. CLSCompliant(false) is
 * needed because ushort is not a CLS type, and each property hands its value straight to the base
 * class.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// 360 degree circular analog meter
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt16Gauge : Gauge<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16Gauge"/> class.</summary>
        public UInt16Gauge()
        {
            // Points the theme style lookup at this concrete type, so the control is drawn with
            // the style keyed by UInt16Gauge.
            DefaultStyleKey = typeof(UInt16Gauge);
        }

        /// <see cref="Gauge{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Value")]
        public sealed override ushort Value
        {
            // The override adds only the ushort converter and the "Value" category; reads and
            // writes reach the base unchanged.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Gauge{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Gauge{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Gauge{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            // Sealed like the other three, so a further subclass cannot replace how Maximum is
            // stored.
            set { base.Maximum = value; }
        }
    }
}
