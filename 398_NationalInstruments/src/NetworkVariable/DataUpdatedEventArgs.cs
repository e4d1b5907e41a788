using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Provides data for events that occur when data values are
    /// retrieved from a network.
    /// </summary>
    public class DataUpdatedEventArgs<TValue> : EventArgs
    {
        /// <summary>
        /// Gets the data value that was retrieved.
        /// </summary>
        public NetworkVariableData<TValue> Data { get { return m_data; } }

        /// <summary>
        /// Initializes a new instance of the DataUpdatedEventArgs class.
        /// </summary>
        /// <param name="data">The data value that was updated in the cache.</param>
        public DataUpdatedEventArgs(NetworkVariableData<TValue> data)
        {
            // Data is required. A null argument is rejected here, so handlers never need a null
            // check on Data.
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }

            m_data = data;
        }

        private NetworkVariableData<TValue> m_data;
    }
}
