using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a slider with fixed bounds, increment, and a value that can be read or written programmatically or by the user.
    /// </summary>
    [CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",Justification = "Needed by LV.")]
    public class Int8Slider : Slider<sbyte> 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8Slider"/> class.
        /// </summary>
        public Int8Slider()  
        {
            // Silverlight finds the default template by DefaultStyleKey, so this slider must name
            // its own type. Derived classes keep this style unless they set the key again.
            DefaultStyleKey = typeof(Int8Slider);
        }

        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="Range{T}"/>.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Value
        {
            // The override only forwards to the base property. It exists so the "Value" category
            // and the sbyte converter apply in the designer, and sealing it fixes the behaviour
            // for subclasses.
            get { return base.Value; }
            // Storage and any range handling stay in the base. The type limits values to -128
            // through 127.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Interval
        {
            // This forwards unchanged, so a step of 1 moves the thumb one whole unit.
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
