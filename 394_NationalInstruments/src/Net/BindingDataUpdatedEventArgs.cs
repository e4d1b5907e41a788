using System;

namespace NationalInstruments.Net
{
    /// <summary>
    /// Arguments used when raising dataUpdateEvents
    /// </summary>
    public class BindingDataUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given and never reassigned, so Binding returns exactly the binding passed to
        /// the constructor, including null.
        /// </summary>
        DataSocketBinding m_binding;

        /// <summary>
        /// Constructs a new BindingDataUpdatedEventArgs
        /// </summary>
        /// <param name="binding">The binding raising the event</param>
        public BindingDataUpdatedEventArgs(DataSocketBinding binding)
        {
            m_binding = binding;
        }

        /// <summary>
        /// Gets a string representation of the arguments
        /// </summary>
        /// <returns>A string representation of the arguments</returns>
        public override String ToString()
        {
            // A null binding prints an empty name rather than throwing, so this stays usable in
            // logging when no binding was supplied.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Binding={1}", this.GetType().Name, m_binding == null ? String.Empty : m_binding.Name);
        }

        /// <summary>
        /// Gets the binding sending data updates
        /// </summary>
        public DataSocketBinding Binding { get { return m_binding; } }
    }
}
