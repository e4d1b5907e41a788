using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides a tank-like meter for monitoring and/or
    /// adjusting UInt32 values. The tank fills from bottom to top.
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt32Tank : Tank<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32Tank"/> class.</summary>
        public UInt32Tank()
        {
            // Selects the theme template keyed to UInt32Tank rather than one keyed to the generic
            // tank base.
            DefaultStyleKey = typeof(UInt32Tank);
        }

        /// <see cref="Tank{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Value")]
        public sealed override uint Value
        {
            // Forwards to the base unchanged. The override only adds the Value category and the
            // uint converter used when the value is given as text.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <see cref="Tank{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <see cref="Tank{T}.Minimum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Minimum
        {
            // Minimum and Maximum are uint, so the tank's range lies within 0 to 4294967295.
            // Sealing keeps subclasses from redefining them.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Tank{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
