/*
 * Builds accessory catalog items. CreateRoot checks the kind, creates a catalog tree and its root
 * process, then records the hardware identifier and the localized alias name on that root.
 * AddConnector rejects a root that is not of accessory kind before attaching the connector as a
 * subprocess. MEF creates a new instance for each import.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Provides utilities for working with accessories in a process.
    /// </summary>
    [Export(typeof(IAccessoryHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class AccessoryHighLevelHelper : HighLevelHelper, IAccessoryHighLevelHelper
    {
        #region IAccessoryHighLevelHelper Implementation
        public IProcess CreateRoot(KindName kind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier)
        {
            // The kind is checked before the catalog tree is created.
            VerifyKind(kind, AccessoryKind.Name, "CreateRoot may only be called with a kind which derives at some point from Accessory.");

            ITree tree = Helper.CreateCatalogItem(catalogItemName);
            IProcess newAccessory = Helper.CreateRootProcess(tree, catalogItemName, kind);

            SetHardwareIdentifierSymbol(newAccessory, catalogItemName, identifier);
            Helper.SetValue(newAccessory, Symbols.AliasName, localizedHardwareName);

            return newAccessory;
        }

        public void AddConnector(IProcess rootProcess, IProcess connector)
        {
            CheckThatAccessoryIsValid(rootProcess);
            Helper.AddSubprocess(rootProcess, connector);
        }

        /// <summary>
        /// Throws ArgumentException when the root is not of AccessoryKind; the connector argument
        /// itself is never checked.
        /// </summary>
        private void CheckThatAccessoryIsValid(IProcess accessory)
        {
            // If there were other things that need to be checked up front before operating
            // on an Accessory, it would go here.
            if (!accessory.IsKind<AccessoryKind>())
            {
                throw new System.ArgumentException("Accessory had an incorrect kind. It must be a Accessory.", nameof(accessory));
            }
        }
        #endregion
    }
}
