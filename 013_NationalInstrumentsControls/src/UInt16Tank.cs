using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides a tank-like meter for monitoring and/or
    /// adjusting UInt16 values. The tank fills from bottom to top.
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",
        Justification = "Needed by LV.")]
    public class UInt16Tank : Tank<ushort>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt16Tank"/> class.</summary>
        public UInt16Tank()
        {
            // Selects the theme template keyed to UInt16Tank rather than one keyed to the generic
            // tank base.
            DefaultStyleKey = typeof(UInt16Tank);
        }

        /// <see cref="Tank{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Value
        {
            // Forwards to the base unchanged. The override only adds the Value category and the
            // ushort converter used when the value is given as text.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Tank{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Tank{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        public sealed override ushort Minimum
        {
            // Minimum and Maximum are ushort, so the tank's range lies within 0 to 65535. Sealing
            // keeps subclasses from redefining them.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Tank{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<ushort>))]
        [Category("Behavior")]
        public sealed override ushort Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
