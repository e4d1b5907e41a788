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

        /// <summary>Renames an item through its project item service; the item shows the new name when the service is
        /// done.</summary>
        /// <param name="info">The item's service.</param>
        /// <param name="projectItemViewModel">The item, or null.</param>
        /// <param name="newName">The new name.</param>
        /// <returns>Completes when the service is done with the rename.</returns>
        public static System.Threading.Tasks.Task RenameAsync(this IProjectItemInfo info, ProjectItemViewModel projectItemViewModel, string newName)
        {
            var renamed = new System.Threading.Tasks.TaskCompletionSource<bool>();
            info.OnRename(newName, () =>
            {
                projectItemViewModel?.RefreshDisplayName();
                projectItemViewModel?.RefreshFullPath();
                renamed.TrySetResult(true);
            });
            return renamed.Task;
        }
    }
}
