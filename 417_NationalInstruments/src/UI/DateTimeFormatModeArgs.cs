using System;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains a <see cref="DateTime"/> value used for date-time formatting.
    /// </summary>
    public class DateTimeFormatModeArgs
    {
        /// <summary>
        /// DateTime is a value type, so the stored value is a copy and this object never changes
        /// after construction.
        /// </summary>
        private readonly DateTime _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeFormatModeArgs"/> class with the specified value.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/>.</param>
        public DateTimeFormatModeArgs(DateTime value)
        {
            // Any DateTime is accepted, including MinValue and MaxValue, with no check on its
            // Kind.
            _value = value;
        }

        /// <summary>
        /// Gets the <see cref="DateTime"/> value.
        /// </summary>
        /// <value>The <see cref="DateTime"/> value.</value>
        public DateTime Value
        {
            get { return _value; }
        }
    }
}
