/*
 * Binds the generic knob to byte, so value, interval and limits all fall in 0..255. Each of the
 * four properties is a sealed override that attaches a byte TypeConverter and a designer category
 * and forwards straight to the base. Byte is a CLS type, so unlike the ushort and uint variants
 * this class needs no CLSCompliant(false).
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{  
    /// <summary>
    /// A knob control that enabled the user 
    /// to adjust Byte values.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt8Knob : Knob<byte>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt8Knob"/> class.</summary>
        public UInt8Knob()
        {
            // Makes the theme use the style keyed by UInt8Knob for this control.
            DefaultStyleKey = typeof(UInt8Knob);
        }

        /// <see cref="Knob{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            get { return base.Value; }
            // Forwarded unchanged; this override adds no clamping.
            set { base.Value = value; }
        }

        /// <see cref="Knob{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Interval
        {
            get { return base.Interval; }
            // A byte step can be at most 255.
            set { base.Interval = value; }
        }

        /// <see cref="Knob{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Minimum
        {
            get { return base.Minimum; }
            // Minimum can be no lower than zero, which byte allows.
            set { base.Minimum = value; }
        }

        /// <see cref="Knob{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Maximum
        {
            get { return base.Maximum; }
            // Sealed, so subclasses cannot override it.
            set { base.Maximum = value; }
        }
    }
}
