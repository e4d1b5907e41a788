/*
 * Describes one PXI XNET module with a single high-speed CAN port to the hardware catalog. Build
 * creates the root through the module helper and sets reset mode 0 and self-test mode 1 on it. It
 * then attaches a PXI slot connector in place of the C Series one and adds one SubD9 port. The
 * generic argument and the kind passed to CreateRoot both use XNETPXIModuleKind.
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
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPXI8512CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x73AA)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI8512CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
	{
		/// <summary>
		/// XName.Get atomizes the name, so every lookup with the same local name and namespace
		/// receives this exact instance.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI8512", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETPXIModuleKind.Name;
			string title = LocalizedStrings.NIPXI8512;
			// These direct casts throw InvalidCastException if the builder or the returned helper
			// lacks the interface, before the root is created.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NIPXI8512", null, 1);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The slot connector is named PXIConnector and targets the PxiHybridConnector kind;
			// that is the same carrier type given to WithModuleMetadata above.
			helper.AddModuleConnector(process, new SlotConnectorInfo("PXIConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// The port is created as its own process from the SubD9 type, titled by a localized
			// string and keyed by the fixed name CANHSPort, then linked to the root next.
			IProcess process2 = ((IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>()).CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANHSPort, "CANHSPort");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
		}
	}
}
