using System.Collections.Generic;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.Builders.SystemModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    // Written new (declared in no part; its factory creates it): the system diagram's drop handler for components.

    /// <summary>
    /// Handles application and library components dropped onto a target of a system diagram. By the time the drop
    /// handlers run, the component's envoy has already been moved under the new target (the envoy management service's
    /// OnParented); what is left is the documents of the component's members that are open under another target: they
    /// are reopened under the target the component now lives in.
    /// </summary>
    internal class SoftwareSystemDiagramDropHandlerService : EnvoyService, ISystemDiagramDropHandler
    {
        /// <inheritdoc />
        public void OnDrop(IEnumerable<IProvideSystemDocumentContent> draggedContent, DocumentEditSite editSite)
        {
            foreach (var content in draggedContent)
            {
                var systemModelContent = content.SystemModelContent;
                // Contents removed by the drop (a palette drop outside any target) are no longer rooted and are skipped.
                if (systemModelContent == null || !systemModelContent.IsRooted() || !systemModelContent.IsKind<ComponentKind>())
                {
                    continue;
                }

                var componentEnvoy = systemModelContent.GetAssociatedEnvoy();
                if (componentEnvoy != null)
                {
                    ComponentEnvoyManagementService.UpdateTargetSelectionForOpenComponentChildren(componentEnvoy);
                }
            }
        }
    }
}
