using System.ComponentModel.Composition;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Build steps match JalmeTec5451CatalogItem exactly. Only the Library access, the identifier
    /// metadata and the element name differ.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5451NoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Library)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5451 No Driver", 1, 4243, 29325)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec5451NoDriverCatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5451NoDriver", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The local name here matches Name above, not the driver-backed JalmeTec5451 entry.
            var rootProcess = hlh.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "JalmeTec5451NoDriver", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            // This is the same slot connector as the driver-backed entry. It is spelled out as
            // literals in the PXI framework's namespace rather than taken from a Name field.
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}
