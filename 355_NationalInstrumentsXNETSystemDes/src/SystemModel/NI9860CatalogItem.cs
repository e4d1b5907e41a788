/*
 * Describes one C Series XNET module to the hardware catalog. Build gets a module helper from the
 * builder and creates the root item. It then sets the root's reset and self-test modes, attaches
 * the slot connector that places the module in a carrier, and adds two accessory slots. Every call
 * after CreateRoot targets the process it returns, so that call must come first.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NI9860CatalogItem), AccessModifier = (CatalogAccessModifier.Public))]
	[WithHardwareIdentifierMetadata(9, 4243, 30305)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9860CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
	{
		/// <summary>
		/// XName.Get returns an atomized name, so any other XName with the same local name and
		/// namespace is the same instance and compares equal by reference.
		/// </summary>
		public static readonly XName Name = XName.Get("NI9860", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETcSeriesModuleKind.Name;
			string title = LocalizedStrings.NI9860;
			// These are direct casts, so a builder without ICatalogBuilderHelper, or a helper that
			// is not an IModuleHighLevelHelper, throws InvalidCastException before anything is
			// created.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			// The string passed here is the same local name used for Name.
			IProcess process = helper.CreateRoot(kind, title, "NI9860", null, 1);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The two accessory slots below share one accessory type string and differ only in
			// index (1 and 2) and in name, so each keeps a distinct identity on the same root.
			helper.AddModuleConnector(process, new SlotConnectorInfo("cSeriesConnector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			((IAccessoryConnectorHighLevelHelper)helper).AddAccessorySlot(process, "Port1", 1, new string[1] { "XNET Transceiver Cable" }, "Port1");
			((IAccessoryConnectorHighLevelHelper)helper).AddAccessorySlot(process, "Port2", 2, new string[1] { "XNET Transceiver Cable" }, "Port2");
		}
	}
}
