/*
 * Registers this namespace's catalog metadata. Its only entry is an unpublished "Browse" item
 * whose builder gets null as its first argument.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Builder for System Diagram Catalog.
    /// </summary>
    [CatalogBuilder("http://www.ni.com/SystemDesigner/SystemDiagram")]
    internal class SystemDiagramCatalogBuilder : ICatalogBuilder
    {
        public void RegisterCallbacksAndMetadata(IRegisterCallbacksAndMetadataHelper helper)
        {
            helper.AddMetadata("Browse", new CatalogMetadataBuilder(null, CatalogAccessModifier.Unpublished));
        }
    }
}
