using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using System;


namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Base implementation of an IMethodBuilder class to be used in an AsyncLogicalSendChannel.
    /// </summary>
	internal abstract class BaseAsyncMethodBuilder : IMethodBuilder
	{
        /// <summary>
        /// Unserialize a method invocation message, parsing its parameters and optionally
        /// returning a local callback.
        /// </summary>
        /// <remarks>
        /// This implementation of Unflatten assumes that the message is suitable for use
        /// with AsyncMethodBasedMethodDescription. This means that the message has the method
        /// id in the first four bytes.
        /// </remarks>
        public Action Unflatten(Restricted.RemoteNativeTarget.ConnectionManager.IMessageDeserializer message)
        {
            // The method id is read at the current position without moving it, so the read
            // position is advanced by its four bytes before the payload is parsed.
            uint methodId = message.ReadUnsigned32(ConnectionManager.ByteOrder.BigEndian);
            message.AdvanceReadPosition(4);
            return UnflattenCore((MethodId)methodId, message);
        }

        /// <summary>
        /// Only method descriptions derived from AbstractAsyncMethodBasedMethodDescription carry an
        /// id this builder understands; any other type is an argument error.
        /// </summary>
        private int GetMethodId(IMethodDescription method)
	    {
			var fe = method as AbstractAsyncMethodBasedMethodDescription;
	        if (fe == null)
	        {
                throw new ArgumentException("BaseAsyncMethodBuilder requires an AbstractAsyncMethodBasedMethodDescription, but the method is: " + method.GetType());
	        }
            return (int)fe.MethodId;
		}

        protected abstract Action UnflattenCore(MethodId methodId,
            Restricted.RemoteNativeTarget.ConnectionManager.IMessageDeserializer message);
    }
}
