/*
 * Builds module catalog items through the catalog builder helper inherited from HighLevelHelper,
 * whose Initialize must run before any call. CreateRoot checks that the form factor kind derives
 * from Module, then creates the catalog item and root process and sets the hardware identifier and
 * alias name. The other methods then add connectors, accessory slots and an internals process to
 * that root, and each one that takes a module process first checks its kind. The instance keeps
 * the last process it marked as internals, and GetInternalsProcess returns that stored value.
 */
namespace NationalInstruments.SystemModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using NationalInstruments.SourceModel;

    using static System.FormattableString;

    /// <summary>
    /// A helper class which can be used to create higher-level modules using the Catalog Builder API.
    /// </summary>
    [Export(typeof(IModuleHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class ModuleHighLevelHelper : HighLevelHelper, IModuleHighLevelHelper
    {
        /// <summary>
        /// Each call to SetInternalsProcess replaces this value, so only the most recently marked
        /// process is kept; it is null until then.
        /// </summary>
        private IProcess _internalsProcess;

        /// <inheritdoc />
        public IProcess CreateRoot(
            KindName kind,
            string localizedHardwareName,
            string catalogItemName,
            HardwareIdentifier identifier)
        {
            // Defaults to a module that takes one slot.
            return this.CreateRoot(kind, localizedHardwareName, catalogItemName, identifier, 1);
        }

        /// <inheritdoc />
        public IProcess CreateRoot(
            KindName formFactorKind,
            string localizedHardwareName,
            string catalogItemName,
            HardwareIdentifier identifier,
            int numberOfSlotsTaken)
        {
            // Throws ArgumentException before CreateCatalogItem is called, so a wrong kind creates
            // nothing.
            this.VerifyKind(formFactorKind, ModuleKind.Name, "CreateRoot may only be called with a form factor kind which derives at some point from Module.");

            var tree = this.Helper.CreateCatalogItem(catalogItemName);
            var root = this.Helper.CreateRootProcess(tree, catalogItemName, formFactorKind);
            
            // A null identifier is filled from the catalog item's hardware identifier metadata, if
            // any; when neither exists, no symbol is set.
            this.SetHardwareIdentifierSymbol(root, catalogItemName, identifier);

            this.Helper.SetValue(root, Symbols.AliasName, localizedHardwareName);

            return root;
        }

        /// <inheritdoc />
        public IProcess CreateRoot(
            KindName formFactorKind,
            KindName functionKind,
            string localizedHardwareName,
            string catalogItemName,
            HardwareIdentifier identifier,
            int numberOfSlotsTaken)
        {
            var root = this.CreateRoot(formFactorKind, localizedHardwareName, catalogItemName, identifier, numberOfSlotsTaken);
            this.CheckThatModuleIsValid(root);

            // The function subprocess is named after the catalog item, so catalog item "X" gives
            // "X.Function", and it becomes the stored internals process.
            var subprocess = this.Helper.CreateSubprocess(root, Invariant($"{catalogItemName}.Function"), functionKind);
            this.SetInternalsProcess(subprocess);

            return root;
        }

        /// <inheritdoc />
        public void AddInternalsProcess(IProcess moduleProcess, IProcess internalsProcess)
        {
            // Only the module is validated; the internals process is marked before it is added as
            // a subprocess.
            this.CheckThatModuleIsValid(moduleProcess);

            this.SetInternalsProcess(internalsProcess);
            this.Helper.AddSubprocess(moduleProcess, internalsProcess);
        }

        private void SetInternalsProcess(IProcess internalsProcess)
        {
            this._internalsProcess = internalsProcess;
            // This is the symbol that GetInternalsIfDefined looks for among a process's
            // subprocesses.
            this.Helper.SetValue(internalsProcess, Symbols.IsInternals, true);
        }

        /// <inheritdoc />
        public IProcess GetInternalsProcess(IProcess moduleProcess)
        {
            return this._internalsProcess;
        }

        /// <inheritdoc />
        public void AddAccessorySlot(
            IProcess process,
            string name,
            int connectorNumber,
            IEnumerable<string> tags,
            string localizedSlotName)
        {
            this.CheckThatModuleIsValid(process);

            this.CreateAccessorySlot(process, name, connectorNumber, tags, localizedSlotName);
        }

        /// <inheritdoc />
        public void SetNumberOfSlotsTaken(IProcess moduleProcess, int numberOfSlotsTaken)
        {
            this.CheckThatModuleIsValid(moduleProcess);

            // Zero or negative counts throw, but only after the module kind check passes.
            if (numberOfSlotsTaken <= 0)
            {
                throw new ArgumentException("NumSlotsTaken must be greater than zero.", "numberOfSlotsTaken");
            }
        }

        /// <inheritdoc />
        public void AddModuleConnector(
            IProcess moduleProcess,
            SlotConnectorInfo connectorInfo,
            int slotLocation)
        {
            this.CheckThatModuleIsValid(moduleProcess);

            // The connector is instantiated from the catalog item named by DefinitionName under
            // the instance name connectorInfo.Name; the cast throws InvalidCastException if the
            // item is not a process.
            var connector = (IProcess)this.Helper.InstantiateCatalogItem(connectorInfo.DefinitionName, connectorInfo.Name);
            this.AddConnector(moduleProcess, connector);
        }

        /// <inheritdoc />
        public void AddModuleConnector(IProcess moduleProcess, SlotConnectorInfo connectorInfo)
        {
            // Uses slot location 0.
            this.AddModuleConnector(moduleProcess, connectorInfo, 0);
        }

        /// <inheritdoc />
        public void AddConnector(IProcess rootProcess, IProcess connector)
        {
            this.CheckThatModuleIsValid(rootProcess);

            this.Helper.AddSubprocess(rootProcess, connector);
        }

        private void CheckThatModuleIsValid(IProcess moduleProcess)
        {
            // Every method here that takes a module process runs this same check and throws on any
            // kind not derived from Module.
            if (!KindUtilities.IsKind<ModuleKind>(moduleProcess))
            {
                throw new ArgumentException("Module had an incorrect kind. It must be a Module.", "moduleProcess");
            }
        }
    }
}
