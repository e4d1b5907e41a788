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
    /// <see cref="Double"/> that cannot move the dependency property value.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class DoubleGauge : Gauge<double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleGauge"/> class.
        /// </summary>
        public DoubleGauge()
        {
            // Picks the default style for this exact type. Without it the base class's template
            // would be used.
            DefaultStyleKey = typeof(DoubleGauge);
        }

        /// <summary>
        /// Gets or sets the value that the control calculates from its current state. 
        /// </summary>
        /// <value>The value that the control calculates from its current state. Default is 0.</value>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        public sealed override double Value
        {
            // Overridden only to attach the double converter, so XAML string attributes parse as
            // double.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="DoubleGauge"/>'s interval value (when moved via 
        /// keyboard or when snapping on mouse movement).
        /// </summary>
        /// <value>Double indicating the new interval value.</value>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Interval
        {
            // Sealed with a converter so text in markup becomes a double step size.
            get { return base.Interval; }
            set { base.Interval = value; }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="DoubleGauge"/>'s minimum value.
        /// </summary>
        /// <value>Double indicating the new minimum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Minimum
        {
            // Sealed pass-through. Range checks, if any, live in the base class.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="DoubleGauge"/>'s maximum value.
        /// </summary>
        /// <value>Double indicating the new maximum value.</value>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
