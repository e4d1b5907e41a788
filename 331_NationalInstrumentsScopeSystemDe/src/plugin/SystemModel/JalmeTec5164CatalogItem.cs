/*
 * Catalog entry for a module of the 5164 kind. Build creates a root process under
 * ScopePxiModule5164Kind, records self-test and self-calibration support on it, and attaches one
 * PXIe peripheral slot connector. It is the only item in this set built on that kind.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec5164 Module Catalog Item

    /// <summary>
    /// Metadata for a JalmeTec5164 instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5164CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x1, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5164", 0x1, 0x1093, 30752)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec5164CatalogItem : ICatalogItemExport<ScopePxiModule5164Kind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec5164");

        /// <summary>
        /// Writes the entry into the builder in order: helper, root, values, connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is keyed by the 5164 kind, and its identifier string matches the local part
            // of Name.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModule5164Kind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec5164", null, 1);
            // No reset-mode value is set here, unlike the DAQmx-kind items. Only self-test and
            // self-calibration are recorded.
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // This is the same slot connector that every item in this set attaches, named in the
            // Pxi framework namespace.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
