using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A <see cref="RadialNumericPointer{TValue, TOffset}"/> that operates on a 
    /// <see cref="Int64"/> and can also move the dependency property value itself.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class Int64Knob : Knob<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64Knob"/> class.
        /// </summary>
        public Int64Knob()
        {
            // Picks the default style for this exact type. Without it the base knob template would
            // be used.
            DefaultStyleKey = typeof(Int64Knob);
        }

        /// <summary>
        /// Gets or sets the value that the control calculates from its current state. 
        /// </summary>
        /// <value>The value that the control calculates from its current state. Default is 0.</value>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        public sealed override long Value
        {
            // Overridden only to attach the long converter, so XAML string attributes parse as
            // Int64.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Int64Knob"/>'s interval value (when moved via 
        /// keyboard or when snapping on mouse movement).
        /// </summary>
        /// <value>Int64 indicating the new interval value.</value>
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public sealed override long Interval
        {
            // Sealed with a converter so text in markup becomes a whole-number step size.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Int64Knob"/>'s minimum value.
        /// </summary>
        /// <value>Int64 indicating the new minimum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public sealed override long Minimum
        {
            // Sealed pass-through. Range checks, if any, live in the base class.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Int64Knob"/>'s maximum value.
        /// </summary>
        /// <value>Int64 indicating the new maximum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public sealed override long Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
