using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Can display or allow you to enter a Int32 in different radices.
    /// </summary>
    public class Int32RadixNumericTextBox : RadixNumericTextBox<int>
    {
        /// <summary>
        /// Initializes a new instance of the Int32RadixNumericTextBox class.
        /// </summary>
        public Int32RadixNumericTextBox()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int32RadixNumericTextBox; without one the box has no template.
            DefaultStyleKey = typeof(Int32RadixNumericTextBox);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to attach the int
                // converter and designer category, and sealing it keeps subclasses from dropping
                // them.
                return base.Value;
            }

            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the range value that is added or subtracted when you use up/down buttons and keys on the control.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Interval
        {
            get
            {
                return base.Interval;
            }

            set
            {
                // The step used by up/down is passed through unchecked, so zero or negative steps
                // reach the base as given.
                base.Interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the indicator.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        [Category("Behavior")]
        public override sealed int Minimum
        {
            get
            {
                return base.Minimum;
            }

            set
            {
                // Minimum and Maximum are forwarded separately, so a temporary Minimum above
                // Maximum is left to the base.
                base.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the indicator.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Maximum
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
