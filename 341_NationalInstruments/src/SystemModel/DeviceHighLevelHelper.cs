using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// This object creates instances of Device in the catalog.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IDeviceHighLevelHelper))]
    internal sealed class DeviceHighLevelHelper : HighLevelHelper, IDeviceHighLevelHelper
    {
        #region IDeviceHighLevelHelper implementation

        /// <summary>
        /// Creates the root process of a device and sets appropriate symbols.
        /// </summary>
        /// <param name="kind">The kind of the root process.</param>
        /// <param name="localizedHardwareName">The alias name of the root process.</param>
        /// <param name="catalogItemName">Logical name of the root process.</param>
        /// <param name="identifier">The device identifier for this device.</param>
        /// <returns>A root process with the input symbols added.</returns>
        public IProcess CreateRoot(KindName kind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier)
        {
            // Rejects any kind that does not derive from Device before a catalog item is created,
            // so a failed call leaves no half-built tree.
            VerifyKind(kind, DeviceKind.Name, "CreateRoot may only be called with a kind which derives at some point from Device.");

            // The same catalog item name labels the tree and the root process.
            ITree tree = Helper.CreateCatalogItem(catalogItemName);
            IProcess rootProcess = Helper.CreateRootProcess(tree, catalogItemName, kind);

            // The identifier is written before the alias; both go on the new root.
            SetHardwareIdentifierSymbol(rootProcess, catalogItemName, identifier);

            Helper.SetValue(rootProcess, Symbols.AliasName, localizedHardwareName);

            return rootProcess;
        }

        #endregion

        /// <summary>
        /// Adds a connector, which are instantiated from an object dervived from PortKind.
        /// See <see cref="ConnectorKind"/> for available values.
        /// </summary>
        /// <param name="rootProcess">Root process to which to add the connector.</param>
        /// <param name="connector">The process to add to the rootProcess.</param>
        public void AddConnector(IProcess rootProcess, IProcess connector)
        {
            // Checks that the target has a Device kind before the subprocess is added; a wrong
            // kind throws ArgumentException and nothing is added.
            CheckThatProcessIsRoot(rootProcess);
            Helper.AddSubprocess(rootProcess, connector);
        }

        /// <summary>
        /// Adds an IO resource, which are instantiated from an object derived from PortKind.
        /// </summary>
        /// <param name="rootProcess">Root process to which to add the resource.</param>
        /// <param name="resource">The process to add to the rootProcess.</param>
        public void AddIOResource(IProcess rootProcess, IProcess resource)
        {
            CheckThatProcessIsRoot(rootProcess);
            Helper.AddSubprocess(rootProcess, resource);
        }

        /// <summary>
        /// This method adds an accessory slot.
        /// </summary>
        /// <param name="process">Process to which to add the slot.</param>
        /// <param name="name"> The name of the slot.</param>
        /// <param name="connectorNumber"> The associated connector.
        /// If invalid connector number is passed an exception is thrown.</param>
        /// <param name="tags"> The list of tags associated with a slot.</param>
        /// <param name="localizedSlotName"> The local name of the slot.</param>
        public void AddAccessorySlot(IProcess process, string name, int connectorNumber,
            IEnumerable<string> tags, string localizedSlotName)
        {
            CheckThatProcessIsRoot(process);
            // Any exception for an invalid connector number comes from CreateAccessorySlot, after
            // the root check.
            CreateAccessorySlot(process, name, connectorNumber, tags, localizedSlotName);
        }

        private void CheckThatProcessIsRoot(IProcess product)
        {
            // Checks the kind only; it does not test whether the process is truly a root.
            if (!product.IsKind<DeviceKind>())
            {
                // The parameter name reported is "product" whatever the caller called it.
                throw new ArgumentException("Product had an incorrect kind. It must be a Device", "product");
            }
        }
    }
}
