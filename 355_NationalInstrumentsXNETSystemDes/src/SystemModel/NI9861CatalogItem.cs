/*
 * Describes one C Series XNET module with a single SubD9 port to the hardware catalog. Build
 * creates the root item through the module helper, sets its reset and self-test modes, and
 * attaches the carrier slot connector. It then creates the port through a separate connector
 * helper and links it to the root with AddConnector. The port exists as its own process until that
 * link is made.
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
	[ExportItemToCatalog(typeof(NI9861CatalogItem), AccessModifier = (CatalogAccessModifier.Public))]
	[WithHardwareIdentifierMetadata(9, 4243, 29820)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9861CatalogItem : ICatalogItemExport<XNETcSeriesModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9861", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETcSeriesModuleKind.Name;
			string title = LocalizedStrings.NI9861;
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NI9861", null, 1);
			IPropertyValueSetter setter = (IPropertyValueSetter)builder;
			// Casting through object makes the compiler accept the conversion whatever IProcess
			// and ISystemModelContent are; an incompatible object at run time throws
			// InvalidCastException here.
			ISystemModelContent content = (ISystemModelContent)(object)process;
			var supportedResetModes = DiscoverySymbols.SupportedResetModes;
			// Reset modes get 0 here and self-test modes get 1 on the next line, both stored as
			// int values on the same root.
			setter.SetValue<int>(content, supportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			helper.AddModuleConnector(process, new SlotConnectorInfo("cSeriesConnector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			// Connector instances come from a second helper requested from the builder, not from
			// the module helper.
			IConnectorHighLevelHelper connectorHelper = (IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The title comes from localized strings, while the last argument is a fixed name that
			// stays the same in every language.
			IProcess process2 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANLSPort, "CANLSPort");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
		}
	}
}
