using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The metadata of an exported catalog item: its item and kind names, access and metadata (written new:
    /// CatalogItemExportMetadataViewImplementation implements it; the catalog registers the items through it).
    /// </summary>
    [MetadataViewImplementation(typeof(CatalogItemExportMetadataViewImplementation))]
    internal interface ICatalogItemExportMetadataView : IExportItemToCatalogAttributeMetadataView, IMetadataAddendumMetadataView
    {
    }
}
