/*
 * Binds the generic knob to ushort, limiting its value, interval and limits to 0..65535. Each of
 * the four properties is a sealed pass-through to the base class. The pass-throughs exist so the
 * ushort TypeConverter and the property-grid category can be attached. CLSCompliant(false) marks
 * the ushort members as outside the CLS.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A knob control that enabled the user 
    /// to adjust UInt16 values.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
	[System.CLSCompliant(false)]
    public class UInt16Knob : Knob<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16Knob"/> class.</summary>
        public UInt16Knob()
        {
            // Makes the theme supply the style keyed by this exact class rather than by its base.
            DefaultStyleKey = typeof(UInt16Knob);
        }

        /// <see cref="Knob{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Value
        {
            get { return base.Value; }
            // No check or conversion happens here; whatever range handling exists is left to the
            // base setter.
            set { base.Value = value; }
        }

        /// <see cref="Knob{T}.Interval" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Knob{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Minimum
        {
            get { return base.Minimum; }
            // Grouped under "Behavior" with Interval and Maximum, apart from Value.
            set { base.Minimum = value; }
        }

        /// <see cref="Knob{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            // Sealed, so subclasses cannot change it.
            set { base.Maximum = value; }
        }
    }
}
