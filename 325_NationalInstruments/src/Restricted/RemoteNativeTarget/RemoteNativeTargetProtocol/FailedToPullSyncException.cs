using System;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// The build on the host and on the target failed to sync.
    /// </summary>
    [Serializable]
    public class FailedToPullSyncException : Exception
    {
        /// <inheritdoc />
        public FailedToPullSyncException() {}

        /// <inheritdoc />
        public FailedToPullSyncException(string message) : base(message) {}

        /// <inheritdoc />
        public FailedToPullSyncException(string message, Exception innerException) : base(message, innerException) {}

        /// <inheritdoc />
        /// <exclude />
        protected FailedToPullSyncException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
