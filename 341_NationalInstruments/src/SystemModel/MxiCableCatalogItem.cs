using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general MXI Cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(MxiCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class MxiCableCatalogItem : ICatalogItemExport<MxiCableKind>
    {
        /// <summary>
        /// The name of an MXI Cable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// This value differs from the class name, and Name is built from it, so any lookup must
        /// use this exact string.
        /// </summary>
        private const string LocalName = "MxieCable";

        /// <summary>
        /// The display name of a MXI Cable catalog item.
        /// </summary>
        public const string DisplayName = "MXIe Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates an MxiCableKind root channel and sets its alias to "MXIe Cable".
            CableCatalogBuilderUtilities.Build<MxiCableKind>(builder, LocalName, DisplayName);
        }
    }
}
