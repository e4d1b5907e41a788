using NationalInstruments.NetworkVariable.WindowsForms;

namespace NationalInstruments.NetworkVariable.Internal.WindowsForms
{
    /// <summary>
    /// Provides data for events that occur when a value is
    /// updated on a NetworkVariableBinding.
    /// </summary>
    internal class BindingDataUpdatedEventArgs<TValue> : DataUpdatedEventArgs<TValue>
    {
        /// <summary>
        /// Gets the network variable binding that updated
        /// the data value.
        /// </summary>
        public NetworkVariableBinding Binding { get { return m_binding; } }

        /// <summary>
        /// Initializes a new instance of the
        /// BindingDataUpdatedEventArgs class.
        /// </summary>
        /// <param name="binding">
        /// The network variable binding that updated the 
        /// datavalue.
        /// </param>
        /// <param name="data">
        /// The data value that was updated.
        /// </param>
        public BindingDataUpdatedEventArgs(NetworkVariableBinding binding, NetworkVariableData<TValue> data)
            : base(data)
        {
            // The binding is not checked for null, unlike data, which the base constructor
            // rejects.
            m_binding = binding;
        }

        private NetworkVariableBinding m_binding;
    }
}
