using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The metadata of an exported catalog metadata addendum: the item it adds to and the metadata it adds (written new:
    /// MetadataAddendumMetadataViewImplementation implements it; the catalog registers the addenda through it).
    /// </summary>
    [MetadataViewImplementation(typeof(MetadataAddendumMetadataViewImplementation))]
    internal interface IMetadataAddendumMetadataView : IAddMetadataAttributeMetadataView, IBaseExportMetadataAttributeMetadataView
    {
    }
}
