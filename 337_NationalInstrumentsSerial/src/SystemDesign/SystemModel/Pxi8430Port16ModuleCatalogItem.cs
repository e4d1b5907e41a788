using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents the PXI 8430/16 module type that is available in the catalog for use in the SystemDesign model.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8430Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PXI-8430/16 (RS-232) Interface", 1, 0x1093, 0x70E6)]
    [WithModuleMetadata(typeof(CompactPciHybridConnectorCatalogItem))]
    public class Pxi8430Port16ModuleCatalogItem : ICatalogItemExport<PxiSerialModuleKind>
    {
        /// <summary>
        /// Defines the fully qualified name of this module type.
        /// </summary>
        public static readonly XName Name = XName.Get(DeviceLocalName, SerialSystemModelNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Kept const so the static Name field above can use it. A static readonly string here
        /// would still be null when Name is built, because statics initialize in textual order. The
        /// same value also goes to the builder, so Name and the catalog item share one local name.
        /// </summary>
        private const string DeviceLocalName = "Pxi8430Port16";
        /// <summary>
        /// Number of serial ports on this board. It should stay 16, matching the Port16 suffix in
        /// the type and local name.
        /// </summary>
        private const int DevicePortCount = 16;

        #region ICatalogItemExport<PxiSerialModuleKind> Implementation
        /// <summary>
        /// Build the catalog item.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder used to create the item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The connector passed here is the same CompactPciHybridConnectorCatalogItem named in
            // the WithModuleMetadata attribute, so the two must change together. The port count
            // comes from DevicePortCount.
            SerialCatalogBuilderUtilities.BuildPxiModule(builder, DeviceLocalName, LocalizedStrings.Pxi8430Port16, "PXI", CompactPciHybridConnectorCatalogItem.Name, DevicePortCount);
        }
        #endregion
    }
}
