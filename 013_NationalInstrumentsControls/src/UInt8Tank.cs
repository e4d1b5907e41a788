using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides a tank-like meter for monitoring and/or
    /// adjusting Byte values. The tank fills from bottom to top.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt8Tank : Tank<byte>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt8Tank"/> class.</summary>
        public UInt8Tank()
        {
            // Selects the theme template keyed to UInt8Tank instead of one keyed to the generic
            // tank base.
            DefaultStyleKey = typeof(UInt8Tank);
        }

        /// <see cref="Tank{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Value
        {
            // Forwards to the base unchanged. The override only carries the Value category and the
            // byte converter used when the value is set from text.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Tank{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Tank{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        [Category("Behavior")]
        public sealed override byte Minimum
        {
            // Minimum and Maximum are both bytes, so any range set on the tank lies within 0 to
            // 255.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Tank{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<byte>))]
        public sealed override byte Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
