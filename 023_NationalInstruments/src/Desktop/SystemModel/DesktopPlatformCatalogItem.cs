using System.Xml.Linq;

using NationalInstruments.SourceModel;

using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// The catalog item for the <see cref="DesktopPlatformKind"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(DesktopPlatformCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class DesktopPlatformCatalogItem : ICatalogItemExport<DesktopPlatformKind>, ICatalogItemExport
    {
        /// <summary>
        /// Shared with Name below, so the XName and the created catalog item cannot drift apart.
        /// </summary>
        private static readonly string LocalName = NationalInstruments.SystemModel.PlatformTypeConstants.HostPlatform;

        /// <summary>
        /// The name of the <see cref="DesktopPlatformCatalogItem"/> in the catalog.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.instruments.example/SystemDesigner/Desktop/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The catalog item's local name is the shared host platform constant, so lookups by
            // that name find this item.
            var tree = builder.CreateCatalogItem(LocalName);
            // The root process reuses the catalog item's name, so the platform process and its
            // catalog entry always share one name.
            builder.CreateRootProcess<DesktopPlatformKind>(tree, tree.Name);
        }
    }
}
