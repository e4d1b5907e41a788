using System.Xml.Linq;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents the PCIe 8430/2 module type that is available in the catalog for use in the SystemDesign model.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8430Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8430/2 (RS-232) Interface", 1, 0x1093, 0x7515)]
    public class Pcie8430Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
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
        private const string DeviceLocalName = "Pcie8430Port2";
        /// <summary>
        /// Number of serial ports on this board. It should stay 2, matching the Port2 suffix in the
        /// type and local name.
        /// </summary>
        private const int DevicePortCount = 2;

        #region ICatalogItemExport<PciSerialModuleKind> Implementation
        /// <summary>
        /// Build the catalog item.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder used to create the item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This PCIe board uses the same PCI builder and PciSerialModuleKind as the PCI boards.
            // Only its name, display string and hardware IDs set it apart.
            SerialCatalogBuilderUtilities.BuildPciModule(builder, DeviceLocalName, LocalizedStrings.Pcie8430Port2, 2);
        }
        #endregion
    }
}
