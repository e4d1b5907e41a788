using NationalInstruments.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// This class contains logic to assist in prevention loading modules that are too wide (span > 1 slot) or take up more
    /// than their alloted number of slots if alongside other modules, or if there is a conflict between module connectors and their Process
    /// </summary>
    public sealed class ChassisSlotFactoryFilter : IProcessFactoryFilter
    {
        /// <inheritdoc/>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            // Anything without module metadata is refused, so only modules can be adopted into
            // slots.
            var moduleMetadata = ModuleMetadata.GetFrom(childMetadata);

            if (moduleMetadata == null)
            {
                // Not a module
                return true;
            }

            if (!parentProcess.IsKind<ChassisSlotKind>())
            {
                // parentProcess is not a slot
                return true;
            }

            // Chassis has already been verified to be a valid Chassis in AddSlot.
            var chassisSlots = parentProcess.Parent.Subprocesses.OfKind<ChassisSlotKind>().ToArray();
            // The index is the position among slot subprocesses in order, not the SlotNumber
            // value, so gaps in numbering do not matter.
            var parentIndex = ListHelper.IndexOf(chassisSlots, parentProcess);

            // A slot not found among its parent's slots is refused rather than risking
            // out-of-range indexing below.
            if (parentIndex < 0)
            {
                return true;
            }

            // The order matters: the range is bounds-checked first so the occupancy loops can
            // index the slot array without checks.
            if (ModuleSpillsOver(parentIndex, moduleMetadata, chassisSlots))
            {
                return true;
            }

            if (SlotsAreAlreadyOccupied(parentIndex, moduleMetadata, chassisSlots))
            {
                return true;
            }

            // Connector compatibility is checked last, only once the module physically fits.
            if (ModuleIsIncompatibleWithSlotConnectors(parentProcess, moduleMetadata))
            {
                return true;
            }

            return false;
        }

        private static IProcess FindModuleInSlot(IProcess chassisSlot)
        {
            return chassisSlot.Subprocesses.OfKind<ModuleKind>().FirstOrDefault();
        }

        private static Tuple<int, int> DetermineStartEndIndices(int parentIndex, ModuleMetadata moduleMetadata)
        {
            // The connector offset says which slot of the module's span holds its connector.
            // Example: parent index 3, offset 1, span 2 gives slots 2 to 3.
            int startSlotIndex = parentIndex - moduleMetadata.ModuleConnectorOffset;
            int endSlotIndex = startSlotIndex + moduleMetadata.ModuleSlotSpan - 1;
            return Tuple.Create(startSlotIndex, endSlotIndex);
        }

        private static bool ModuleSpillsOver(int parentIndex, ModuleMetadata moduleMetadata, IProcess[] chassisSlots)
        {
            var indicies = DetermineStartEndIndices(parentIndex, moduleMetadata);
            var startSlotIndex = indicies.Item1;
            var endSlotIndex = indicies.Item2;

            return startSlotIndex < 0 || endSlotIndex >= chassisSlots.Length;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Bumping code cover because of unit tests")]
        private static bool SlotsAreAlreadyOccupied(int parentIndex, ModuleMetadata moduleMetadata, IProcess[] chassisSlots)
        {
            // All chassis slots and the module have already been verified to be valid in TryAdopt
            var indicies = DetermineStartEndIndices(parentIndex, moduleMetadata);
            var startSlotIndex = indicies.Item1;
            var endSlotIndex = indicies.Item2;

            // A module in the parent slot itself is tolerated as a replacement unless it is marked
            // Immovable; any module elsewhere in the range blocks.
            for (int index = startSlotIndex; index <= endSlotIndex; index++)
            {
                var module = FindModuleInSlot(chassisSlots[index]);

                if (module != null)
                {
                    if (index != parentIndex ||
                        module.CheckValueIsTrue(Symbols.Immovable))
                    {
                        return true;
                    }
                }
            }

            // Search backwards from the bottom of the module range for modules
            for (int index = startSlotIndex - 1; index >= 0; index--)
            {
                var module = FindModuleInSlot(chassisSlots[index]);

                if (module != null)
                {
                    if (SlotRangeCollidesWithExistingModule(startSlotIndex, endSlotIndex, module, index))
                    {
                        return true;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Search forwards from the top of the module range for modules
            for (int index = endSlotIndex + 1; index < chassisSlots.Length; index++)
            {
                var module = FindModuleInSlot(chassisSlots[index]);

                if (module != null)
                {
                    if (SlotRangeCollidesWithExistingModule(startSlotIndex, endSlotIndex, module, index))
                    {
                        return true;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return false;
        }

        private static bool SlotRangeCollidesWithExistingModule(int startSlotIndex, int endSlotIndex, IProcess otherModule, int otherModuleSlotIndex)
        {
            var moduleMetadata = ModuleMetadata.GetFrom(otherModule.GetMetadata());

            // A non-module in a slot has unknown width, so it is treated as colliding.
            if (moduleMetadata == null)
            {
                // This probably shouldn't happen. It means we somehow adopted a non-module into a chassis slot.
                // Be conservative.
                return true;
            }

            var indicies = DetermineStartEndIndices(otherModuleSlotIndex, moduleMetadata);
            var otherModuleStartIndex = indicies.Item1;
            var otherModuleEndIndex = indicies.Item2;

            // Two inclusive ranges overlap unless one ends before the other starts. Example: 2 to
            // 3 and 4 to 5 do not overlap, 2 to 4 and 4 to 5 do.
            return !(otherModuleEndIndex < startSlotIndex || endSlotIndex < otherModuleStartIndex);
        }

        /// <summary>
        /// Determines whether a module is incompatible with a connector.
        /// We check connector kind and connector definition name.
        /// We require that the module kind be a subkind of the connectors kind (not the same)
        /// as long as the Kind is the same or a subkind, we consider this a match. The
        /// definition name must match exactly.
        /// </summary>
        private static bool ModuleIsIncompatibleWithSlotConnectors(IProcess parentProcess, ModuleMetadata moduleMetadata)
        {
            // A module with neither a connector name nor a connector kind is always incompatible.
            var parentConnectors = parentProcess.Subprocesses.OfKind<ConnectorKind>();

            // Name and kind are alternatives: a match on either one is enough for compatibility.
            if (moduleMetadata.ModuleConnectorName != null)
            {
                foreach (var parentConnector in parentConnectors)
                {
                    if (parentConnector.CheckValue(FacadeSymbols.CatalogItemName, x => x.Equals(moduleMetadata.ModuleConnectorName)))
                    {
                        return false;
                    }
                }
            }

            if (moduleMetadata.ModuleConnectorKind != null)
            {
                foreach (var parentConnector in parentConnectors)
                {
                    // OfKind also matches subkinds of the module's connector kind.
                    var matchingPorts = parentConnector.Ports.OfKind((KindName)moduleMetadata.ModuleConnectorKind);

                    if (matchingPorts.Any())
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
