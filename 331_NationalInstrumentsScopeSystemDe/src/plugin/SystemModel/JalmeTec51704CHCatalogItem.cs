/*
 * Catalog entry for a 4-channel module of the 517x kind. Build creates a root process under
 * ScopePxiModule517xKind, stores self-test and self-calibration values on it, and attaches one
 * PXIe peripheral slot connector. It shares the kind and Build steps of the other 517x items and
 * differs only in name, identifier metadata and attribute values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec51704 Module Catalog Item

    /// <summary>
    /// Metadata for a JalmeTec5170 instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec51704CHCatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x1, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5170 4CH", 0x1, 0x1093, 30608)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec51704CHCatalogItem : ICatalogItemExport<ScopePxiModule517xKind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec51704CH");

        /// <summary>
        /// Fills the builder with this entry's root process, its capability values and its
        /// connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched first because root creation and connector attachment both
            // depend on it.
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string equals the local part of Name, so the two should change
            // together.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModule517xKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec51704CH", null, 1);
            // No reset-mode value is set, matching the other 517x items.
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name lives in the Pxi framework namespace rather than in the plugin
            // namespace used for Name.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
