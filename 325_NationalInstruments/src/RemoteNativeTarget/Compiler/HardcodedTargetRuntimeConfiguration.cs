using System.Collections.Generic;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using SDES = NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.TargetRuntimeConfigurationPropertyIdentifier;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Hardcoded target runtime configuration that enables running VIs via file share
    /// </summary>
    public sealed class HardcodedTargetRuntimeConfiguration : IProvideTargetRuntimeConfiguration
    {
        /// <summary>
        /// The same single-entry list is shared by every access-list property built below.
        /// </summary>
        private static readonly string[] _allAccessList = new[] { "+*" };

        /// <inheritdoc/>
        public IEnumerable<TargetRuntimeConfigurationProperty> Properties => new[]
            {
                TargetRuntimeConfigurationProperty.MakeBooleanProperty(SDES.VIServerEnableTcp, false), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeStringArrayProperty(SDES.VIServerTcpAccessList, _allAccessList), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeBooleanProperty(SDES.VIServerTcpAccessIsParanoid, true), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeStringArrayProperty(SDES.VIServerVIAccessList, _allAccessList), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeBooleanProperty(SDES.RemoteFrontPanelServerEnabled, false), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeStringArrayProperty(SDES.RemoteFrontPanelTcpAccessList, _allAccessList), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeStringArrayProperty(SDES.RemoteFrontPanelVIAccessList, _allAccessList), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeStringArrayProperty(SDES.RtProtocolTcpAccessList, _allAccessList), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakePathProperty(SDES.BaseVirtualInstrumentPath, new[] { "home", "lvuser", "natinst", "bin" }), // must be consistent with the SDES
                TargetRuntimeConfigurationProperty.MakeBooleanProperty(SDES.EnableFileSharing, true), // allow to access the file support
                TargetRuntimeConfigurationProperty.MakePathProperty( SDES.ApplicationPath, new[] { "c", "ni-rt", "startup" }),
            };
    }
}
