/*
 * Specialises the generic meter to byte, so its shown value and its limits can only be 0..255.
 * Each of the four overridden properties forwards to the base class and exists only to attach a
 * byte TypeConverter and a designer category. Sealing them keeps that forwarding fixed for any
 * subclass. No CLSCompliant(false) is needed because byte is a CLS type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that displays Byte values progressively
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt8Meter : Meter<byte>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt8Meter"/> class.</summary>
        public UInt8Meter()
        {
            // Selects the default style keyed by UInt8Meter.
            DefaultStyleKey = typeof(UInt8Meter);
        }

        /// <see cref="Meter{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            get { return base.Value; }
            // The value reaches the base exactly as given.
            set { base.Value = value; }
        }

        /// <see cref="Meter{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Interval
        {
            get { return base.Interval; }
            // Interval is unsigned and eight bits wide, so it runs from 0 to 255.
            set { base.Interval = value; }
        }

        /// <see cref="Meter{T}.Minimum" />.
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Minimum
        {
            get { return base.Minimum; }
            // Grouped with Interval and Maximum under "Behavior".
            set { base.Minimum = value; }
        }

        /// <see cref="Meter{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Maximum
        {
            get { return base.Maximum; }
            // Same sealed delegation as the other properties.
            set { base.Maximum = value; }
        }
    }
}
