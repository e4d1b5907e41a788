/*
 * Describes one C Series XNET module with a single high-speed CAN port to the hardware catalog.
 * Build creates the root through the module helper and sets its reset mode to 0 and self-test mode
 * to 1. It then adds the carrier slot connector, creates one SubD9 connector instance and attaches
 * it to the root. The port is created independently and only joins the module through the
 * AddConnector call that follows.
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
	[ExportItemToCatalog(typeof(NI9862CatalogItem), AccessModifier = (CatalogAccessModifier.Public))]
	[WithHardwareIdentifierMetadata(9, 4243, 29821)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9862CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9862", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETcSeriesModuleKind.Name;
			string title = LocalizedStrings.NI9862;
			// If the builder or the helper it returns lacks the cast interface, this line throws
			// InvalidCastException and no root is made.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NI9862", null, 1);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The slot connector's target kind is named in a different namespace from this
			// plugin's own names, so both local name and namespace must match for the link to
			// resolve.
			helper.AddModuleConnector(process, new SlotConnectorInfo("cSeriesConnector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			// The connector helper is fetched and used inline here, and the resulting instance is
			// titled from a localized string but keyed by the fixed name CANHSPort.
			IProcess process2 = ((IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>()).CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANHSPort, "CANHSPort");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
		}
	}
}
