/*
 * Metadata view read from each provider export, naming ConnectionProviderMetadataImplementation as
 * its implementation type.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    [MetadataViewImplementation(typeof(ConnectionProviderMetadataImplementation))]
    public interface IConnectionProviderForInsertMetadata
    {
        string SupportedModelDefinitionType { get; }
        string NamespaceName { get; }
    }
}
