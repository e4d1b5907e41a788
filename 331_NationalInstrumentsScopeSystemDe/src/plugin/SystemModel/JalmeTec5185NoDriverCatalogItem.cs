using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    #region JalmeTec5185 Module Catalog Item

    /// <summary>
    /// Metadata for a JalmeTec5185 instrument without an installed driver.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5185NoDriverCatalogItem), AccessModifier = CatalogAccessModifier.NoDriver)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 0x3, 0x0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5185 No Driver", 0x1, 0x1093, 30233)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedAndAvailable)]
    public class JalmeTec5185NoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        /// <summary>
        ///The qualified name of the instrument
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel").GetName("JalmeTec5185NoDriver");

        /// <summary>
        /// Builds the entry for a module with no installed driver. It sets the same capabilities
        /// and connector as JalmeTec5185CatalogItem, so only the name, identifier metadata and
        /// NoDriver access modifier tell the two apart.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper local_helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This NoDriver string equals the local name of Name above; keep the two in step.
            IProcess local_instrument = local_helper.CreateRoot(ScopePxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec5185NoDriver", null, 1);
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(local_instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(local_instrument, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector's XName is in the PXI framework namespace, not this plugin's.
            local_helper.AddModuleConnector(local_instrument, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
    #endregion
}
