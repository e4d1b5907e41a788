/*
 * Declares one oscilloscope module for the system-model catalog. The class attributes hold its
 * identifying and detection metadata, and Build turns the entry into a root process of the DAQmx
 * module kind. Build runs in a fixed order: it fetches the helper, creates the root, sets
 * capability values on that root, then attaches one PXIe peripheral slot connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec51624 Module Catalog Item

    /// <summary>
    /// Metadata for a PXIe-5162 instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec51624CHCatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x1, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5162 4CH", 0x1, 0x1093, 1985529028)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec51624CHCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec51624CH");

        /// <summary>
        /// Returns nothing; the whole result is what it writes into the supplied builder.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Comes first because both the root creation and the connector call below go through
            // this helper.
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string equals the local part of Name. If one is renamed, the other
            // should be renamed with it.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec51624CH", null, 1);
            // Every later SetValue targets this root, so it must exist first. Items of the DAQmx
            // kind also set a reset-mode value, which the 5164 and 517x items omit.
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name uses the Pxi framework namespace, not the plugin namespace that
            // Name is built from.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
