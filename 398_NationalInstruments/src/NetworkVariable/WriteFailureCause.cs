using NationalInstruments.NetworkVariable;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Used by the WriteFailure event to indicate the cause of the event.
    /// </summary>
    public enum WriteFailureCause
    {
        /// <summary>
        /// The network variable is unconnected (disconnected). The data is not written.
        /// </summary>
        Unconnected = 0
    }
}
