using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

#pragma warning disable 0618 // Obsolete PropertyID
#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Provides the private catalog item for restricted third-party PXI modules.
	/// </summary>
	[ExportItemToCatalog(typeof(RestrictedThirdPartyModuleCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithModuleMetadata(typeof(RestrictedThirdPartyModuleCatalogItem))]
	public class RestrictedThirdPartyModuleCatalogItem : PxiModuleCatalogItemExport<DeviceKind>
	{
		/// <summary>
		/// The name of the <see cref="RestrictedThirdPartyModuleCatalogItem"/>.
		/// </summary>
		public static readonly XName Name = CreatePxiPlatformName("RestrictedThirdPartyModule");

		/// <inheritdoc/>
		protected override string LocalizedHardwareName => string.Empty;

		/// <inheritdoc/>
		protected override string ModelName => string.Empty;

		/// <inheritdoc/>
		public override void Build(ICatalogItemBuilder builder)
		{
			// Only the root process is built here; the empty hardware and model names mean no
			// hardware-specific content is added beyond what the helper provides.
			var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// SetCommonSymbols must run after the root exists, since it attaches the symbols to
			// that process rather than only to the catalog item.
			var root = BuildRootProcess(builder, helper);

			// Need to make sure the appropriate symbols are on the process, also.
			SetCommonSymbols(builder, root);
		}

		/// <inheritdoc/>
		protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder) => 0;
	}
}
