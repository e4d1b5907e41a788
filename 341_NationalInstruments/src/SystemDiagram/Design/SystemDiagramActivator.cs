using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.AutoLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// SystemDiagramActivator which is a utility class to make it easier to activate the SystemDiagram.
    /// </summary>
    internal sealed class SystemDiagramActivator
    {
        /// <summary>
        /// The <see cref="IDocumentManager"/> for the current active project.
        /// </summary>
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// true if the application uses a single document editor
        /// </summary>
        private readonly bool _singleDocumentApplication;

        /// <summary>
        /// Initializes a new instance of the SystemDiagramActivator class.
        /// </summary>
        /// <param name="documentManager">Document Manager for the diagram element.</param>
        public SystemDiagramActivator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
            // This is read once at construction; a later change to the feature set will not reach
            // an activator that already exists.
            _singleDocumentApplication = _documentManager.ActiveProject.Host.GetSharedExportedValue<IApplicationFeatureSet>().IsSingleDocumentEditor();
        }

        /// <summary>
        /// Determines if any System Diagram content is present in the system diagram.
        /// </summary>
        /// <returns>True if there is user created content in system diagram. </returns>
        public bool IsDesignerEmpty()
        {
            // Roots with no document content don't count, so a diagram holding only empty roots
            // reports as empty.
            return !_documentManager.ActiveProject.FindSystemDiagramFacade().RootTree.Roots.Any(
                rootInfo => rootInfo.HasDocumentContent());
        }

        /// <summary>
        /// Determines whether the System Diagram Document is open.
        /// </summary>
        /// <returns>True if the document is open;otherwise, false.</returns>
        public bool IsOpen()
        {
            return _documentManager.OpenDocuments.Any(x => x is SystemDiagramDocument);
        }

        /// <summary>
        /// Determines whether the System Diagram Document is active.
        /// </summary>
        /// <returns>True if the document is active;otherwise, false.</returns>
        public bool IsActive()
        {
            var document = _documentManager.OpenDocuments.FirstOrDefault(x => x is SystemDiagramDocument);
            // True only when the edit site's active document is the system diagram, not merely
            // when that diagram is open.
            return document?.EditSite?.ActiveDocument is SystemDiagramDocument;
        }

        /// <summary>
        /// Switches the active document of the edit-site to the System Diagram (if open).
        /// </summary>
        /// <returns>True if the document switched; otherwise, false.</returns>
        public bool ActivateIfOpen()
        {
            var document = _documentManager.OpenDocuments.FirstOrDefault(x => x is SystemDiagramDocument);

            // Nothing to do when the diagram has no edit site or is already active; false tells
            // the caller no switch took place.
            if (document?.EditSite == null || document.EditSite.ActiveDocument is SystemDiagramDocument)
            {
                return false;
            }

            _documentManager.EditDocument(document, true);
            return true;
        }

        /// <summary>
        /// Opens the existing or default editor asynchronously.
        /// </summary>
        /// <returns>Task for opening the existing or default editor.</returns>
        public Task OpenExistingOrDefaultAsync()
        {
            // An already open diagram is brought to the front instead of starting another edit.
            if (IsOpen())
            {
                if (!IsActive())
                {
                    ActivateIfOpen();
                }
                return AsyncHelpers.CompletedTask;
            }
            // Always reuse an existing editor rather than opening a second one.
            var editInfo = new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateAny };

            return GetDefaultSystemDiagramEnvoy().EditAsync(editInfo);
        }

        /// <summary>
        /// Opens the existing or new editor for the specific document asynchronously.
        /// </summary>
        /// <param name="documentEnvoy">Envoy to the document.</param>
        /// <returns>Returns a task which returns the opened document.</returns>
        public async Task<Document> OpenExistingOrNewEditorForDocumentAsync(Envoy documentEnvoy)
        {
            // Loading creates the reference definition; the returned handle is released at once
            // because only the side effect is wanted.
            if (documentEnvoy.ReferenceDefinition == null)
            {
                (await documentEnvoy.LoadAsync()).Dispose();
            }
            // The diagram editor has to be open before the document can be bound and switched
            // within its edit site.
            await OpenExistingOrDefaultAsync();

            var document = _documentManager.BindDocument(documentEnvoy) as SystemDiagramDocument;
            // A switch happens only when the requested document's type differs from the one
            // already active in the edit site.
            if (document?.EditSite != null &&
                documentEnvoy.ModelDefinitionType != document.EditSite.ActiveDocument.Envoy.ModelDefinitionType)
            {
                // Single-document applications replace the editor; others switch to a linked
                // document inside the same edit site.
                if (_singleDocumentApplication)
                {
                    _documentManager.EditDocument(document, true);
                }
                else
                {
                    document.EditSite.SwitchToLinkedDocument(document);
                }


                // Focus is scheduled as a UI activity so it runs after the switch; the null checks
                // cover an editor that has gone by then.
                await document.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Focus",
                    () => document.EditSite?.ActiveDocumentEditor?.Designer?.Focus());
            }
            return document;
        }

        /// <summary>
        /// Gets the default envoy.
        /// </summary>
        /// <returns>Returns the envoy of default system diagram.</returns>
        private Envoy GetDefaultSystemDiagramEnvoy()
        {
            var project = _documentManager.ActiveProject;
            // Live system applications fall back to the live system when the designer has no
            // content or the designer type can't be edited in this project.
            if (project.Host.GetSharedExportedValues<DocumentSwitcher>().OfType<LiveSystemDocumentSwitcher>().Any() &&
                (IsDesignerEmpty() || !IsDesignerSupported()))
            {
                return LiveSystemDefinition.FindOrCreateLiveSystem(project);
            }

            return project.FindSystemDiagramEnvoy();
        }

        /// <summary>
        /// Determines whether the System Designer supported.
        /// </summary>
        /// <returns>True if System Designer is supported; otherwise, false.</returns>
        private bool IsDesignerSupported()
        {
            // The document manager knows the registered document types (405's DocumentTypeInfoExtensions).
            var typeInfo = _documentManager.GetDocumentTypeInfos(info => info.ModelDefinitionType == SystemDesignDefinition.ModelDefinitionTypeKeyword).FirstOrDefault();
            // A document type that isn't registered counts as not supported.
            return typeInfo != null && typeInfo.CanEditInProject;
        }

        /// <summary>
        /// Opens and clean-up system diagram for new project.
        /// </summary>
        /// <param name="systemDiagramEnvoy">Envoy to the system diagram.</param>
        /// <param name="host">Composition host that contains the environment activator.</param>
        public void OpenAndCleanupSystemDiagramForNewProject(Envoy systemDiagramEnvoy, ICompositionHost host)
        {
            if (SystemDiagramFeatureVisibility.IsActivated(host))
            {
                var layoutService = host.GetSharedExportedValue<ISystemDiagramLayoutProvider>();
                var rootDiagramDefinition =
                    (SystemDiagramDefinition)systemDiagramEnvoy.ReferenceDefinition;

                using (var transaction = rootDiagramDefinition.RootDiagram.TransactionManager.BeginTransaction(
                    "AutoLayout Place Nodes", TransactionPurpose.SemanticNecessity))
                {
                    // This blocks on the layout task; the layout is kept only when it succeeds and
                    // is rolled back otherwise.
                    if (layoutService.DoLayout(rootDiagramDefinition.RootDiagram, true).Result ==
                        LayoutAlgorithmResult.Success)
                    {
                        transaction?.Commit();
                    }
                    else
                    {
                        transaction?.Cancel();
                    }
                }
            }

            // The document is opened even when the feature is off or the layout failed.
            systemDiagramEnvoy.EditDocument();
        }
    }
}
