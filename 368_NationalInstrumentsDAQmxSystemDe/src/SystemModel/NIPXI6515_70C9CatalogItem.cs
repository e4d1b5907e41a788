/*
 * Describes a PXI digital-IO module that splits its lines by direction. Port0 to port3 are
 * published as input lines and ports, port4 to port7 as output lines and ports, and only the
 * output lines get power-up settings. Build keeps the module helper in a local because it needs it
 * twice: first to create the root and last to attach a slot connector to it. The module metadata
 * attribute names the hybrid connector catalog item that the final connector step also names.
 */
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license GUIDs are given here instead of one. The identifier numbers are used as given.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6515_70C9CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 28873)]
    [WithHardwareDetectionMetadata(HardwareDetection.OnDeviceCatalogRebuild)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6515_70C9CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        // Its local part matches the name passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIPXI6515_70C9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        #region ICatalogItemExport Members

        public void Build(ICatalogItemBuilder builder)
        {
            // Held in a local variable so that the same helper both creates the root and adds the
            // connector at the end.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Uses the PXI module kind and the PXI display string, unlike the PCI items, which use
            // the PCI kind and the generic display string.
            IProcess root = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6515_70C9", null, 1);

            // Both the input and the output panels are listed, because this item sets DILines as
            // well as DOLines.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // 32 input names: line0 to line7 on each of port0 to port3.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7" });
            // Five entries: port0 to port3 plus port0_32.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port0_32", "port1", "port2", "port3" });
            // 32 output names, on port4 to port7, so no line name appears both here and in
            // DILines.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7" });
            // Five entries: port4 to port7 plus port4_32.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port4", "port4_32", "port5", "port6", "port7" });
            // Copies DOLines exactly, so the input ports have no power-up entries.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7" });
            // Every entry is Low and lines up by position with the 32 power-up lines above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.ResetDevice);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.SelfVerify);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Runs after every SetValue and attaches a PXI slot connector to the root, named by a
            // qualified PxiHybridConnector name that matches the module metadata on the class.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }

        #endregion
    }
}
