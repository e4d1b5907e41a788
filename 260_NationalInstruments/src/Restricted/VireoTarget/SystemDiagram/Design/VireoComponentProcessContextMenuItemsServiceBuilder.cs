using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Restricted.VireoTarget.SystemDiagram.Design
{
    /// <summary>
    /// Registers a ContextMenuItemsService for the Web Application component.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoComponentProcessContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Applies to ApplicationKind components on a VireoTargetKind target. The service
            // offers only the run command, relabeled for Web Applications. It adds the debug
            // command's id to the base exclusions, so debug is hidden while the base exclusions
            // still apply.
            helper.RegisterContextMenuItemsService<ApplicationKind, VireoTargetKind>(
                new VireoWebApplicationComponentProcessContextMenuItemsService()
            );
        }

        /// <summary>
        /// Provides context menu items for a Web Application component.
        /// </summary>
        private class VireoWebApplicationComponentProcessContextMenuItemsService : ContextMenuItemsService
        {
            /// <inheritdoc/>
            protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
            {
                // Offer the 'run' command with the Web Application label
                yield return RunApplicationProcessCommand.RunCommand.SetLabelTitle(LocalizedStrings.WebApplicationComponentSubtype_RunCommand);
            }

            /// <inheritdoc/>
            protected override IEnumerable<string> GetExcludedItemIds()
            {
                // Remove the 'debug' command from the menu for a Web Application
                return base.GetExcludedItemIds().Concat(new string[]
                        {
                            DebugApplicationProcessCommand.DebugCommand.UniqueId
                        });
            }
        }
    }
}
