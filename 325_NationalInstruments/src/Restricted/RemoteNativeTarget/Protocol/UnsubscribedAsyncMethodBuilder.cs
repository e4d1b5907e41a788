using System;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using CurrentMethodId = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.MethodId;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Protocol
{
    /// <summary>
    /// Describes a method builder for an async API that has no subscriber; unflattening only records the
    /// receipt of the message in the event source.
    /// </summary>
    internal class UnsubscribedAsyncMethodBuilder : BaseAsyncMethodBuilder
    {
        /// <summary>
        /// Unflattens an action by recording the receipt of the message in the event source.
        /// </summary>
        /// <param name="methodId">The method id that was read from the message.</param>
        /// <param name="message">The message being deserialized, which has already read the method id.</param>
        /// <returns>An action to execute.</returns>
        protected override Action UnflattenCore(CurrentMethodId methodId, IMessageDeserializer message)
        {
            // The message is only recorded, never acted on. The method id and message are
            // captured, so the event source reads them when the action runs, not when it is built.
            return () => RemoteNativeTargetEventSource.Log.ReceiveUnregisteredAsyncMethod(methodId, message);
        }
    }
}
