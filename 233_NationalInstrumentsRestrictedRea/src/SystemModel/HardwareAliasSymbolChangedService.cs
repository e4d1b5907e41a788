using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// This class watches for changes in "Hardware Alias" property for Real-Time targets.
    /// This will disable Salt connect/disconnect status when target IP address changes.
    /// 
    /// Salt’s Real-time session uses the target’s IP address, which is stored in the Targetstatus file as IP And Related details.
    /// This IP address is not updated when the target’s IP address changes in case of DNS Change.
    /// 
    /// The PropertyObservingService call-back function is called before the “Hardware Alias” has been set on the target’s IP address change.
    /// Retrieving and holding the Salt session is delayed until after the “Hardware Alias” has been set in the node connection editor workflows.
    /// </summary>
    internal class HardwareAliasSymbolChangedService : ISystemModelPropertyObserver
    {
        /// <inheritdoc />
        public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
        {
            // An added alias is handled like a change from null to the new value.
            return OnValueChanged(content, addedProperty, null, newValue);
        }

        /// <inheritdoc />
        public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
        {
            // Clearing the alias never triggers a disconnect.
            return false;
        }

        /// <inheritdoc />
        public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
        {
            // Acts only on HardwareAlias changes made on system controller content; every path
            // returns false.
            if (updatedProperty == DiscoverySymbols.HardwareAlias && content.IsSystemController())
            {
                // Only the first remote native target found under the controller is disconnected.
                var associatedRealTimeTarget = GetRealTimeTargetProcesses(content).FirstOrDefault();
                if (associatedRealTimeTarget != null)
                {
                    var envoy = associatedRealTimeTarget.GetAssociatedEnvoy();
                    if (envoy == null)
                    {
                        return false;
                    }

                    // The disconnect is started without awaiting; First throws if the envoy has no
                    // communication service.
                    envoy.QueryService<IRemoteNativeTargetCommunicationService>().First().CommunicationManager.EnsureDisconnectedAsync().IgnoreAwait();
                }
            }

            return false;
        }

        private static IEnumerable<ISystemModelContent> GetRealTimeTargetProcesses(ISystemModelContent content)
        {
            // Covers the content itself and all its descendants, filtered to
            // RemoteNativeTargetKind.
            return content.SelfAndDescendantContent.OfKind<RemoteNativeTargetKind>();
        }
    }
}
