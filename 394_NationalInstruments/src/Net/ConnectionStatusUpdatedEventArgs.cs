using System;
using System.Globalization;

namespace NationalInstruments.Net
{
    /// <summary>
    /// Provides data and constructors for the <see cref="DataSocket.ConnectionStatusUpdated"/> event.
    /// </summary>
    public class ConnectionStatusUpdatedEventArgs : EventArgs
    {
        private ConnectionStatus _status;
        private Int32 _errorCode;
        private string _message;

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ConnectionStatusUpdatedEventArgs"/> 
        /// class with the specified <paramref name="status"/>, <paramref name="errorCode"/>, 
        /// and <paramref name="message"/>.
        /// </summary>
        public ConnectionStatusUpdatedEventArgs(ConnectionStatus status, Int32 errorCode, string message)
        {
            // The values are stored exactly as passed, so errorCode and message may be 0 or null;
            // nothing here validates them against the status.
            _status = status;
            _errorCode = errorCode;
            _message = message;
        }

        #endregion

        /// <include file='NationalInstruments.Net.Doc/ObjectOverrides.xml' path='/Overrides/ToString/*'/>
        public override string ToString()
        {
            // Only the message appears in the string; Status and ErrorCode must be read from their
            // properties.
            return String.Format(
                CultureInfo.CurrentCulture,
                "{0}: Message={1}",
                this.GetType().Name, _message);
        }

        #region Public Properties

        /// <summary>
        /// Gets the status.
        /// </summary>
        public ConnectionStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public Int32 ErrorCode
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        #endregion
    }
}
