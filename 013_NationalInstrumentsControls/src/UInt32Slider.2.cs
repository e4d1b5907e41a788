using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Enables the user to select a UInt32 value by moving a thumb control 
	/// along a track.
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt32Slider : Slider<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32Slider"/> class.</summary>
        public UInt32Slider()
        {
            // Keying the style to the concrete type makes the theme apply the UInt32Slider
            // template. A subclass that leaves this key alone reuses it.
            DefaultStyleKey = typeof(UInt32Slider);
        }

        /// <see cref="Slider{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Value
        {
            // Forwards to the base unchanged. Sealed, so the category and uint converter set here
            // hold for every subclass.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Slider{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Slider{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Minimum
        {
            // As uint, Minimum and Maximum are confined to 0 to 4294967295.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Slider{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
