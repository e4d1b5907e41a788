/*
 * Catalog entry for an 8-channel 410T variant of the 517x kind. The attributes identify it, and
 * Build creates a root process under ScopePxiModule517xKind. Build then records self-test and
 * self-calibration support and attaches one PXIe peripheral slot connector. The Build steps match
 * the 325T entries exactly; only the name, identifier string and metadata distinguish this one.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec51728 Module Catalog Item

    /// <summary>
    /// Metadata for a JalmeTec51728 instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec51728CH410TCatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x1, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5172 (8CH - 410T)", 0x1, 0x1093, 30613)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec51728CH410TCatalogItem : ICatalogItemExport<ScopePxiModule517xKind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec51728CH410T");

        /// <summary>
        /// Fills the builder. The order matters because the value and connector calls act on the
        /// root returned by CreateRoot.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper is used both to create the root and to attach the connector.
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string is the same text as the local part of Name.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModule517xKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec51728CH410T", null, 1);
            // Like the other 517x items, this one sets no reset-mode value.
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name comes from the Pxi framework namespace rather than the plugin
            // namespace.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
