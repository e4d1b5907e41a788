/*
 * Exports NIPXI5402 to the catalog as a public FGenPXIModuleKind item, tagged with hardware
 * identifier metadata (third value 0x7197) and module metadata tied to
 * PxiHybridConnectorCatalogItem. Build gets the module helper and creates the root element. It
 * then writes soft front panel and discovery values onto that root and adds a PXI slot connector
 * last. Each SetValue and the connector call target the root, so CreateRoot has to run first.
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
    ///NIPXI5402CatalogItem
    ///</summary>
    [ExportItemToCatalog(typeof(NIPXI5402CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x1, 0x1093, 0x7197)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5402CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // One helper instance serves both root creation and the connector step.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The string "NIPXI5402" equals the local name of the Name field below, so renaming
            // one without the other leaves them mismatched.
            var modelProcess = moduleHelper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPXI5402");

            // The soft front panel list is an array with one identifier, so further panels would
            // be further elements.
            builder.SetValue(modelProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
            // Both modes are stored as int casts, so the saved value is the enum's underlying
            // number and not its name.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(modelProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // This flag marks the module as supporting self calibration.
            builder.SetValue(modelProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector's XName is built inline, so its local name and namespace must be typed
            // exactly as the PxiHybridConnector definition expects.
            moduleHelper.AddModuleConnector(modelProcess, new SlotConnectorInfo("PXI", System.Xml.Linq.XName.Get("PxiHybridConnector", @"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }

        /// <summary>
        ///NIPXI5402CatalogItem
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI5402", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}
