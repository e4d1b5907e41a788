namespace NationalInstruments.NetworkVariable.Internal
{
	/// <summary>
	/// These numeric values are passed to native code, so they must not be renumbered.
	/// </summary>
	internal enum ConnectionAttribute
	{
		ConnectionStatus = 0,
		ConnectionError = 1,
		MostRecentData = 2,
		/// <summary>
		/// Sets or queries how many items the client buffer holds, as with a subscriber's
		/// ItemCapacity.
		/// </summary>
		ClientBufferMaximumItems = 3,
		ClientBufferNumberOfItems = 4,
		FlushOnWrite = 5,
    }
}

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Used by the ReadFailure event to indicate the cause of the event.
    /// </summary>
    public enum ReadFailureCause
    {
        /// <summary>
        /// The network variable is unconnected (disconnected). No value is read.
        /// </summary>
        Unconnected,

        /// <summary>
        /// The network variable failed to return a value. The current value is not changed.
        /// </summary>
        NoData
    }

    /// <summary>
    /// Specifies the subscriber connection behavior when the underlying network variable connection is made.
    /// </summary>
    public enum SubscriberConnectionBehavior
    {
        /// <summary>
        /// No reads or writes are performed by the subscriber when the network variable connection is made.
        /// </summary>
        DoNothing,

        /// <summary>
        /// The most recent data node is read when the network variable connection is made. A DataChanged event will occur if the value has been changed.
        /// </summary>
        UpdateOnConnect
    }
}

namespace NationalInstruments.NetworkVariable.Internal
{
	/// <summary>
	/// Numeric identifiers passed to native code. Numbering starts at 1, so zero is not a valid
	/// attribute.
	/// </summary>
	internal enum VariableAttribute
	{
		ServerMaxItems = 1,
		SingleWriter = 2,
		VariablePrototype = 3,
		VariableDescription = 4,
    }
}
