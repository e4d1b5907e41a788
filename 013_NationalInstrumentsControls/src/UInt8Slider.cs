using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Enables the user to select a Byte value by moving a thumb 
    /// control along a track.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt8Slider : Slider<byte>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt8Slider"/> class.</summary>
        public UInt8Slider()
        {
            // Keying the style to the concrete type makes the theme apply the UInt8Slider
            // template. A subclass that does not set its own key gets this same template.
            DefaultStyleKey = typeof(UInt8Slider);
        }

        /// <see cref="Slider{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Value")]
        public sealed override byte Value
        {
            // Forwards to the base unchanged. As a byte it can only hold 0 to 255, so text
            // converted into it has to fall in that range.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Slider{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Slider{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Slider{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
