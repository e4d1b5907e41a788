using NationalInstruments.Controls.Converters;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that provides a user interface for numeric values 
    /// entered as text of type double.
    /// </summary>
    public class DoubleNumericTextBox : NumericTextBox<double>
    {
        /// <summary>
        /// Initializes a new instance of the DoubleNumericTextBox class.
        /// </summary>
        public DoubleNumericTextBox()
        {
            // The default style is keyed by this concrete type, so a template must exist for
            // DoubleNumericTextBox itself.
            this.DefaultStyleKey = typeof(DoubleNumericTextBox);
        }

        /// <summary>
        /// Gets or sets the value of the DoubleNumericTextBox.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Value")]
        public sealed override double Value
        {
            // Overridden only to attach the double type converter and designer category; the
            // behavior is that of the base class.
            get 
            {
                return base.Value;
            }
            set 
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the incremental amount to increase or decrease the 
        /// value by when using the up and down arrow keys.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Interval
        {
            // Sealed so that derived types cannot change the converter attached to the step size.
            get 
            {
                return base.Interval;
            }
            set
            {
                base.Interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum allowable value of the DoubleNumericTextBox.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Minimum
        {
            // The converter allows the bound to be set from text in markup; the base class handles
            // limits.
            get 
            {
                return base.Minimum;
            }
            set
            {
                base.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowable value of the DoubleNumericTextBox
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Maximum
        {
            get 
            {
                return base.Maximum;
            }
            set
            {
                base.Maximum = value;
            }
        }
    }
}
