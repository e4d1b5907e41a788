/*
 * Describes a PCI analog output module for the system catalog. Build gets a module helper from the
 * builder and creates the root under the analog output module kind. It then stores every setting
 * on that root: soft front panels, 32 analog output channels, counters, digital lines and ports,
 * discovery settings and two accessory slots. It sets no analog input list, and its panel list
 * starts at AnalogOutput.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents the NIPCI6723_7073 module catalog item which is used to initialize the NIPCI6723_7073 module in system.</summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6723_7073CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, (UInt16)28787)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI6723_7073CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        /// <summary>Gets the name of the catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI6723_7073", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds the catalog item.</summary>
        /// <param name="builder">An instance of <see cref="ICatalogItemBuilder"/>.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created with AOSeriesPCIModuleKind and the analog output description,
            // and the third argument repeats the local part of Name.
            IProcess root = highLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, Resources.LocalizedStrings.AnalogOutputDevice, "NIPCI6723_7073", null, 1);
            // Six panel identifiers are stored, with AnalogInput absent, matching the lack of any
            // AIChannels value below.
            builder.SetValue<IEnumerable<string>>(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Thirty-two names, ao0 to ao31, are kept in string sort order rather than numeric
            // order. For example, ao10 to ao19 come before ao2, and ao20 to ao29 come before ao3.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1", "ao10", "ao11", "ao12", "ao13", "ao14", "ao15", "ao16", "ao17", "ao18", "ao19", "ao2", "ao20", "ao21", "ao22", "ao23", "ao24", "ao25", "ao26", "ao27", "ao28", "ao29", "ao3", "ao30", "ao31", "ao4", "ao5", "ao6", "ao7", "ao8", "ao9"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1"});
            // freqout is an output-only counter name added to ctr0 and ctr1.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "freqout"});
            // Eight lines on port0 are given for each direction, and the input and output lists
            // are identical.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] {"port0"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] {"port0"});
            // These are the same discovery values as in the multifunction items: mode values of 1
            // and self calibration enabled.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Two accessory slots are added, with indexes 0 and 1 matching their names. Each
            // accepts its own two-entry accessory list, and both accept 68-Pin TB.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"68-Pin TB", "Base 68-Pin BNC"}, Resources.LocalizedStrings.Connector0);
            // Only the second slot accepts 68-Pin Extended AI, and it takes the Connector1 label.
            highLevelHelper.AddAccessorySlot(root, "Connector1", 1, new[] {"68-Pin TB", "68-Pin Extended AI"}, Resources.LocalizedStrings.Connector1);
        }
    }
}
