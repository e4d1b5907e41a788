using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

#pragma warning disable 0618 // Obsolete PropertyID
#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Provides the catalog item for generic PXI peripheral modules.
	/// </summary>
	[ExportItemToCatalog(typeof(PxiGenericPeripheralModuleCatalogItem))]
	[WithModuleMetadata(typeof(PxiGenericPeripheralConnectorCatalogItem))]
	[WithContextHelpMetadata("PxiGenericPeripheralModule", "Model")]
	public class PxiGenericPeripheralModuleCatalogItem : PxiModuleCatalogItemExport<PxiGenericPeripheralModuleKind>
	{
		/// <summary>
		/// The name of the <see cref="PxiGenericPeripheralModuleCatalogItem"/>.
		/// </summary>
		public static readonly XName Name = CreatePxiPlatformName("PxiGenericPeripheralModule");

		/// <inheritdoc/>
		protected override string LocalizedHardwareName => LocalizedStrings.PxiGenericPeripheralAliasName;

		/// <inheritdoc/>
		protected override string ModelName => string.Empty;

		/// <inheritdoc/>
		protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder) => 0;
	}
}
