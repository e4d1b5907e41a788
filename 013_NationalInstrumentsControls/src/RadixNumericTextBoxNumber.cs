using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// <see cref="RadixNumericTextBox{TData}"/> supporting the new Trig and fixed point formatting.
    /// </summary>
    [System.CLSCompliant(false)]
    public class RadixNumericTextBoxNumber : RadixNumericTextBox<Number>
    {
        #region Construction

        static RadixNumericTextBoxNumber()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxNumber), new FrameworkPropertyMetadata(typeof(RadixNumericTextBoxNumber)));
        }

        #endregion

        #region FixedPointFormatter

        private LVFixedPointFormatter _fixedPointFormatter;
        /// <summary>
        /// Gets or sets the fixed point wrapper for assigning the formatter style from the LV attributes dialog.
        /// </summary>
        /// <value>The fixed point formatter.</value>
        public LVFixedPointFormatter FixedPointFormatter
        {
            get
            {
                return _fixedPointFormatter;
            }
            set
            {
                // Reassigning the same instance does not rebuild the value formatter. Setting null
                // invalidates it, and CreateValueFormatter then falls back to the base formatter.
                if (!ReferenceEquals(_fixedPointFormatter, value))
                {
                    _fixedPointFormatter = value;
                    InvalidateValueFormatter();
                }
            }
        }

        #endregion

        #region DisplayFormat

        /// <summary>
        /// Create a formatter of the appropriate radix/minLength
        /// </summary>
        /// <returns>A ValueFormatter</returns>
        protected override RadixValueFormatter CreateValueFormatter()
        {
            // The fixed-point formatter replaces the radix formatter only when it derives from
            // RadixValueFormatter; otherwise the base formatter is created.
            var assignedFormatter = FixedPointFormatter as RadixValueFormatter;
            return assignedFormatter ?? base.CreateValueFormatter();
        }
        #endregion

        /// <inheritdoc/>
        protected override Number CoerceValueCore(Number value)
        {
            var val = base.CoerceValueCore(value);
            // Coerces against FixedPointFormatter, not ValueFormatter, so without a fixed-point
            // formatter the value passes through unchanged.
            return LVAssignedValueFormatterWrapper.CoerceValueToFormatter(FixedPointFormatter, val);
        }
    }
}
