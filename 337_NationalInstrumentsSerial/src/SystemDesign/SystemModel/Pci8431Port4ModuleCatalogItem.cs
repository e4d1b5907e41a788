using System.Xml.Linq;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents the PCI 8431/4 module type that is available in the catalog for use in the SystemDesign model.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8431Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8431/4 (RS-485) Interface", 1, 0x1093, 0x70E0)]
    public class Pci8431Port4ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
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
        private const string DeviceLocalName = "Pci8431Port4";
        /// <summary>
        /// Number of serial ports on this board. It should stay 4, matching the Port4 suffix in the
        /// type and local name.
        /// </summary>
        private const int DevicePortCount = 4;

        #region ICatalogItemExport<PciSerialModuleKind> Implementation
        /// <summary>
        /// Build the catalog item.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder used to create the item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Builds the item as a PCI serial module, using this local name and the localized
            // display string.
            SerialCatalogBuilderUtilities.BuildPciModule(builder, DeviceLocalName, LocalizedStrings.Pci8431Port4, 4);
        }
        #endregion
    }
}
