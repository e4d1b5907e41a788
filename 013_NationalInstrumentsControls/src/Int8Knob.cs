using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control with a circular geometry and a pointer with 
    /// fixed bounds, increment and a value that can be read or written programmatically or by the user. 
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",Justification = "Needed by LV.")]
    [CLSCompliant(false)]
    public class Int8Knob : Knob<sbyte> 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8Knob"/> class. 
        /// </summary>
        public Int8Knob() 
        {
            // Silverlight looks up the default template by this key, so the knob must name its own
            // type. A derived knob keeps this style unless it sets the key again.
            DefaultStyleKey = typeof(Int8Knob);
        }

        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="Range{T}.Value"/>.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Value
        {
            // The override only forwards to the base property. It exists so the "Value" category
            // and the sbyte converter attach to this closed type, and sealing it keeps the path
            // fixed.
            get { return base.Value; }
            // The base setter does the storing. The type holds -128 through 127.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Interval
        {
            // This forwards unchanged, so the step follows the base rules.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the minimum value of the <see cref="Range{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Minimum
        {
            // This forwards unchanged. Keep it no greater than Maximum.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the maximum value of the <see cref="Range{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Maximum
        {
            // This forwards unchanged. Keep it no less than Minimum.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
