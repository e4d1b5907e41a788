// Written new from its callers (the system controller's HardwareAssociationTracker symbol holds one; the hardware
// association commands ask it for the parent of a hardware alias): no part holds it.
namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Tracks which discovered hardware each hardware of a system controller is associated with.
    /// </summary>
    public interface IHardwareAssociationTracker
    {
        /// <summary>
        /// Gets the discovery address of the parent the hardware with the given alias is associated with.
        /// </summary>
        /// <param name="hardwareAlias">The hardware alias.</param>
        /// <param name="parentAddress">The parent's discovery address, when one is tracked.</param>
        /// <returns>Whether a parent is tracked for the alias.</returns>
        bool TryGetParent(string hardwareAlias, out DiscoveryAddress parentAddress);
    }
}
