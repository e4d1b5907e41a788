using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides a method of registering Catalog Display information.
    /// </summary>
    public interface ICatalogDisplayInfoRegistry
    {
        /// <summary>
        /// Builds a <see cref="SystemDiagramCatalogDisplayInfo"/>.
        /// </summary>
        void Build(ISystemDiagramCatalogDisplayInfoBuilder builder);
    }
}
