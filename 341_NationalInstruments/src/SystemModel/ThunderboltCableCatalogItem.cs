using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general Thunderbolt Cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(ThunderboltCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class ThunderboltCableCatalogItem : ICatalogItemExport<ThunderboltCableKind>
    {
        /// <summary>
        /// The name of an Thunderbolt Cable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// Serves as both the catalog local name and the root channel name, so changing it changes
        /// Name and the identity of stored items.
        /// </summary>
        private const string LocalName = "ThunderboltCable";

        /// <summary>
        /// The display name of a Thunderbolt Cable catalog item.
        /// </summary>
        public const string DisplayName = "Thunderbolt Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates a ThunderboltCableKind root channel and sets its alias to "Thunderbolt
            // Cable".
            CableCatalogBuilderUtilities.Build<ThunderboltCableKind>(builder, LocalName, DisplayName);
        }
    }
}
