namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Xml.Linq;

    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.Pxi.SystemModel;

    using DAQmxPluginRes = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;

    /// <summary>
    /// Defines a catalog item representing an NI PXIe-6509 hardware peripheral.
    /// </summary>
    #region Attributes
    [ExportItemToCatalog(typeof(JalmeTec6509_7A77C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7A77C4C4)]
    #endregion
    public class JalmeTec6509_7A77C4C4CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>
        /// Defines the name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(CatalogItemString, DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Variable used to store the catalog item string.
        /// </summary>
        private const string CatalogItemString = "JalmeTec6509_7A77C4C4";

        /// <summary>
        /// Builds this hardware description into the provided catalog item builder.
        /// </summary>
        /// <param name="builder">A catalog item builder used to construct the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            
            // The root is created with a null hardware identifier; the vendor and product
            // identifiers come from the class attributes, and every later SetValue targets this
            // root.
            var rootProcess = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, DAQmxPluginRes.PXIDigitalIOModule, CatalogItemString, identifier: null);
         
            List<string> lines;
            List<string> ports;
            List<DigitalPowerUpStatesEnum> digitalPowerUpStateDefaults;
            List<DigitalPullUpPullDownEnum> digitalPullUpPullDownDefaults;
            // Twelve ports of eight lines give 96 line names, port0/line0 through port11/line7,
            // and 96 entries in each of the two default lists.
            CreateEnumerablePropertyValues(12, 8, out lines, out ports, out digitalPowerUpStateDefaults, out digitalPullUpPullDownDefaults);

            // This device can also support virtual ports.
            ports.Add("port0_32");
            // Virtual ports are appended after the twelve physical ports, so the port list ends up
            // with 15 entries while the line list stays at 96.
            ports.Add("port4_32");
            ports.Add("port8_32");

            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput", 
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            }); 
			
            // Input and output share one list instance, so any change to lines after this point
            // would show up under both symbols.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, lines);
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, lines);
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, ports);
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, ports);
            // The power-up and pull-up lists are index-aligned with the line list, so entry n of
            // each default list belongs to line n.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, lines);
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPullUpPullDownLines, lines);
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, digitalPowerUpStateDefaults);
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPullUpPullDownStates, digitalPullUpPullDownDefaults);
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPullUpPullDownSupported, true);

            // Reset and self-test are both limited to the named-device mode.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            highLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PXIe", PxiePeripheralConnectorCatalogItem.Name));
        }

        #region Private Methods

        /// <summary>
        /// Creates the enumerable collections of property values required to create the DAQ specific properties.
        /// </summary>
        /// <param name="numberOfPorts">The number of ports.</param>
        /// <param name="linesPerPort">The number of lines per port.</param>
        /// <param name="lines">Contains information about all the lines for the module.</param>
        /// <param name="ports">Contains information about all the ports for the module.</param>
        /// <param name="digitalPowerUpStateDefaults">Contains information about default power up states.</param>
        /// <param name="digitalPullUpPullDownDefaults">Contains the information about default pullups and pulldowns</param>
        private void CreateEnumerablePropertyValues(int numberOfPorts, int linesPerPort, out List<string> lines, out List<string> ports, out List<DigitalPowerUpStatesEnum> digitalPowerUpStateDefaults, out List<DigitalPullUpPullDownEnum> digitalPullUpPullDownDefaults)
        {
            // Each out list is freshly allocated, so repeated calls never share or accumulate
            // entries.
            lines = new List<string>();
            ports = new List<string>();
            digitalPowerUpStateDefaults = new List<DigitalPowerUpStatesEnum>();
            digitalPullUpPullDownDefaults = new List<DigitalPullUpPullDownEnum>();
            //Generated based off the number of ports and the number of lines in the port
            for (int i = 0; i < numberOfPorts; i++)
            {
                // The port name is added before its lines, so the ports come out in order port0,
                // port1 and so on.
                ports.Add(string.Format("port{0}", i));
                for (int j = 0; j < linesPerPort; j++)
                {
                    // Every line gets one Low power-up entry and one PullDown entry, keeping all
                    // three lists the same length, numberOfPorts times linesPerPort.
                    lines.Add(string.Format("port{0}/line{1}", i, j));
                    digitalPowerUpStateDefaults.Add(DigitalPowerUpStatesEnum.Low);
                    digitalPullUpPullDownDefaults.Add(DigitalPullUpPullDownEnum.PullDown);
                }
            }
        }
        #endregion
    }
}
