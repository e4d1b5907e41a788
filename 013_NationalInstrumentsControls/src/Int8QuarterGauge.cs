using System;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control with a quadrant geometry, a filled
    /// region that represents the current value within a
    /// specified range, and a Pointer that represents the 
    /// current value. 
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",Justification = "Needed by LV.")]
    [CLSCompliant(false)]
    public class Int8QuarterGauge : QuarterGauge<sbyte> 
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8QuarterGauge"/> class. 
        /// </summary>
        public Int8QuarterGauge() 
        {
            // Silverlight looks up the default template by this key, so the quarter gauge must
            // name its own type. A subclass without its own key shows this quarter gauge's style.
            DefaultStyleKey = typeof(Int8QuarterGauge);
        }

        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="Range{T}"/>.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<sbyte>))]
        public sealed override sbyte Value
        {
            // The override only forwards to the base property. It exists so the category and the
            // sbyte type converter attach to the closed type, and sealing it stops subclasses from
            // changing it.
            get { return base.Value; }
            // The base setter does the storing. An sbyte holds -128 through 127.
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
