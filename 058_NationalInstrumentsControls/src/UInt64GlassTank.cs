using System;
using System.Windows;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using NationalInstruments;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that is used to display or set a single value.
    /// With a GlassTank's value type of UInt64, associated methods expect arguments to match
    /// this value type.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [CLSCompliant(false)]
    public class UInt64GlassTank : GlassTank<UInt64>
    {
        /// <summary>
        /// Initializes a new instance of the UInt64GlassTank class.
        /// </summary>
        public UInt64GlassTank()
        {
            // Keys the default style to this exact type, so the template for the UInt64 tank is
            // used rather than one for the generic base.
            DefaultStyleKey = typeof(UInt64GlassTank);
        }

        /// <summary>
        /// Gets or sets the value of this System.Windows.Controls.Primitives.RangeBase.
        /// This property must be within the range Minimum to Maximum inclusively.
        /// It is clamped to that range if it is outside of it.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        [Category("Value")]
        public new UInt64 Value
        {
            // Forwards to the base; the override only adds the UInt64 type converter and designer
            // category.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value for the IRange.Interval.
        /// This value determines the distance between adjacent tick marks,
        /// as well as the exact value of the control when the user
        /// interacts with it via keyboard or wheel-scrolling.
        /// The value does not participate in bindings, except for within-control
        /// bindings to Minimum or Maximum.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        [Category("Behavior")]
        public new UInt64 Interval
        {
            // Forwards to the base so the attributes above apply to the typed property.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        [Category("Behavior")]
        public UInt64 Minimum
        {
            // The bound of the base Range; the converter lets markup strings be parsed as UInt64.
            get { return Range.Minimum; }
            set { Range = new Range<UInt64>(value, Range.Maximum); }
        }

        /// <summary>
        /// Gets or sets the maximum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        [Category("Behavior")]
        public UInt64 Maximum
        {
            // The bound of the base Range; the converter lets markup strings be parsed as UInt64.
            get { return Range.Maximum; }
            set { Range = new Range<UInt64>(Range.Minimum, value); }
        }
    }
}
