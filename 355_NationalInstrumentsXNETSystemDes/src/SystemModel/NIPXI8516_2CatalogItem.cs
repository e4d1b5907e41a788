/*
 * Describes one two-port PXI XNET module with LIN ports to the hardware catalog. Build creates the
 * root and stores reset mode 0 and self-test mode 1 on it. It attaches the PXI slot connector,
 * then uses one connector helper to create two SubD9 instances. Each instance is linked to the
 * root with AddConnector right after it is created. Both ports share the connector type and are
 * told apart only by their titles and fixed names.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPXI8516_2CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x73AF)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI8516_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
	{
		/// <summary>
		/// XName.Get returns an atomized name shared by every equal local name and namespace pair.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI8516_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETPXIModuleKind.Name;
			string title = LocalizedStrings.NIPXI8516_2;
			// Throws InvalidCastException if the builder or the helper it returns does not
			// implement the cast interface, before the root is created.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NIPXI8516_2", null, 1);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// PXIConnector targets the PxiHybridConnector kind, the same carrier family given by
			// type to WithModuleMetadata.
			helper.AddModuleConnector(process, new SlotConnectorInfo("PXIConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Requested once and reused for both ports instead of fetching a helper per port.
			IConnectorHighLevelHelper connectorHelper = (IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>();
			// First LIN port: localized title LINPort1 and fixed name LINPort1, linked to the root
			// on the next line.
			IProcess process2 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.LINPort1, "LINPort1");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
			// Second LIN port, built the same way and named LINPort2 so it does not clash with the
			// first on the same root.
			IProcess process3 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.LINPort2, "LINPort2");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process3);
		}
	}
}
