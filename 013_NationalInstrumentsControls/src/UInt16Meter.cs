/*
 * Specialises the generic circular meter to ushort values, so the needle value and scale limits
 * stay within 0..65535. Each of the four overridden properties only forwards to the base, adding a
 * ushort TypeConverter for text input and a designer category. Sealing them stops deeper
 * subclasses from changing that forwarding. CLSCompliant(false) is required because ushort is not
 * a CLS type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that displays UInt16 values in a circular Analog meter
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
	[System.CLSCompliant(false)]
    public class UInt16Meter : Meter<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16Meter"/> class.</summary>
        public UInt16Meter()
        {
            // Selects the style keyed by UInt16Meter when the control's template is resolved.
            DefaultStyleKey = typeof(UInt16Meter);
        }

        /// <see cref="Meter{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Value")]
        public sealed override ushort Value
        {
            get { return base.Value; }
            // The value is passed on unchanged; this setter does no clamping of its own.
            set { base.Value = value; }
        }

        /// <see cref="Meter{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Meter{T}.Minimum" />.
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Minimum
        {
            get { return base.Minimum; }
            // Minimum and Maximum are plain ushort values here, so neither can go below zero.
            set { base.Minimum = value; }
        }

        /// <see cref="Meter{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            // Same forwarding as the others, under the "Behavior" category.
            set { base.Maximum = value; }
        }
    }
}
