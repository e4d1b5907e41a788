/*
 * Catalog entry for an 8-channel module of the 517x kind. Its attributes carry the identifier
 * metadata, and Build creates a root process under ScopePxiModule517xKind. Build then sets
 * self-test and self-calibration values on that root and attaches one PXIe peripheral slot
 * connector. Apart from its name and metadata, it matches the 4-channel 517x entry step for step.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec51708 Module Catalog Item

    /// <summary>
    /// Metadata for a JalmeTec5170 instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec51708CHCatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x1, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5170 8CH", 0x1, 0x1093, 30609)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec51708CHCatalogItem : ICatalogItemExport<ScopePxiModule517xKind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec51708CH");

        /// <summary>
        /// Each step acts on the same builder, and the value and connector calls need the root made
        /// first.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root creation and connector attachment both go through this helper.
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string matches the local part of Name, so renaming one means renaming
            // the other.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModule517xKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec51708CH", null, 1);
            // The 517x items set no reset-mode value; only self-test and self-calibration are
            // recorded.
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // This connector name uses the Pxi framework namespace, not the namespace of Name.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
