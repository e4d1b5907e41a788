using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Threading.Tasks;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A edit service thats edit the envoy for a given system content.
    /// </summary>
    public class EnvoyEditService : IEditService
    {
        /// <summary>
        /// Edit content's envoy in the appropriate editor, if available.
        /// If the envoy is under a null target or is not linked, no edit window is opened.
        /// </summary>
        /// <param name="editSite">The edit site to perform the edit within.</param>
        /// <param name="editorType">The type of editor to use.</param>
        /// <param name="content">The content to edit.</param>
        public virtual void Edit(DocumentEditSite editSite, Type editorType, ISystemModelContent content)
        {
            // Opening is skipped when there is no associated envoy or the envoy sits under a null
            // target. The edit is then a silent no-op.
            Envoy envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(content);
            if (envoy is not null && !envoy.IsUnderNullTarget())
            {
                EditDocumentInfo editInfo = CreateEditDocumentInfo(editorType, editSite);
                // The edit runs fire-and-forget so the caller is not blocked. Any fault is left to
                // IgnoreAwait under the name "Edit".
                AsyncHelpers.IgnoreAwait(EditEnvoyAsync(envoy, content, editSite, editInfo), "Edit");
            }
        }

        /// <summary>
        /// Create edit document infor
        /// </summary>
        /// <param name="editorType">editorType</param>
        /// <param name="editSite">edit site of editor</param>
        /// <returns><see cref="EditDocumentInfo"/>Document information for an edited item.</returns>
        private EditDocumentInfo CreateEditDocumentInfo(Type editorType, DocumentEditSite editSite)
        {
            // With ActivateExistingMode.ActivateAny, an editor already open for the item is brought
            // forward instead of a second one being opened.
            return new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.ActivateAny,
                EditorType = editorType,
                EditSite = editSite,
            };
        }

        /// <summary>
        /// Edit envoy async
        /// </summary>
        /// <param name="envoy">envoy to open</param>
        /// <param name="content">system model content</param>
        /// <param name="editSite">document edit site</param>
        /// <param name="info">Document information for an edited item</param>
        private async Task EditEnvoyAsync(Envoy envoy, ISystemModelContent content, DocumentEditSite editSite, EditDocumentInfo info)
        {
            // A null result means the edit did not open. In that case messages are left untouched
            // even if the project item is valid.
            Envoy editedEnvoy = await envoy.TryEditAsync(info);
            ProjectItemViewModel? projectItem = ProjectExplorerViewModelUtilities.GetProjectItemViewModel(envoy, editSite);
            if (editedEnvoy is not null && (projectItem is null || ProjectItemHasNoError(projectItem)))
            {
                ClearMessages(content);
            }
        }

        /// <summary>
        /// Check the envoy has no warning and error, if the message on project file exist
        /// </summary>
        /// <param name="projectItem"><see cref="ProjectItemViewModel"/> of the envoy</param>
        /// <returns>True if there is no error and warning message</returns>
        private static bool ProjectItemHasNoError(ProjectItemViewModel projectItem)
        {
            // The cached state is checked first. A full Validate against storage runs only when
            // that state is not valid, so a stale invalid state can still clear messages.
            return projectItem.State.IsValid() || projectItem.Validate(projectItem.StorageManager, projectItem.FullPath).IsValid();
        }

        /// <summary>
        /// Remove envoy not linked message from the system diagram object
        /// </summary>
        /// <param name="content">system content</param>
        private void ClearMessages(ISystemModelContent content)
        {
            // If there is no content manager or no linked documents, the null-conditional falls
            // back to false and nothing is cleared.
            if (content.FindSystemDocumentContentManager()?.TryGetSystemDocumentContent(content, out IEnumerable<ISystemDocumentContent>? systemDocumentContent) ?? false)
            {
                foreach (ISystemDocumentContent systemDocument in systemDocumentContent)
                {
                    Element reportingElement = (Element)systemDocument;
                    // Only messages hinted at this same element are removed. Messages about other
                    // elements in the scope stay.
                    reportingElement.MessageScope.AllMessages.ClearBy(message => message.HintElement == reportingElement);
                }
            }
        }
    }
}
