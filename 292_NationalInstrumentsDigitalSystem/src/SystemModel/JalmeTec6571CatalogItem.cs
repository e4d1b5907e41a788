/*
 * Exports the catalog item for the other 657x module in the same way as JalmeTec6570CatalogItem.
 * It differs in its hardware identifier, its connector metadata argument (1 instead of 2) and its
 * item name.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Digital.SystemDesign.SystemModel
{
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-6571", 1, 4243, 31224)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsHost)]
    [ExportItemToCatalog(typeof(JalmeTec6571CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6571CatalogItem : ICatalogItemExport<DigitalPxiModule657xKind>
    {
        /// <summary>
        /// Uniquely identifies catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6571", DigitalSystemModelNamespaceSchema.ParsableNamespaceName);

        #pragma warning disable 1591
        public void Build(ICatalogItemBuilder builder)
        {
            // Builds the root first and only then adds diagnostic support to it. The name string
            // here has to stay in step with the XName in Name.
            var root = builder.BuildDigitalPxieModule(DigitalPxiModule657xKind.Name, "JalmeTec6571");
            builder.AddDiagnosticSupport(root);
        }
    }
}
