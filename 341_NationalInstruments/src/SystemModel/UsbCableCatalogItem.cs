using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class for defining the general USB cable catalog tree.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(UsbCableCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithCableMetadata(DisplayName)]
    public class UsbCableCatalogItem : ICatalogItemExport<UsbCableKind>
    {
        /// <summary>
        /// The name of a USB Cable in the SourceModel.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// Serves as both the catalog item local name and the channel name, so saved content
        /// depends on it staying the same.
        /// </summary>
        private const string LocalName = "UsbCable";

        /// <summary>
        /// The display name of a USB Cable catalog item.
        /// </summary>
        public const string DisplayName = "USB Cable";

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Creates a UsbCableKind root channel and sets its alias to "USB Cable".
            CableCatalogBuilderUtilities.Build<UsbCableKind>(builder, LocalName, DisplayName);
        }
    }
}
