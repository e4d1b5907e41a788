using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a circular control with a filled region that is proportional to the current value within a specified range.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",Justification = "Needed by LV.")]
    [CLSCompliant(false)]
    public class UInt64Meter : Meter<ulong> 
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt64Meter"/> class. 
        /// </summary>
        public UInt64Meter() 
        {
            // Silverlight looks up the default template by this key, so the meter must name its
            // own type. A subclass without its own key shows this meter's style.
            DefaultStyleKey = typeof(UInt64Meter);
        }

        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="Range{T}"/>.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<ulong>))]
        public sealed override ulong Value
        {
            // The override only forwards to the base property. It exists so the designer category
            // and the ulong type converter attach here, and sealing it blocks further overrides.
            get { return base.Value; }
            // The base setter does the storing. A ulong holds 0 through 18446744073709551615.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<ulong>))]
        public sealed override ulong Interval
        {
            // This forwards unchanged, so the step follows the base rules.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the minimum value of the <see cref="Range{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<ulong>))]
        public sealed override ulong Minimum
        {
            // This forwards unchanged. Keep it no greater than Maximum.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the maximum value of the <see cref="Range{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<ulong>))]
        public sealed override ulong Maximum
        {
            // This forwards unchanged. Keep it no less than Minimum.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
