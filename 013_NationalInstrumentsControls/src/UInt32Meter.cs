/*
 * Specialises the generic circular meter to uint, so the displayed value and its scale limits lie
 * in 0..4294967295. The four numeric properties are sealed overrides that add a uint TypeConverter
 * and a designer category and otherwise defer completely to the base class. CLSCompliant(false) is
 * required because uint is not a CLS type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{  
    /// <summary>
    /// A control that displays UInt32 values in a circular Analog meter
    /// </summary>
    [System.CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "Needed by LV.")]
    public class UInt32Meter : Meter<uint>
    {
        /// <summary>Initializes a new instance of the <see cref="UInt32Meter"/> class.</summary>
        public UInt32Meter()
        {
            // Causes the template to be taken from the style keyed by this concrete type.
            DefaultStyleKey = typeof(UInt32Meter);
        }

        /// <see cref="Meter{T}.Value" />
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        public sealed override uint Value
        {
            get { return base.Value; }
            // Value is shown under its own "Value" category; the setter adds nothing to the base
            // behaviour.
            set { base.Value = value; }
        }

        /// <see cref="Meter{T}.Interval" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Interval
        {
            get { return base.Interval; }
            // Forwarding only; any step logic is in the base.
            set { base.Interval = value; }
        }

        /// <see cref="Meter{T}.Minimum" />.
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <see cref="Meter{T}.Maximum" />
        [TypeConverter(typeof(Converters.PrimitiveConverter<uint>))]
        [Category("Behavior")]
        public sealed override uint Maximum
        {
            get { return base.Maximum; }
            // Sealed so that subclasses keep this exact pass-through.
            set { base.Maximum = value; }
        }
    }
}
