/*
 * Describes one PXI XNET module with a single CAN port to the hardware catalog. Build creates the
 * root through the module helper and records reset mode 0 and self-test mode 1 on it. It then
 * attaches the PXI slot connector targeting PxiHybridConnector, and finally creates one SubD9
 * connector instance and links it to the root. The port is titled and named CANXSPort.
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
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPXI8513CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x73AC)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI8513CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
	{
		/// <summary>
		/// XName.Get atomizes the name, so equal names share this instance and compare by
		/// reference.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI8513", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETPXIModuleKind.Name;
			string title = LocalizedStrings.NIPXI8513;
			// InvalidCastException is thrown here if the builder is not an ICatalogBuilderHelper
			// or the helper is not an IModuleHighLevelHelper.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NIPXI8513", null, 1);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The connector name PXIConnector and the target kind PxiHybridConnector pair this
			// module with the PxiHybridConnectorCatalogItem carrier named in WithModuleMetadata.
			helper.AddModuleConnector(process, new SlotConnectorInfo("PXIConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// The connector helper is requested inline, used once, and the new SubD9 instance
			// becomes the root's only port through the next call.
			IProcess process2 = ((IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>()).CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANXSPort, "CANXSPort");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
		}
	}
}
