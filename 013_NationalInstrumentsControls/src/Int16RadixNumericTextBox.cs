using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Can display or allow you to enter a Int16 in different radices.
    /// </summary>
    public class Int16RadixNumericTextBox : RadixNumericTextBox<short>
    {
        /// <summary>
        /// Initializes a new instance of the Int16RadixNumericTextBox class.
        /// </summary>
        public Int16RadixNumericTextBox()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int16RadixNumericTextBox; without one the box has no template.
            DefaultStyleKey = typeof(Int16RadixNumericTextBox);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        public override sealed short Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to attach the
                // short converter and designer category, and sealing it keeps subclasses from
                // dropping them.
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
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        [Category("Behavior")]
        public override sealed short Interval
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
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        [Category("Behavior")]
        public override sealed short Minimum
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
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        [Category("Behavior")]
        public override sealed short Maximum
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
