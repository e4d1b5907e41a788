using System.Collections.Generic;
using NationalInstruments.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Responsible for creating protocol client implementations.
    /// </summary>
    internal interface IRemoteNativeTargetClientFactory
    {
        /// <summary>
        /// Creates an protocol client.
        /// </summary>
        IRemoteNativeTargetClient Create();

        /// <summary>
        /// Verifies that the list of target addresses has changed since the client was created. Used for reuse
        /// and error checking.
        /// </summary>
        bool IsTargetAddressListEqual(IEnumerable<string> oldTargetAddresses);
    }
}
