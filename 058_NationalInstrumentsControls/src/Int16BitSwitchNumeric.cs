using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that is used to display bit patterns.
    /// With a BitSwitch's number type of Int16, associated methods expect
    /// arguments to match this number type.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public class Int16BitSwitchNumeric : BitSwitchNumeric<Int16>
    {
        /// <summary>
        /// Initializes a new instance of the Int16BitSwitchNumeric class.
        /// </summary>
        public Int16BitSwitchNumeric()
        {
            // Keys the default style to this exact type, so the template for the Int16 bit switch
            // is used rather than one for the generic base.
            DefaultStyleKey = typeof(Int16BitSwitchNumeric);
        }

        /// <summary>
        /// Gets or sets the value of this System.Windows.Controls.Primitives.RangeBase.
        /// This property must be within the range Minimum to Maximum inclusively.
        /// It is clamped to that range if it is outside of it.
        /// </summary>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<Int16>))]
        public new Int16 Value
        {
            // Forwards to the base; the override only adds the Int16 type converter and designer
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
        [TypeConverter(typeof(PrimitiveConverter<Int16>))]
        public new Int16 Interval
        {
            // Forwards to the base so the attributes above apply to the typed property.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<Int16>))]
        public sealed override Int16 Minimum
        {
            // Forwards to the base; the converter lets markup strings be parsed as Int16.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value for this System.Windows.Controls.Primitives.RangeBase.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<Int16>))]
        public sealed override Int16 Maximum
        {
            // Forwards to the base; the converter lets markup strings be parsed as Int16.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets a bit mask that identifies which bits of the underlying number
        /// this control does not show.
        /// 
        /// A zero value means that all bits are shown.
        /// </summary>
        [Category("Appearance")]
        [TypeConverter(typeof(PrimitiveConverter<Int16>))]
        public sealed override Int16 HiddenBitsMask
        {
            // Forwards to the base; the mask is an Int16 like the value, and zero shows every bit.
            get { return base.HiddenBitsMask; }
            set { base.HiddenBitsMask = value; }
        }
    }
}
