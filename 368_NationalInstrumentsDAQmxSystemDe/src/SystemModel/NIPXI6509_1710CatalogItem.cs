/*
 * Describes one PXI digital I/O module as a catalog entry. Its attributes export it, attach two
 * license identifiers and a hardware identifier, and declare module metadata tied to the PXI
 * hybrid connector catalog item. Build creates the root through the module helper and writes fixed
 * values onto it. These are soft front panel names, 96 input and output line names across twelve
 * ports, port names, per-line power-up states and discovery settings. Last, it registers a PXI
 * slot connector on the root through the same helper. All values are literals, and nothing is
 * probed from hardware.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    ///     Represents a NIPXI_6509_1710 module in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6509_1710CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1710)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6509_1710CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>
        /// The qualified name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6509_1710", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is needed both for CreateRoot and for the final AddModuleConnector, so it
            // is stored before either call.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root must exist before the property writes and the connector registration, which
            // all take it as their first argument.
            var root = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6509_1710", null, 1);

            // set soft front panel as supported
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // set line and port properties
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"
            });
            // Fifteen entries: the twelve plain ports port0 to port11 plus port0_32, port4_32 and
            // port8_32. The names are in ordinal string order, so port10 and port11 follow port1.
            // The suffixed names are stored as given.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0", "port0_32", "port1", "port10", "port11", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7", "port8", "port8_32", "port9"
            });
            // The output lines are the same 96 names as the input lines, twelve ports of eight
            // lines each, in the same ordinal string order.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"
            });
            // Identical to the input port list, including the three _32 entries and their order.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0", "port0_32", "port1", "port10", "port11", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7", "port8", "port8_32", "port9"
            });

            // set digital power up state properties
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7"
            });
            // Every entry in this array is Low; it is written alongside the power-up line list,
            // which names the same 96 lines in numeric port order (port0 to port11) rather than
            // the ordinal order used by the input and output line lists.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low
            });
            // The flag is set true together with the two power-up lists; neither PCI module entry
            // sets any power-up property.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // set discovery properties
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (Int32)ResetModes.NoFlushNoReset);
            // The enum values are cast to Int32, so the catalog property stores an integer; the
            // values match the PCI digital module entry.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (Int32)SelfTestModes.FlushOnly);
            // As for the other digital module, self-calibration is reported as unsupported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Only this entry adds a module connector, which fits its PXI module kind. The second
            // argument uses the expanded "{namespace}local" form that XName.Get can parse into a
            // qualified name, with PxiHybridConnector as the local part. This connector is added
            // after all property values are set.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
    }
