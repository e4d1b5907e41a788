/*
 * Exports NIPXI5441 as a public FGenPXIModuleKind catalog item, tagged with hardware identifier
 * metadata (third value 0x7111) and module metadata tied to PxiHybridConnectorCatalogItem. Build
 * gets the module helper and creates the root. It then stores front panel and discovery values on
 * the root and adds one PXI slot connector. Every step after CreateRoot uses the returned root, so
 * that call must come first.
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
    ///NIPXI5441CatalogItem
    ///</summary>
    [ExportItemToCatalog(typeof(NIPXI5441CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x1, 0x1093, 0x7111)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5441CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper serves both the root and the connector step.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NIPXI5441" must stay equal to the local name of the Name field below.
            var modelProcess = moduleHelper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPXI5441");

            // A one-element array lists the single supported soft front panel.
            builder.SetValue(modelProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
            // The mode values are stored as int casts, so they follow the enum's underlying
            // numbers.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // The module is declared as supporting self calibration.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // The slot "PXI" and the inline PxiHybridConnector XName must exactly match the
            // connector definition they refer to.
            moduleHelper.AddModuleConnector(modelProcess, new SlotConnectorInfo("PXI", System.Xml.Linq.XName.Get("PxiHybridConnector", @"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }

        /// <summary>
        ///NIPXI5441CatalogItem
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI5441", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}
