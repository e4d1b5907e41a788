/*
 * Builds the unpublished USB connector catalog item: Build gets the builder's connector high-level
 * helper, passes it the USB connector kind, USB connector port kind, USB cable kind and local name
 * to create a root connector process, then sets that process's alias to the localized display
 * name.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Catalog item for UsbConnector
    /// </summary>
    [ExportItemToCatalog(typeof(UsbConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithConnectorMetadataAttribute(typeof(UsbConnectorPortKind))]
    [StableApi]
    public class UsbConnectorCatalogItem : ICatalogItemExport<UsbConnectorKind>
    {
        /// <summary>
        /// The same value becomes the catalog item name given to CreateRoot and the local part of
        /// Name, so changing it changes both.
        /// </summary>
        private const string LocalName = "UsbConnector";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess connector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
                .CreateRoot(UsbConnectorKind.Name, UsbConnectorPortKind.Name, UsbCableKind.Name, LocalName);

            // The alias is set on the process CreateRoot returned, after it exists.
            builder.SetValue(connector, Symbols.AliasName, DisplayName);
        }
        
        /// <summary>
        /// The catalog item name for a UsbConnector.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CommonSystemModelNamespaceSchema.ParsableNamespaceName);
        
        /// <summary>
        /// Display name for USB port Catalog
        /// </summary>
        public static readonly string DisplayName = LocalizedStrings.UsbPortItemDisplayName;
    }
}
