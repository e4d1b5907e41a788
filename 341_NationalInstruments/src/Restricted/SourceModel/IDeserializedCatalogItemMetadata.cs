using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents the metadata associated with a catalog item.
    /// DeserializedCatalogItemMetadata is static after being built. Catalog item metadata can also be dynamic.
    /// </summary>
    public interface IDeserializedCatalogItemMetadata
    {
        /// <summary>
        /// Gets the name to use as the root of the child item.
        /// </summary>
        XName CatalogItemName
        {
            // The catalog item name is the root under which the child item is named.
            get;
        }

        /// <summary>
        /// Gets the kind of the child item.
        /// </summary>
        XName KindName
        {
            get;
        }

        /// <summary>
        /// Gets the access modifier of the child item.
        /// </summary>
        CatalogAccessModifier AccessModifier
        {
            // This value is fixed once the metadata is built.
            get;
        }
    }
}
