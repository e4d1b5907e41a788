using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// High level helper class for creating chassis objects (and the items contained within them).
    /// </summary>
    [Export(typeof(IChassisHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class ChassisHighLevelHelper : HighLevelHelper, IChassisHighLevelHelper
    {
        #region IChassisHighLevelHelper Implementation

        /// <inheritdoc />
        public IProcess CreateRoot(KindName kind,
                                        string localizedHardwareName,
                                        string catalogItemName,
                                        HardwareIdentifier identifier)
        {
            // Rejects kinds outside the Chassis hierarchy before any catalog item or process is
            // created, so a bad kind leaves nothing behind.
            VerifyKind(kind, ChassisKind.Name, "CreateRoot may only be called with a kind which derives at some point from Chassis.");

            var chassisCatalogItem = Helper.CreateCatalogItem(catalogItemName);
            var chassis = Helper.CreateRootProcess(chassisCatalogItem, catalogItemName, kind);
            // Set after the root exists because the symbol is stored on the chassis process.
            SetHardwareIdentifierSymbol(chassis, catalogItemName, identifier);

            // This is the hardware/product alias name, not a slot alias name - therefore it must be associated with the chassis kind
            Helper.SetValue(chassis, Symbols.AliasName, localizedHardwareName);

            return chassis;
        }

        /// <inheritdoc />
        public void AddConnector(IProcess rootProcess, IProcess connector)
        {
            // The kind check runs first so nothing is added to a process that is not a chassis.
            CheckThatChassisIsValid(rootProcess);
            Helper.AddSubprocess(rootProcess, connector);
        }

        /// <inheritdoc />
        public void AddIOResource(IProcess rootProcess, IProcess resource)
        {
            CheckThatChassisIsValid(rootProcess);
            Helper.AddSubprocess(rootProcess, resource);
        }

        /// <inheritdoc />
        public void AddSlot(IProcess chassis, string name, int number, IEnumerable<SlotConnectorInfo> connectors)
        {
            AddSlot<ChassisSlotKind>(chassis, name, number, connectors);
        }

        public void AddSlot<TKind>(IProcess chassis, string name, int number, IEnumerable<SlotConnectorInfo> connectors) where TKind : ChassisSlotKind
        {
            // Resolving the kind before validation means an unknown TKind fails even for a valid
            // chassis.
            var kind = Helper.GetKind<TKind>();
            CheckThatChassisIsValid(chassis);

            // Slot numbers must be strictly increasing; a duplicate or lower number throws. With
            // slots 1 and 2 present, number 2 is rejected and 3 is accepted.
            if (number <= GetLastSlotNumber(chassis))
            {
                throw new ArgumentException("Slots must be added to a chassis in increasing order", nameof(number));
            }

            var chassisSlot = Helper.CreateSubprocess(chassis, name, kind.Name);
            Helper.SetValue(chassisSlot, Symbols.SlotNumber, number);
            // Only modules are accepted into a freshly created slot.
            Helper.SetValue(chassisSlot, Symbols.SlotAcceptableKinds, new List<KindInfo>() { Helper.GetKind<ModuleKind>() });

            // Connectors are instantiated in enumeration order; a failure partway leaves the slot
            // and earlier connectors in place.
            foreach (var connector in connectors)
            {
                var chassisConnector = Helper.InstantiateCatalogItem(connector.DefinitionName, connector.Name);
                Helper.AddSubprocess(chassisSlot, (IProcess)chassisConnector);
            }
        }

        /// <inheritdoc />
        public void AddSlot(IProcess chassis, string name, IEnumerable<SlotConnectorInfo> connectors)
        {
            // Auto-numbers one past the highest slot, so an empty chassis gets slot 1.
            AddSlot(chassis, name, GetLastSlotNumber(chassis) + 1, connectors);
        }

        /// <summary>
        /// Adds a slot for an accessory connector to a chassis.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="name">The name of the slot to be created.</param>
        /// <param name="connectorNumber">The connector number.</param>
        /// <param name="tags">The tags to be set</param>
        /// <param name="localizedSlotName">The localized slot name</param>
        public void AddAccessorySlot(IProcess process, string name, int connectorNumber, IEnumerable<string> tags, string localizedSlotName)
        {
            CheckThatChassisIsValid(process);
            CreateAccessorySlot(process, name, connectorNumber, tags, localizedSlotName);
        }

        /// <summary>
        /// Checks that the specified chassis is valid.
        /// </summary>
        /// <param name="chassis">The chassis.</param>
        private void CheckThatChassisIsValid(IProcess chassis)
        {
            if (!chassis.IsKind<ChassisKind>())
            {
                throw new ArgumentException("Chassis had an incorrect kind. It must be a Chassis.", nameof(chassis));
            }
        }

        private int GetLastSlotNumber(IProcess chassis)
        {
            // Returns 0 when there are no slots, which makes the first auto-numbered slot 1 and
            // lets any positive explicit number be first.
            return chassis.Subprocesses.OfKind<ChassisSlotKind>().Select(s => s.GetValue<int>(Symbols.SlotNumber)).MaxOrDefault(0);
        }

        #endregion
    }
}
