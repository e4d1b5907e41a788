/*
 * Describes one PXIe module of the DSA kind as a private catalog entry made of constant data.
 * Build gets the module helper, creates the root process and then sets every property on that
 * root, so the root must exist first. Unlike the analog input items, it declares only two analog
 * output channels and one analog output soft front panel. It reports self-calibration support and
 * adds a PXIe slot connector but no accessory slot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4463_7712C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.OnlyWithExplicitRequest)]
    [WithHardwareIdentifierMetadata(1, 4243, 1997718724)]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4463_7712C4C4CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec4463_7712C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string repeats the local part of Name, and DSAPXIeModuleKind matches
            // the generic argument of the interface.
            IProcess root = moduleHelper.CreateRoot(
                DSAPXIeModuleKind.Name,
                LocalizedStrings.PXISoundAndVibrationModule,
                "JalmeTec4463_7712C4C4",
                null,
                1);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogOutput"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1"});
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type uses the expanded {namespace}local form. It names the same
            // PxiePeripheralConnector that the WithModuleMetadata attribute refers to.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
