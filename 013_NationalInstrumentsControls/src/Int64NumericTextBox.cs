using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The control that handles text input for <see cref="Int64"/> values.
    /// </summary>
    public class Int64NumericTextBox : NumericTextBox<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64NumericTextBox"/> class. 
        /// </summary>
        public Int64NumericTextBox()
        {
            // Picks the default style for this exact type. Without it the base text box template
            // would be used.
            DefaultStyleKey = typeof(Int64NumericTextBox);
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
        /// Gets or sets the <see cref="Int64NumericTextBox"/>'s interval value (when moved via 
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
        /// Gets or sets the <see cref="Int64NumericTextBox"/>'s minimum value.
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
        /// Gets or sets the <see cref="Int64NumericTextBox"/>'s maximum value.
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
