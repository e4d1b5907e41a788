/*
 * Registers a catalog entry for a PXI Express waveform generator module. The class attributes
 * export it with product access, hardware identity metadata and no hardware detection. Build gets
 * a module helper and creates the root element of the FgenPxiModuleDAQmxKind kind. It then writes
 * three discovery values onto that root and ends by attaching one slot connector, so every later
 * step depends on the root from the first.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec5451CatalogItem), AccessModifier = CatalogAccessModifier.Product)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5451", 1, 4243, 1921893572)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec5451CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Element name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5451", FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This local name must stay equal to the one in Name, or the created root and the
            // exported element name differ.
            var rootProcess = hlh.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "JalmeTec5451", null, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            hlh.AddModuleConnector(rootProcess, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}
