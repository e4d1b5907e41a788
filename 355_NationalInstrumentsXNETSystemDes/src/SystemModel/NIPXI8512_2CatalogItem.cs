/*
 * Describes one two-port PXI XNET module to the hardware catalog. Build creates the root item and
 * sets its reset and self-test modes. It attaches the PXI slot connector and then adds two SubD9
 * ports, each created and linked in turn. One connector helper instance serves both ports. Each
 * port carries its own fixed name and localized title so the pair stays distinct on the same root.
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
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPXI8512_2CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x73AB)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI8512_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
	{
		/// <summary>
		/// An atomized XName: any equal local name and namespace pair resolves to this same
		/// instance.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI8512_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETPXIModuleKind.Name;
			string title = LocalizedStrings.NIPXI8512_2;
			// A builder or helper without the cast interface makes this line throw
			// InvalidCastException before CreateRoot runs.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NIPXI8512_2", null, 1);
			IPropertyValueSetter setter = (IPropertyValueSetter)builder;
			// The double cast through object compiles regardless of the static types and throws
			// InvalidCastException at run time if the process does not implement
			// ISystemModelContent.
			ISystemModelContent content = (ISystemModelContent)(object)process;
			var supportedResetModes = DiscoverySymbols.SupportedResetModes;
			// Reset modes receive 0 here and self-test modes receive 1 on the next line, both as
			// int values on the root.
			setter.SetValue<int>(content, supportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			helper.AddModuleConnector(process, new SlotConnectorInfo("PXIConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Fetched once and reused for both ports below, rather than requested again per port.
			IConnectorHighLevelHelper connectorHelper = (IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>();
			// First port: SubD9 type, localized title CANHSPort1, fixed name CANHSPort1. Its name
			// must differ from the second port's.
			IProcess process2 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANHSPort1, "CANHSPort1");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
			// Second port, built the same way but titled and named CANHSPort2. It is attached
			// after the first, which keeps the order in which the root receives its connectors.
			IProcess process3 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANHSPort2, "CANHSPort2");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process3);
		}
	}
}
