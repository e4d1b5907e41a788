/*
 * Binds the generic knob to uint, giving its value and limits the range 0..4294967295. Each of the
 * four properties is a sealed override that forwards to the base and adds only a uint converter
 * and a category for designers. CLSCompliant(false) marks the class because uint is not
 * CLS-compliant.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A knob control that enabled the user 
    /// to adjust UInt32 values.
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt32Knob : Knob<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32Knob"/> class.</summary>
        public UInt32Knob()
        {
            // Tells the styling system to look up the default style keyed by UInt32Knob.
            DefaultStyleKey = typeof(UInt32Knob);
        }

        /// <see cref="Knob{T}.Value" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Value")]
        public sealed override uint Value
        {
            get { return base.Value; }
            // Writes go to the base untouched, so any limit checks happen there, not here.
            set { base.Value = value; }
        }

        /// <see cref="Knob{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            // The step size is a uint as well, so it cannot be negative.
            set { base.Interval = value; }
        }

        /// <see cref="Knob{T}.Minimum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Minimum
        {
            get { return base.Minimum; }
            // Minimum can be as low as zero; negatives are impossible with uint.
            set { base.Minimum = value; }
        }

        /// <see cref="Knob{T}.Maximum" />
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            // Same sealed pass-through, under "Behavior".
            set { base.Maximum = value; }
        }
    }
}
