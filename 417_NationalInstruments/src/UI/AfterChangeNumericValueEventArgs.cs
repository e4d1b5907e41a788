using System;
using System.Globalization;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for the <see cref="NationalInstruments.UI.NumericEditBase.AfterChangeNumericValue"/> event.
    /// </summary>
    /// <remarks>
    /// This class stores the old and new values of the NumericEdit as well as the action that prompted
    /// the change.
    /// </remarks>
    [System.Diagnostics.DebuggerDisplay(@"\{NewValue={NewValue} OldValue={OldValue}}")]
    public class AfterChangeNumericValueEventArgs : ActionEventArgs
    {
        /// <summary>
        /// Creates a new AfterChangeNumericValueEventArgs to represent a change in its value.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="action">The type of action the user performed that resulted in the change.</param>
        public AfterChangeNumericValueEventArgs(double oldValue, double newValue, Action action)
            : base(action)
        {
            // Both values are stored as given; they may be equal, and NaN or infinity pass through
            // unchecked.
            m_oldValue = oldValue;
            m_newValue = newValue;
        }

        /// <summary>
        /// Gets the event's old value.
        /// </summary>
        public double OldValue
        {
            get
            {
                return m_oldValue;
            }
        }

        /// <summary>
        /// Gets the event's new value.
        /// </summary>
        public double NewValue
        {
            get
            {
                return m_newValue;
            }
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of this event.
        /// </summary>
        /// <returns><see cref="string"/> containing a short description of this event.</returns>
        public override string ToString()
        {
            // name=newValue
            return string.Format(CultureInfo.CurrentCulture, "{0}: NewValue={1}",
                GetType().Name, NewValue);
        }

        private double m_oldValue;
        private double m_newValue;
    }
}
