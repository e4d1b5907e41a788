/*
 * Describes one PCI digital I/O module as a catalog entry. The class attributes export it to the
 * catalog and attach metadata: no hardware detection, a license identifier and a hardware
 * identifier. Build first creates the module's root element through the module helper. It then
 * writes fixed property values onto that root: soft front panel names, digital input and output
 * line and port names, and discovery settings. Nothing is read from the device, so every value
 * comes from the literals below.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    ///     Represents a NIPCI_6503_17D0 module in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6503_17D0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x17D0)]
    public class NIPCI6503_17D0CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// The qualified name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6503_17D0", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is obtained from the same builder that later receives every SetValue
            // call, so helper and builder act on one catalog item.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue targets this root, so it must be created first; the third
            // argument repeats the local part of Name.
            var root = highLevelHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6503_17D0", null, 1);

            // set soft front panel as supported
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // set line and port properties
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Besides the plain names port0 to port2, this list holds port0_16 and port0_24,
            // giving five entries; the suffixed names are stored verbatim.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0", "port0_16", "port0_24", "port1", "port2"
            });
            // Same 24 names as the input lines (three ports of eight lines), so each line is
            // listed for both directions.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Mirrors the input port list entry for entry, including the suffixed port0 names.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0", "port0_16", "port0_24", "port1", "port2"
            });

            // set discovery properties
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (Int32)ResetModes.NoFlushNoReset);
            // Like the reset mode above, the enum is cast to Int32, so the property holds a plain
            // integer rather than the enum type.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (Int32)SelfTestModes.FlushOnly);
            // Self-calibration is reported as unsupported, unlike the analog output module entry.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    }
