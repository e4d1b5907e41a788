using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// This class contributes actions to the Component context menu when it is shown in the Project Explorer.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToKeyword("ComponentDefinition")]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    internal class ComponentProjectItemContextMenuServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Created through the composition host so the service's imports are satisfied.
            return Host.CreateInstance<ComponentProjectItemContextMenuService>();
        }

        /// <summary>
        /// Project item envoy for the component
        /// </summary>
        private sealed class ComponentProjectItemContextMenuService : ProjectItemProjectService, IProjectItemProvideContextMenuItems
        {
            /// <summary>
            /// Gets all the Shell commands which should be available in the context of the Component.
            /// </summary>
            IEnumerable<ShellCommandInstance> IProjectItemProvideContextMenuItems.ContextMenuItems
            {
                get
                {
                    ShellCommandInstance command = CommonContextMenuCommands.CreateShowInSystemDiagramCommand(AssociatedEnvoy);
                    // No command may be available for this envoy; the menu then gets no entry from
                    // this service.
                    if (command != null)
                    {
                        yield return command;
                    }
                }
            }
        }
    }
}
