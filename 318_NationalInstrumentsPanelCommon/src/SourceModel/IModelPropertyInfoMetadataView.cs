using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// MetadataView for IModelPropertyInfoMetadataView model class.
    /// </summary>
    [MetadataViewImplementation(typeof(ModelPropertyInfoMetadataViewImplementation))]
    public interface IModelPropertyInfoMetadataView
    {
        /// <summary>
        /// Overridden property which returns Type of Model.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        string ModelType { get; }
    }
}
