using System.Collections.Generic;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service that provides the runtime configuration of the current target.
    /// </summary>
    internal interface IProvideTargetRuntimeConfiguration
    {
        /// <summary>
        /// Enumerates the runtime configuration properties of the current target.  Assumes the task is already connected.
        /// </summary>
        IEnumerable<TargetRuntimeConfigurationProperty> Properties { get; }
    }
}
