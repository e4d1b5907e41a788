using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Defines the input arguments used with the <see cref="NumericFormatMode"/> class.
    /// </summary>
    public class NumericFormatModeArgs
    {
        private double _value;
        private NumericFormatState _state;

        /// <summary>
        /// Gets the input value to be formatted.
        /// </summary>
        /// <value>The input value to be formatted.</value>
        public double Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Gets the input state to be formatted.
        /// </summary>
        /// <value>The input state to be formatted.</value>
        public NumericFormatState State
        {
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="value">The input value to be formatted.</param>
        /// <param name="state">The input state to be formatted.</param>
        public NumericFormatModeArgs(double value, NumericFormatState state)
        {
            // Only named members of NumericFormatState are accepted, so a cast integer outside the
            // enum fails here instead of reaching a formatter.
            if (Enum.IsDefined(typeof(NumericFormatState), state) == false)
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("state", (int)state, typeof(NumericFormatState));
            }
            // Value is stored as given; NaN and infinities pass through unchecked.
            _value = value;
            _state = state;
        }
    }
}
