/*
 * Exports the catalog item for one 657x module. Its attributes carry the hardware identity,
 * automatic detection, Windows-host support and connector metadata. Build creates the module root
 * under DigitalPxiModule657xKind and then adds diagnostic capabilities to that root.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Digital.SystemDesign.SystemModel
{
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-6570", 1, 4243, 30781)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsHost)]
    [ExportItemToCatalog(typeof(JalmeTec6570CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec6570CatalogItem : ICatalogItemExport<DigitalPxiModule657xKind>
    {
        /// <summary>
        /// Uniquely identifies catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6570", DigitalSystemModelNamespaceSchema.ParsableNamespaceName);

        #pragma warning disable 1591
        public void Build(ICatalogItemBuilder builder)
        {
            // The item name passed here matches the local part of Name. AddDiagnosticSupport must
            // follow this call because it needs the root it returns.
            var root = builder.BuildDigitalPxieModule(DigitalPxiModule657xKind.Name, "JalmeTec6570");
            builder.AddDiagnosticSupport(root);
        }
    }
}
