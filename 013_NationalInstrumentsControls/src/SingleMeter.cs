using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a <see cref="RadialNumericPointer{TValue, TOffset}"/> that operates on a 
    /// <see cref="Single"/> that cannot move the dependency property value.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class SingleMeter : Meter<float>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleMeter"/> class.
        /// </summary>
        public SingleMeter()
        {
            // Picks the default style for this exact type. Without it the base meter template
            // would be used.
            DefaultStyleKey = typeof(SingleMeter);
        }

        /// <summary>
        /// Gets or sets the value that the control calculates from its current state. 
        /// </summary>
        /// <value>The value that the control calculates from its current state. Default is 0.</value>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<float>))]
        public sealed override float Value
        {
            // Overridden only to attach the float converter, so XAML string attributes parse as
            // Single.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SingleMeter"/>'s interval value (when moved via 
        /// keyboard or when snapping on mouse movement).
        /// </summary>
        /// <value>Single indicating the new interval value.</value>
        [TypeConverter(typeof(PrimitiveConverter<float>))]
        [Category("Behavior")]
        public sealed override float Interval
        {
            // Sealed with a converter so text in markup becomes a float step size.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SingleMeter"/>'s minimum value.
        /// </summary>
        /// <value>Single indicating the new minimum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<float>))]
        [Category("Behavior")]
        public sealed override float Minimum
        {
            // Sealed pass-through. Range checks, if any, live in the base class.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SingleMeter"/>'s maximum value.
        /// </summary>
        /// <value>Single indicating the new maximum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<float>))]
        [Category("Behavior")]
        public sealed override float Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
