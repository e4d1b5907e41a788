/*
 * Describes one two-port PXI XNET module to the hardware catalog. Build creates the root and sets
 * its reset mode to 0 and self-test mode to 1. It gives the root a PXI slot connector and then
 * adds two SubD9 ports, each created and immediately linked to the root. The connector helper is
 * fetched once and shared by both ports. Their names, CANXSPort1 and CANXSPort2, keep them apart
 * on the same module.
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
	[NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIPXI8513_2CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x73AD)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI8513_2CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
	{
		/// <summary>
		/// Atomized XName, so equality against it is a reference check on one shared instance.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI8513_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var kind = NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETPXIModuleKind.Name;
			string title = LocalizedStrings.NIPXI8513_2;
			// Direct casts throw InvalidCastException if the builder or the returned helper does
			// not implement the named interface.
			IModuleHighLevelHelper helper = (IModuleHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess process = helper.CreateRoot(kind, title, "NIPXI8513_2", null, 1);
			IPropertyValueSetter setter = (IPropertyValueSetter)builder;
			// Casting through object defers the type check to run time, where a process without
			// ISystemModelContent throws InvalidCastException.
			ISystemModelContent content = (ISystemModelContent)(object)process;
			var supportedResetModes = DiscoverySymbols.SupportedResetModes;
			// The same setter call pattern stores 1 for self-test modes on the next line.
			setter.SetValue<int>(content, supportedResetModes, 0);
			((IPropertyValueSetter)builder).SetValue<int>((ISystemModelContent)(object)process, DiscoverySymbols.SupportedSelfTestModes, 1);
			helper.AddModuleConnector(process, new SlotConnectorInfo("PXIConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// This one helper creates both port instances that follow.
			IConnectorHighLevelHelper connectorHelper = (IConnectorHighLevelHelper)((ICatalogBuilderHelper)builder).GetHighLevelHelper<IConnectorHighLevelHelper>();
			// First port, SubD9 type, with localized title and fixed name CANXSPort1; it is linked
			// before the second port is created.
			IProcess process2 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANXSPort1, "CANXSPort1");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process2);
			// Second port, with the same type and a distinct name CANXSPort2. Reusing the first
			// port's name would give the root two connectors with one name.
			IProcess process3 = connectorHelper.CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANXSPort2, "CANXSPort2");
			((IHardwareHighLevelHelper)helper).AddConnector(process, process3);
		}
	}
}
