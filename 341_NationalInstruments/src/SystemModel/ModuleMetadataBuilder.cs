namespace NationalInstruments.SystemModel
{
    using System;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents a specialized version of the <see cref="ProductMetadataBuilder"/> that allows
    /// you to add metadata about the creation of module items.
    /// </summary>
    [Obsolete("2016-08-04: ModuleMetadataBuilder is obsolete. The metadata should be exported using WithModuleMetadataAttribute.", false)]
    public class ModuleMetadataBuilder : ProductMetadataBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleMetadataBuilder" /> class.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <param name="moduleConnectorName">The type for the connector to be added to the module definition.</param>
        /// <param name="identifier">The hardware identifier.</param>
        public ModuleMetadataBuilder(KindName kind, XName moduleConnectorName, HardwareIdentifier identifier)
            : this(kind, CatalogAccessModifier.Published, moduleConnectorName, null, identifier, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleMetadataBuilder" /> class.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <param name="accessModifier">The access modifier.</param>
        /// <param name="moduleConnectorName">The type for the connector to be added to the module definition.</param>
        /// <param name="moduleConnectorKind">The kind for the connector to be added to the module definition.</param>
        /// <param name="identifier">The hardware identifier.</param>
        /// <param name="moduleSlotSpan">The vertical length of the module on the chassis in slots.</param>
        public ModuleMetadataBuilder(KindName kind, CatalogAccessModifier accessModifier, XName moduleConnectorName, KindName moduleConnectorKind, HardwareIdentifier identifier, int moduleSlotSpan)
            : this(kind, accessModifier, moduleConnectorName, moduleConnectorKind, identifier, moduleSlotSpan, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleMetadataBuilder" /> class.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <param name="accessModifier">The access modifier.</param>
        /// <param name="moduleConnectorName">The type for the connector to be added to the module definition.</param>
        /// <param name="moduleConnectorKind">The kind for the connector to be added to the module definition.</param>
        /// <param name="identifier">The hardware identifier.</param>
        /// <param name="moduleSlotSpan">The vertical length of the module on the chassis in slots.</param>
        /// <param name="moduleConnectorOffset">The offset from the bottom of the module to the connector in slots.</param>
        public ModuleMetadataBuilder(KindName kind, CatalogAccessModifier accessModifier, XName moduleConnectorName, KindName moduleConnectorKind, HardwareIdentifier identifier, int moduleSlotSpan, int moduleConnectorOffset)
            : base(kind, accessModifier, identifier)
        {
            // Each value is written only when it was supplied; the metadata reader treats missing
            // keys as absent.
            if (moduleConnectorKind != null)
            {
                // Kind and name are stored as strings; the reader resolves the kind again and
                // rebuilds the name with XName.Get.
                this.AddMetadataValue(ModuleMetadataKeys.ModuleConnectorKind, moduleConnectorKind.ToString());
            }

            if (moduleConnectorName != null)
            {
                this.AddMetadataValue(ModuleMetadataKeys.ModuleConnectorName, moduleConnectorName.ToString());
            }

            // A span of 0 is never written, so the reader falls back to its default of 1 slot.
            if (moduleSlotSpan != 0)
            {
                this.AddMetadataValue(ModuleMetadataKeys.ModuleSlotSpan, moduleSlotSpan);
            }

            // A zero offset is skipped because the reader already treats a missing offset as 0.
            if (moduleConnectorOffset != 0)
            {
                this.AddMetadataValue(ModuleMetadataKeys.ModuleConnectorOffset, moduleConnectorOffset);
            }
        }
    }
}
