using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface for the metadata attribute to export items to catalogs.
    /// </summary>
    public interface IExportItemToCatalogAttributeMetadataView : IAddMetadataAttributeMetadataView
    {
        /// <summary>
        /// Gets Expanded kind that the elements in the metadata which will be placed in the catalog.
        /// </summary>
        string ExpandedKindName { get; }

        /// <summary>
        /// Gets the item access modifier.
        /// </summary>
        CatalogAccessModifier AccessModifier { get; }
    }
}
