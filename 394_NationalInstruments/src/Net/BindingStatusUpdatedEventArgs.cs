using System;

namespace NationalInstruments.Net
{
    /// <summary>Class containing the current connection status, errors, and messages</summary>
    public class BindingStatusUpdatedEventArgs : ConnectionStatusUpdatedEventArgs
    {
        /// <summary>
        /// Status, error code and message are kept by the base class; this type only adds the
        /// binding that raised the update.
        /// </summary>
        DataSocketBinding m_binding;

        /// <summary>
        /// Constructs a new BindingStatusUpdatedEventArgs
        /// </summary>
        /// <param name="binding">The binding raising the status update</param>
        /// <param name="status">Current status of the connection</param>
        /// <param name="errorCode">Error code for the conection.</param>
        /// <param name="message">Error or status message.</param>
        public BindingStatusUpdatedEventArgs(DataSocketBinding binding, ConnectionStatus status, Int32 errorCode, String message)
            : base(status, errorCode, message)
        {
            // Null is accepted here; ToString and Binding both tolerate a missing binding.
            m_binding = binding;
        }

        /// <summary>
        /// Gets a string representation of the arguments
        /// </summary>
        /// <returns>A string representation of the arguments</returns>
        public override String ToString()
        {
            // Only the binding name and Message are shown; status and error code are left out, and
            // a null binding yields an empty name.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Binding={1},Message={2}", this.GetType().Name, m_binding == null ? String.Empty : m_binding.Name, Message);
        }

        /// <summary>
        /// Gets the binding raising the status update
        /// </summary>
        public DataSocketBinding Binding { get { return m_binding; } }
    }
}
