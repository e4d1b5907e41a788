using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Can display or allow you to enter a Int64 in different radices.
    /// </summary>
    public class Int64RadixNumericTextBox : RadixNumericTextBox<long>
    {
        /// <summary>
        /// Initializes a new instance of the Int64RadixNumericTextBox class.
        /// </summary>
        public Int64RadixNumericTextBox()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int64RadixNumericTextBox; without one the box has no template.
            DefaultStyleKey = typeof(Int64RadixNumericTextBox);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Value")]
        public override sealed long Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to attach the long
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
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public override sealed long Interval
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
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        public override sealed long Minimum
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
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        public override sealed long Maximum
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
