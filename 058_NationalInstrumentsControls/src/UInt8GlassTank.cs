using System;
using System.Windows;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using NationalInstruments;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that is used to display or set a single value.
    /// With a GlassTank's value type of UInt8, associated methods expect arguments to match
    /// this value type.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public class UInt8GlassTank : GlassTank<Byte>
    {
        /// <summary>
        /// Initializes a new instance of the UInt8GlassTank class.
        /// </summary>
        public UInt8GlassTank()
        {
            // Keys the default style to this exact type, so the template for the Byte tank is used
            // rather than one for the generic base.
            DefaultStyleKey = typeof(UInt8GlassTank);
        }

        /// <summary>
        /// Gets or sets the value of this System.Windows.Controls.Primitives.RangeBase.
        /// This property must be within the range Minimum to Maximum inclusively.
        /// It is clamped to that range if it is outside of it.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<Byte>))]
        [Category("Value")]
        public new Byte Value
        {
            // Forwards to the base; the override only adds the Byte type converter and designer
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
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<Byte>))]
        public new Byte Interval
        {
            // Forwards to the base so the attributes above apply to the typed property.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<Byte>))]
        public Byte Minimum
        {
            // The bound of the base Range; the converter lets markup strings be parsed as Byte.
            get { return Range.Minimum; }
            set { Range = new Range<Byte>(value, Range.Maximum); }
        }

        /// <summary>
        /// Gets or sets the maximum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<Byte>))]
        public Byte Maximum
        {
            // The bound of the base Range; the converter lets markup strings be parsed as Byte.
            get { return Range.Maximum; }
            set { Range = new Range<Byte>(Range.Minimum, value); }
        }
    }
}
