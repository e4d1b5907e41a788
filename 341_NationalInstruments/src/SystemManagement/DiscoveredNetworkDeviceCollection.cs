using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// An <see cref="FilteredDiscoveredHardwareCollection"/> object containing all discovered network device RootHardware.
    /// </summary>
    internal sealed class DiscoveredNetworkDeviceCollection : FilteredDiscoveredHardwareCollection
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveredNetworkDeviceCollection"/> class.
        /// </summary>
        /// <param name="discoveredHardwareCollection"> The discovery collection to draw from.</param>
        public DiscoveredNetworkDeviceCollection(IDiscoveredHardwareCollection discoveredHardwareCollection)
            : base(discoveredHardwareCollection)
        {
        }
        #endregion

        /// <summary>
        /// Should the specified hardware should be included in this collection.
        /// </summary>
        /// <param name="hardware">The hardware to check.</param>
        /// <returns>True if it should be in the collection, false otherwise.</returns>
        protected override bool ShouldIncludeHardware(ISystemModelContent hardware)
        {
            // Only assisted-detection hardware counts as a network device; other detection modes
            // are excluded even when they have an Ethernet connector.
            if (hardware.GetHardwareDetectionOrDefaultForKind() != HardwareDetection.Assisted)
            {
                return false;
            }

            // The hardware qualifies when it, or anything under it, has an upstream Ethernet
            // connector, so a chassis counts through a module's port.
            return hardware.SelfAndDescendantContent
                .OfKind<EthernetConnectorKind>()
                .Any(e => e.IsConnectorUpstream());
        }
    }
}
