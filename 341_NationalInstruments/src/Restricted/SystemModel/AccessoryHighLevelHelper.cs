using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// Exports high level helper to build Accessories. Implements all methods from IAccessoryHighLevelModel
	/// </summary>
	[Export(typeof(IAccessoryHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
	internal sealed class AccessoryHighLevelHelper : HighLevelHelper, IAccessoryHighLevelHelper
	{
		#region Add methods

		/// <summary>
		/// Creates an instance of a root level process for Accessory
		/// </summary>
		/// <param name="kind">Kind for the root process. Must be a kind that derives from Accessory</param>
		/// <param name="localizedHardwareName">Localized name of the accessory hardware</param>
		/// <param name="catalogItemName">Name of the catalog item</param>
		/// <param name="identifier">The identifier for this HardwareProduct.</param>
		/// <returns>An instance of a root process for Accessories</returns>
		public IProcess CreateRoot(KindName kind, string localizedHardwareName, string catalogItemName, HardwareIdentifier identifier)
		{
			// The kind check runs before anything is created, so a wrong kind leaves no stray
			// catalog item.
			VerifyKind(kind, AccessoryKind.Name, "CreateRoot may only be called with a kind which derives at some point from Accessory.");

			var catalogItem = Helper.CreateCatalogItem(catalogItemName);
			var accessoryRootProcess = Helper.CreateRootProcess(catalogItem, catalogItemName, kind);
            // The identifier must be set before the alias, on the freshly created root process.
            SetHardwareIdentifierSymbol(accessoryRootProcess, catalogItemName, identifier);
			Helper.SetValue(accessoryRootProcess, Symbols.AliasName, localizedHardwareName);
			return accessoryRootProcess;
		}

		/// <summary>
		/// Adds a connector to the accessory.
		/// </summary>
		/// <param name="rootProcess">Root process that contains all of the hardware's parts.</param>
		/// <param name="connector">The connector to be added to the process represented by the hardware.</param>
		public void AddConnector(IProcess rootProcess, IProcess connector)
		{
			// Throws ArgumentException, naming the accessory parameter, before the connector is
			// attached, so a non-accessory root is never changed.
			CheckThatAccessoryIsValid(rootProcess);
			Helper.AddSubprocess(rootProcess, connector);
		}

		private void CheckThatAccessoryIsValid(IProcess accessory)
		{
			if (!accessory.IsKind<AccessoryKind>())
			{
				throw new ArgumentException(Core.LocalizationHelpers.NotLocalized("Accessory had an incorrect kind. It must be a Accessory."), nameof(accessory));
			}
		}

		#endregion
	}
}
