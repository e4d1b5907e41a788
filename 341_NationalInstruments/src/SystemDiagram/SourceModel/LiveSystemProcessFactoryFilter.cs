using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides the defining criteria for including or excluding a Process from becoming a child of a parent Process.
    /// </summary>
    internal sealed class LiveSystemProcessFactoryFilter : IProcessFactoryFilter
    {
        /// <inheritdoc/>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            // A child is refused unless a create-new of this catalog item under this parent can be
            // deployed to the live hardware.
            return !SystemDiagramUpdateDeploymentUtilities.CanDeployCreateNew(parentProcess, childCatalogItemName, parentProcess.Curator.Catalog);
        }
    }
}
