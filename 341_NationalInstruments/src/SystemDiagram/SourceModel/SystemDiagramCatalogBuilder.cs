using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Builds the catalog used by the system definition object.
    /// </summary>
    [CatalogBuilder("http://www.ni.com/SystemDesigner/SystemDiagram")]
    internal sealed class SystemDiagramCatalogBuilder : ICatalogBuilder
    {
        /// <inheritdoc />
        public void RegisterCallbacksAndMetadata(IRegisterCallbacksAndMetadataHelper helper)
        {
            // The Browse metadata is registered with Unpublished access.
            helper.AddMetadata("Browse", new CatalogMetadataBuilder(null, CatalogAccessModifier.Unpublished));
        }
    }
}
