using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    // Written new (declared in no part): the project item information of an envoy, as the project explorer reads it.

    /// <summary>Reads the project item information of envoys.</summary>
    public static class ProjectItemInfoExtensions
    {
        /// <summary>Gets the project item information service of an envoy, or null when it has none.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static IProjectItemInfo GetProjectItemInfo(this Envoy envoy)
        {
            return envoy?.QueryService<IProjectItemInfo>().FirstOrDefault();
        }
    }
}
