using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Enables the user to select a UInt16 value by moving a thumb control 
	/// along a track.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
	[System.CLSCompliant(false)]
    public class UInt16Slider : Slider<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16Slider"/> class.</summary>
        public UInt16Slider()
        {
            // Keying the style to the concrete type makes the theme apply the UInt16Slider
            // template. A subclass that does not set its own key reuses it.
            DefaultStyleKey = typeof(UInt16Slider);
        }

        /// <see cref="Slider{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Value")]
        public sealed override ushort Value
        {
            // Forwards to the base unchanged. The override exists so the Value category and the
            // ushort converter attach to this property.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Slider{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Slider{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Minimum
        {
            // As ushort, Minimum and Maximum are confined to 0 to 65535.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Slider{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
