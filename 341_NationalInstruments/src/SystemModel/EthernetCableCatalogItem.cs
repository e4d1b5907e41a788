using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general ethernet cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(EthernetCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class EthernetCableCatalogItem : ICatalogItemExport<EthernetCableKind>
    {
        /// <summary>
        /// The name of an EthernetCable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// Used both as the catalog item name and as the root channel name. Changing it renames
        /// persisted items.
        /// </summary>
        private const string LocalName = "EthernetCable";

        /// <summary>
        /// The display name of a EthernetCable catalog item.
        /// </summary>
        public const string DisplayName = "Ethernet Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates a single root channel of EthernetCableKind whose alias is the display name.
            CableCatalogBuilderUtilities.Build<EthernetCableKind>(builder, LocalName, DisplayName);
        }
    }
}
