namespace NationalInstruments.SystemModel
{
    using System;
    using System.Reflection;
    using System.Xml.Linq;
    using NationalInstruments.Restricted.SystemDesigner.Resources;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Defines extension methods for adding module metadata to an <see cref="IMetadataCacheBuilder"/>.
    /// </summary>
    public static class ModuleMetadataExtensions
    {
        /// <summary>
        /// Adds metadata value by getting the expanded name for the specified <see cref="Type"/>,
        /// if the connector item has a meaningful name.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <param name="connectorItemType">Type of the connector item.</param>
        /// <param name="moduleSlotSpan">The vertical length of the module in slots.</param>
        /// <param name="moduleConnectorOffset">The offset from the bottom of the module to the connector in slots.</param>
        public static void AddModuleMetadata(this IMetadataCacheBuilder builder, Type connectorItemType, int moduleSlotSpan, int moduleConnectorOffset)
        {
            // The name is added first; an error here does not stop the span and offset from being
            // added.
            builder.AddConnectorNameMetadataValue(ModuleMetadataKeys.ModuleConnectorName, connectorItemType);
            builder.AddModuleMetadata(moduleSlotSpan, moduleConnectorOffset);
        }

        /// <summary>
        /// Adds the module metadata.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <param name="moduleSlotSpan">The vertical length of the module in slots.</param>
        /// <param name="moduleConnectorOffset">The offset from the bottom of the module to the connector in slots.</param>
        public static void AddModuleMetadata(this IMetadataCacheBuilder builder, int moduleSlotSpan, int moduleConnectorOffset)
        {
            // Unlike the builder constructor, both values are always written, including zero.
            builder.AddMetadataValue(ModuleMetadataKeys.ModuleSlotSpan, moduleSlotSpan);
            builder.AddMetadataValue(ModuleMetadataKeys.ModuleConnectorOffset, moduleConnectorOffset);
        }

        private static void AddConnectorNameMetadataValue(this IMetadataCacheBuilder builder, XName name, Type connectorItemType)
        {
            // A type without the export attribute adds neither a name nor an error, so the module
            // ends up with no connector name.
            var catalogExportAttr = connectorItemType.GetCustomAttribute<ExportItemToCatalogAttribute>();
            if (catalogExportAttr != null)
            {
                // An exported type without an expanded name is reported through the builder
                // instead of throwing, and no name is stored.
                if (string.IsNullOrEmpty(catalogExportAttr.ExpandedItemName))
                {
                    builder.AddErrorMessage(LocalizedStrings.ConnectorItemNameNotFoundErrorMessage);
                    return;
                }

                builder.AddMetadataValue(name, catalogExportAttr.ExpandedItemName);
            }
        }
    }
}
