using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part of this generation): the project item service of the envoys that hold other items
    // (components, type definitions), from the services of the later parts that derive from it.

    /// <summary>
    /// The project item service of an envoy that holds other items: it has children (those under
    /// <see cref="ParentEnvoyForChildItems"/>), takes new ones while its envoy may be modified, and its context menu adds
    /// the container's commands that add items under it.
    /// </summary>
    public class ProjectItemContainerInfoDefaultService : ProjectItemInfoDefaultService
    {
        /// <summary>Gets the envoy under which the envoys of the item's children stand: the item's own.</summary>
        public virtual Envoy ParentEnvoyForChildItems => AssociatedEnvoy;

        /// <summary>Gets whether the item may have children: the envoy of its children holds envoys.</summary>
        public virtual bool MightHaveChildren => ParentEnvoyForChildItems?.Envoys.Any() ?? false;

        /// <summary>Gets or sets whether the item is being expanded while its envoy's file is not loaded.</summary>
        public bool ExpandingUnloadedProjectItem { get; set; }

        /// <inheritdoc />
        public override bool CanHaveChildren => true;

        /// <inheritdoc />
        public override bool CanAddChildren => AssociatedEnvoy != null && !AssociatedEnvoy.LacksPermission(EnvoyPermissions.Modify);

        /// <summary>Gets the commands of the item's context menu: the service's, then the container's commands that add
        /// an existing file and a new folder under it.</summary>
        /// <param name="projectItemViewModel">The item.</param>
        /// <returns>The commands.</returns>
        public virtual IEnumerable<ICommandEx> GetContextMenuItems(ProjectItemViewModel projectItemViewModel)
        {
            foreach (var command in ContextMenuItems ?? Enumerable.Empty<ShellCommandInstance>())
            {
                yield return command;
            }
            if (projectItemViewModel is ProjectItemContainerViewModel container && container.CanAddChildren)
            {
                var addFile = container.CreateAddFileCommand(projectItemViewModel);
                if (addFile != null)
                {
                    yield return addFile;
                }
                var addFolder = container.CreateFolderCommand(projectItemViewModel);
                if (addFolder != null)
                {
                    yield return addFolder;
                }
            }
        }
    }
}
