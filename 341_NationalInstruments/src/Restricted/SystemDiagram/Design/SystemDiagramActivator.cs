using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Provides helper methods to activate the System Diagram.
    /// </summary>
    internal class SystemDiagramActivator
    {
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramActivator"/> class
        /// </summary>
        /// <param name="documentManager"></param>
        public SystemDiagramActivator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Determines if the project's default system diagram definition is empty.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the default system diagram definition is empty; otherwise false
        /// </returns>
        public bool IsDesignerEmpty()
        {
            // Empty means no root in the facade's tree holds document content.
            var systemDiagramFacade = _documentManager.ActiveProject.FindSystemDiagramFacade();
            return !systemDiagramFacade.RootTree.Roots.Any(SystemDocumentContentUtilities.HasDocumentContent);
        }

        /// <summary>
        /// Gets whether there is an open system diagram editor document.
        /// </summary>
        /// <returns>true if a system diagram document is open.</returns>
        public bool IsOpen()
        {
            return _documentManager.OpenDocuments.Any(x => x is SystemDiagramDocument);
        }

        /// <summary>
        /// Gets whether the system diagram editor document is the active document.
        /// </summary>
        /// <returns>true if the system diagram document is active editor document</returns>
        public bool IsActive()
        {
            // The first open system diagram document is found, and its edit site is asked which
            // document is active.
            var systemEditor = _documentManager.OpenDocuments.FirstOrDefault(x => x is SystemDiagramDocument);
            if (systemEditor?.EditSite.ActiveDocument is SystemDiagramDocument)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Activate the existing system diagram editor document.
        /// </summary>
        /// <returns></returns>
        public bool ActivateIfOpen()
        {
            var systemEditor = _documentManager.OpenDocuments.FirstOrDefault(x => x is SystemDiagramDocument);
            // Returns false both when nothing is open and when the diagram is already active, so
            // true means the active document actually changed.
            if (systemEditor == null || systemEditor.EditSite.ActiveDocument is SystemDiagramDocument)
            {
                return false;
            }
            _documentManager.EditDocument(systemEditor, true);
            return true;
        }

        /// <summary>
        /// Opens an existing or new system diagram editor document.
        /// </summary>
        /// <returns></returns>
        public Task OpenExistingOrDefaultAsync()
        {
            // An open diagram is only activated, never reopened, and the call completes at once.
            if (IsOpen())
            {
                if (!IsActive())
                {
                    // if system diagram is already open, activate it.
                    ActivateIfOpen();
                }
                return AsyncHelpers.CompletedTask;
            }
            var editDocumentInfo = new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.Activate, };
            // If the designer holds no content, the system explorer is opened, and created if
            // needed, instead of the diagram.
            return GetDefaultSystemDiagramEnvoy().EditAsync(editDocumentInfo);
        }

        /// <summary>
        /// Opens an existing or creates a new system diagram editor document
        /// </summary>
        /// <param name="documentEnvoy"></param>
        /// <returns>Document that is opened or null if the document is not supported.</returns>
        public async Task<Document> OpenExistingOrNewEditorForDocumentAsync(Envoy documentEnvoy)
        {
            // trigger model loading so the correct document type is bound so we can work with it below
            if (documentEnvoy.ReferenceDefinition == null)
            {
                // Loading and disposing right away binds the model definition type, so
                // BindDocument below resolves the correct document type.
                using (var lockedSourceFile = await documentEnvoy.LoadAsync())
                {
                }
            }
            await OpenExistingOrDefaultAsync();
            // Null when the envoy does not bind to a system diagram document.
            var document = _documentManager.BindDocument(documentEnvoy) as SystemDiagramDocument;

            // When the requested envoy's definition type differs from the one shown, the edit site
            // switches to the linked document.
            if (document != null && documentEnvoy.ModelDefinitionType != document.EditSite.ActiveDocument.Envoy.ModelDefinitionType)
            {
                document.EditSite.SwitchToLinkedDocument(document);
            }

            return document;
        }

        /// <summary>
        /// Retrieves the envoy of the system diagram or creates a new system connection document in order of preference.
        /// </summary>
        /// <returns> Envoy of the the system diagram or a new system connection document</returns>
        Envoy GetDefaultSystemDiagramEnvoy()
        {
            var project = _documentManager.ActiveProject;
            if (!IsDesignerEmpty())
            {
                return project.FindSystemDiagramEnvoy();
            }
            return SystemManagementDefinition.FindOrCreateSystemExplorer(project);
        }
    }
}
