/*
 * Exports NIPXI5406 as a public FGenPXIModuleKind catalog item, carrying hardware identifier
 * metadata with third value 0x71E2 and module metadata bound to PxiHybridConnectorCatalogItem.
 * Build fetches the module helper and creates the root model element. It then sets front panel and
 * discovery values on that root and ends by adding a PXI slot connector. Since each setter and the
 * connector call reference the root, CreateRoot precedes them.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    ///<summary>
    ///NIPXI5406CatalogItem
    ///</summary>
    [ExportItemToCatalog(typeof(NIPXI5406CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x1, 0x1093, 0x71E2)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5406CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper obtained here is used for both the root and the connector.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NIPXI5406" is the same string as the local name in the Name field, so both must be
            // renamed together.
            var modelProcess = moduleHelper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPXI5406");

            // The supported soft front panels are a one-element array holding the Fgen panel
            // identifier.
            builder.SetValue(modelProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
            // The modes are written as int casts, so persisted values are enum numbers and depend
            // on the enum's numbering.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // The module is flagged as supporting self calibration.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector XName is spelled out inline, so a typo in its local name or namespace
            // would not match the PxiHybridConnector definition.
            moduleHelper.AddModuleConnector(modelProcess, new SlotConnectorInfo("PXI", System.Xml.Linq.XName.Get("PxiHybridConnector", @"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }

        /// <summary>
        ///NIPXI5406CatalogItem
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI5406", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}
