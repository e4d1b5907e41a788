/*
 * Builds a module's default hardware alias from its parent chassis's alias as "<link
 * name>Slot<slot>". For example, a link name of PXI1 and slot 3 give PXI1Slot3. In every other
 * case it falls back to the base service.
 */
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Implements a <see cref="HardwareAliasService"/>.
    /// </summary>
    public class PxiModuleHardwareAliasService : HardwareAliasService
    {
        /// <inheritdoc/>
        public override string GetDefaultHardwareAlias(string persistentSystemId, ISystemModelContent catalogItem, ISystemModelContent parent, int slot)
        {
            if (parent != null)
            {
                if (parent.TryGetValue(DiscoverySymbols.HardwareAlias, out string chassisName)) 
                {
                    string baseName = PxiDiscoveryUtilities.GetLinkNameFromChassisName(chassisName);
                    // An empty or null link name would give an alias like "Slot3", so that case
                    // goes to the base service.
                    if (!string.IsNullOrEmpty(baseName))
                    {
                        return $"{baseName}Slot{slot}";
                    }
                }
            }

            // Reached when there is no parent, the parent has no alias, or no link name can be
            // derived.
            return base.GetDefaultHardwareAlias(persistentSystemId, catalogItem, parent, slot);
        }
    }
}
