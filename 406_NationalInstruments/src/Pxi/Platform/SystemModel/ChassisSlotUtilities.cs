using System;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Utilities for operating with chassis slots.
    /// </summary>
    public static class ChassisSlotUtilities
    {
        /// <summary>
        /// Creates a PXI slot and its connectors based on their definitions from the catalog and sets their alias names and the slot number.
        /// </summary>
        /// <typeparam name="T">The type of helper being passed in.</typeparam>
        /// <param name="helper">The helper doing the building.</param>
        /// <param name="chassis">The chassis to build the slot in.</param>
        /// <param name="slotNumber">The index, in the chassis, of the slot.</param>
        /// <returns>The created slot.</returns>
        public static IProcess CreateSlotInChassis<T>(T helper, IProcess chassis, int slotNumber)
            where T : IPropertyValueSetter, ICatalogItemInstantiator
        {
            // The generic slot item is assumed to bring its connectors as subprocesses; the loop
            // below only renames those, it never adds any.
            var slot = helper.Instantiate(PxiGenericSlotCatalogItem.Name, chassis);
            // Uses the same naming as GetSlotName so slots made here match those made by the
            // chassis slot builders.
            helper.SetValue(slot, Symbols.AliasName, GetSlotName(slotNumber));
            helper.SetValue(slot, Symbols.SlotNumber, slotNumber);

            foreach (var connector in slot.Subprocesses)
            {
                var connectorCatalogItemName = connector.GetCatalogItemName().LocalName;
                // Same scheme as the slot builders: slot 2 with a connector whose local name is X
                // becomes "Slot2ConnectorX", keeping aliases unique per slot.
                var connectorName = GetSlotConnectorName(slotNumber, connectorCatalogItemName);
                helper.SetValue(connector, Symbols.AliasName, connectorName);
            }

            return slot;
        }

        /// <summary>
        /// Gets the slot connector name for a slot and connector definition.
        /// </summary>
        /// <param name="slotNumber">The number of the slot for the connector.</param>
        /// <param name="connectorName">The type of the connector held in the slot.</param>
        /// <returns>The connector name.</returns>
        public static string GetSlotConnectorName(int slotNumber, string connectorName) =>
            FormattableString.Invariant($"{GetSlotName(slotNumber)}Connector{connectorName}");

        /// <summary>
        /// Gets the slot name for a slot number.
        /// </summary>
        /// <param name="slotNumber">The number of the slot.</param>
        /// <returns>The slot name.</returns>
        public static string GetSlotName(int slotNumber) => FormattableString.Invariant($"Slot{slotNumber}");
    }
}
