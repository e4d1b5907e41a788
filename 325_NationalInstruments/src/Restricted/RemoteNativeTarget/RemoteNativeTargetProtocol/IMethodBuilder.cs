using System;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides the interface for constructing a new method object from a
    /// read-only message, and potentially exercising a rundown callback conditionally
    /// given a failed read or successful message tranmission (after which the rundown
    /// callback client should discard the buffer and rundown).
    /// </summary>
    public interface IMethodBuilder
    {
        /// <summary>
        /// Reads a method from the message and returns a rundown callback to run after a failed
        /// read or after the message has been sent.
        /// </summary>
        Action Unflatten(IMessageDeserializer message);
    }
}
