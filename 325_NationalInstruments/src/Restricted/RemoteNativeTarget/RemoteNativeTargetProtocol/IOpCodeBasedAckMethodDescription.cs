using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Defines a method which is identified using an <see cref="OpCode"/> and
    /// expects a response to fulfill its completion. In this regard the completion
    /// mechanism is generic when considered as a sub-component of the behavior
    /// invocation protocol's verb-based frame header mechanism. Completion is indicated
    /// by having an ack OpCode and a ErrorCode.
    /// </summary>
    internal interface IOpCodeBasedAckMethodDescription : IOpCodeBasedMethodDescription
    {
        /// <summary>
        /// Sequence number of the request that this acknowledgement answers.
        /// </summary>
        uint RequestorMessageSequenceNumber { get; }

        /// <summary>
        /// Client-defined value that is carried in the header along with the acknowledgement.
        /// </summary>
        int ExtendedData { get; }
    }
}
