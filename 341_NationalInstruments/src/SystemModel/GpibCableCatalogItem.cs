using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general GPIB cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(GpibCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class GpibCableCatalogItem : ICatalogItemExport<GpibCableKind>
    {
        /// <summary>
        /// The name of an GPIB cable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// Serves as both the catalog local name and the root channel name. Renaming it breaks
        /// lookups by Name.
        /// </summary>
        private const string LocalName = "GpibCable";

        /// <summary>
        /// The display name of a GPIB cable catalog item.
        /// </summary>
        public const string DisplayName = "GPIB Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates a GpibCableKind root channel and sets its alias to "GPIB Cable".
            CableCatalogBuilderUtilities.Build<GpibCableKind>(builder, LocalName, DisplayName);
        }
    }
}
