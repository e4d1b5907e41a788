/*
 * Fixes the generic gauge to uint, so value, interval and limits range over 0..4294967295. The
 * four overridden properties only add a uint TypeConverter and a designer category, and each
 * forwards directly to the base class. CLSCompliant(false) is needed because uint is not a CLS
 * type.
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
    public class UInt32Gauge : Gauge<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32Gauge"/> class.</summary>
        public UInt32Gauge()
        {
            // Makes the theme resolve this control's default style by the UInt32Gauge type.
            DefaultStyleKey = typeof(UInt32Gauge);
        }

        /// <see cref="Gauge{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Value")]
        public sealed override uint Value
        {
            get { return base.Value; }
            // No range handling here; the value reaches the base unchanged.
            set { base.Value = value; }
        }

        /// <see cref="Gauge{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            // Interval, Minimum and Maximum share the "Behavior" category, so the property grid
            // lists them together.
            set { base.Interval = value; }
        }

        /// <see cref="Gauge{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Gauge{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            // Sealed, so further subclasses cannot replace the forwarding.
            set { base.Maximum = value; }
        }
    }
}
