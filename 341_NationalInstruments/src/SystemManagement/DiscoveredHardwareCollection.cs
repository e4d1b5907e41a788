using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Has helper methods for IDiscoveredHardwareCollection.
    /// </summary>
    [StableApi]
    public static class DiscoveredHardwareCollection
    {
        /// <summary>
        /// Returns only the hardware whose IsSystemController check passes, keeping the
        /// collection's order; the result is lazy, so it reflects the collection at the time it is
        /// enumerated.
        /// </summary>
        public static IEnumerable<ISystemModelContent> GetSystemControllers(this IDiscoveredHardwareCollection hardwareCollection)
        {
            return hardwareCollection.Hardware.Where(DiscoveryUtilities.IsSystemController);
        }

        /// <summary>
        /// Gets the controller of the target system.
        /// </summary>
        /// <param name="content">The target system.</param>
        /// <returns>
        /// The controller RootHardware for the targetSystemRoot, null if no controller was found.
        /// </returns>
        public static ISystemModelContent GetControllerOfSystem(this IDiscoveredHardwareCollection hardwareCollection, ISystemModelContent content)
        {
            // Walks from the content up through its ancestors and uses the nearest discovery
            // address, so content without its own address takes its system from the closest
            // addressed ancestor.
            var discoveryAddress = content.SelfAndAncestorContent.Select(x => x.GetDiscoveryAddress()).FirstOrDefault(x => x != null);
            // Returns null when neither the content nor any ancestor has a discovery address,
            // instead of searching with a null system id.
            return discoveryAddress != null ? hardwareCollection.GetControllerOfSystem(discoveryAddress.PersistentSystemId) : null;
        }

        /// <summary>
        /// Gets the controller of the target system.
        /// </summary>
        /// <param name="persistentSystemId">The persistent system id.</param>
        /// <returns>The controller RootHardware for the persistentSystemId, null if no controller was found.</returns>
        public static ISystemModelContent GetControllerOfSystem(this IDiscoveredHardwareCollection hardwareCollection, string persistentSystemId)
        {
            // Returns the first controller in collection order when more than one reports the same
            // persistent system id.
            return hardwareCollection.Hardware.FirstOrDefault(hardware => hardware.IsSystemController() && hardware.GetPersistentSystemIdForContent() == persistentSystemId);
        }

        /// <summary>
        /// Gets all hardware in the associated system.
        /// </summary>
        /// <param name="persistentSystemId">The persistent system id.</param>
        public static IEnumerable<ISystemModelContent> GetContentsOfAssociatedSystem(this IDiscoveredHardwareCollection hardwareCollection, string persistentSystemId)
        {
            // Uses ordinal string equality, so a null id matches only hardware whose persistent
            // system id is also null.
            return hardwareCollection.Hardware.Where(hardware => hardware.GetPersistentSystemIdForContent() == persistentSystemId);
        }

        /// <summary>
        /// Retrieves all the roots ( a device/chassis without a parent ) of the system available..
        /// I.e. for a PXI system, this could only be a PXI chassis or pxie device if no chassis.
        /// </summary>
        public static IEnumerable<ISystemModelContent> GetRootsOfAssociatedSystem(this IDiscoveredHardwareCollection hardwareCollection, string persistentSystemId)
        {
            // A root is hardware with no parent that belongs to the given system; a device inside
            // a chassis is left out even when its system id matches.
            return hardwareCollection.Hardware.Where(hardware => hardware.Parent is null && hardware.GetPersistentSystemIdForContent() == persistentSystemId);
        }
    }
}
