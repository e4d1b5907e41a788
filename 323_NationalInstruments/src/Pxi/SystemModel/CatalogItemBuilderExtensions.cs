using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
	/// <summary>
	/// Extension methods for <see cref="ICatalogItemBuilder"/>
	/// </summary>
	public static class CatalogItemBuilderExtensions
	{
		/// <summary>
		/// Builds a PXI hybrid slot module.
		/// </summary>
		/// <param name="builder">A <see cref="ICatalogItemBuilder"/>.</param>
		/// <param name="formFactorKind">The form factor kind of the module.</param>
		/// <param name="localizedHardwareName">The localized hardware name of the module.</param>
		/// <param name="catalogItemLocalName">The local name of the module in the system model catalog.</param>
		public static IProcess BuildPxi1Module(this ICatalogItemBuilder builder, KindName formFactorKind, string localizedHardwareName, string catalogItemLocalName)
			=> BuildModule(builder, formFactorKind, localizedHardwareName, catalogItemLocalName, new Pxi1SlotConnectorInfo());

		/// <summary>
		/// Builds a PXIe peripheral slot module.
		/// </summary>
		/// <param name="builder">A <see cref="ICatalogItemBuilder"/>.</param>
		/// <param name="formFactorKind">The form factor kind of the module.</param>
		/// <param name="localizedHardwareName">The localized hardware name of the module.</param>
		/// <param name="catalogItemLocalName">The local name of the module in the system model catalog.</param>
		public static IProcess BuildPxieModule(this ICatalogItemBuilder builder, KindName formFactorKind, string localizedHardwareName, string catalogItemLocalName)
			=> BuildModule(builder, formFactorKind, localizedHardwareName, catalogItemLocalName, new PxieSlotConnectorInfo());

		/// <summary>
		/// The slot connector is attached to the root returned by CreateRoot, so the root must be
		/// created first. Each module built here gets exactly one slot connector, PXI or PXIe,
		/// chosen by the caller.
		/// </summary>
		private static IProcess BuildModule(ICatalogItemBuilder builder, KindName formFactorKind, string hardwareName, string catalogName, SlotConnectorInfo slotConnector)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var slotSpan = GetSlotSpan(builder, catalogName);
			var module = moduleHelper.CreateRoot(formFactorKind, hardwareName,
				catalogName, null, slotSpan);
			moduleHelper.AddModuleConnector(module, slotConnector);
			return module;
		}

		/// <summary>
		/// Gets how many chassis slots the module occupies from the catalog metadata registered
		/// under catalogItemLocalName. When there is no module metadata, or it has no span, the
		/// span falls back to 1. A module only spans more slots, e.g. 2, when its metadata says so.
		/// </summary>
		private static int GetSlotSpan(ICatalogItemBuilder builder, string catalogItemLocalName)
		{
			var moduleMetadata = ModuleMetadata.GetFrom(builder.GetCatalogMetadata(catalogItemLocalName));
			return moduleMetadata?.ModuleSlotSpan ?? 1;
		}
	}

	/// <summary>Instructs the Slot configuration system model builder to add
	/// a Pxi1 connector to a slot node</summary>
	public sealed class Pxi1SlotConnectorInfo : SlotConnectorInfo
	{
		/// <summary>Pxi1 slot connector constructor</summary>
		public Pxi1SlotConnectorInfo()
			: base("PXI", PxiHybridConnectorCatalogItem.Name) { }
	}

	/// <summary>Instructs the Slot configuration system model builder to add
	/// a PXIe connector to a slot node</summary>
	public sealed class PxieSlotConnectorInfo : SlotConnectorInfo
	{
		/// <summary>PXIe slot connector constructor</summary>
		public PxieSlotConnectorInfo()
			: base("PXIe", PxiePeripheralConnectorCatalogItem.Name) { }
	}
}
