using System;
using System.ComponentModel;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Provides data for the ReadDataCompleted event of the NetworkVariableReader class.
    /// </summary>
    /// <typeparam name="TValue">The type of the data read.</typeparam>
    public class ReadDataCompletedEventArgs<TValue> : AsyncCompletedEventArgs
    {
        private readonly NetworkVariableData<TValue> data;

        /// <summary>
        /// Initializes a new instance of the ReadDataCompletedEventArgs class.
        /// </summary>
        /// <param name="data">The data read; null when the read failed.</param>
        /// <param name="error">Any error that occurred during the read.</param>
        /// <param name="canceled">Indicates if the read was canceled.</param>
        /// <param name="userState">The user-supplied state of the read.</param>
        public ReadDataCompletedEventArgs(NetworkVariableData<TValue> data, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            this.data = data;
        }

        /// <summary>
        /// Gets the data read from the network variable.
        /// </summary>
        public NetworkVariableData<TValue> Data
        {
            get
            {
                // A failed or canceled read rethrows its error here instead of handing back null.
                RaiseExceptionIfNecessary();
                return data;
            }
        }
    }
}
