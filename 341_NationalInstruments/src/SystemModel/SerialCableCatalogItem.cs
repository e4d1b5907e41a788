using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general serial cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(SerialCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class SerialCableCatalogItem : ICatalogItemExport<SerialCableKind>
    {
        /// <summary>
        /// The name of a serial cable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// Serves as both the catalog local name and the root channel name. Renaming it breaks
        /// lookups by Name.
        /// </summary>
        private const string LocalName = "SerialCable";

        /// <summary>
        /// The display name of a serial cable catalog item.
        /// </summary>
        public const string DisplayName = "Serial Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates a SerialCableKind root channel and sets its alias to "Serial Cable".
            CableCatalogBuilderUtilities.Build<SerialCableKind>(builder, LocalName, DisplayName);
        }
    }
}
