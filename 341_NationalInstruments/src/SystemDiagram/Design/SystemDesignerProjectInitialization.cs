/*
 * Sets up the System Designer part of a project when the project explorer is created or a new
 * project is initialized. Both paths run the same helper. It finds or adds the system diagram
 * reference and then creates a null target, all in one transaction. A new project in an
 * application with a LiveSystem document switcher also gets a live system definition. When the
 * validate state changes, semantic analysis is triggered inside a top-level transaction. The other
 * initialization hooks do nothing.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer;
using System.Threading.Tasks;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SystemModel.Envoys;
using Foundation;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Exported to the project explorer, and to project initialization with weight 0.03 and the
    /// identifier key as metadata.
    /// </summary>
    [Preserve(AllMembers = true)]
    [NationalInstruments.SourceModel.Envoys.ExportProjectInitialization(0.03f)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [Export(typeof(IProjectExplorerInitialization))]
    public sealed class SystemDesignerProjectInitialization : IProjectExplorerInitialization, IProjectInitialization
    {
        /// <summary>
        /// The key value to bind this environment activated action with in the manifest.
        /// </summary>
        public const string ExportIdentifierKey = "{F567A736-E258-4304-A9DF-0D3F279EC282}";

        /// <summary>
        /// Initializes the SystemDesigner section in the project.
        /// </summary>
        /// <param name="project">The project which is being created/loaded.</param>
        private static void InitializeSystemDesignerIfNeeded(Project project)
        {
            // Disallow the default project from initializing the System Designer subsystem unless we're in test code
            if (!project.IsDefault || GlobalTestingState.IsInTestCode)
            {
                //attempt to find an existing system diagram envoy
                var systemDiagramEnvoy = EnvoyManagementUtilities.FindSystemDiagramEnvoy(project);
                // If this call returns null, the work below runs without a transaction of its own.
                using (var activeTransaction = project.TransactionManager.BeginTransactionIfNecessary("Create a new system diagram and add null target.", TransactionPurpose.Other))
                {
                    if (systemDiagramEnvoy == null)
                    {
                        // Runs only when the project has no system diagram envoy yet, so loading a
                        // project twice does not add a second diagram.
                        systemDiagramEnvoy = project.AddNewUnscopedEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", new QualifiedName("SystemDiagram"));
                    }

                    // Runs whether the diagram was just added or already existed.
                    project.CreateNullTarget();

                    // A null transaction means none was begun here, so there is nothing to commit,
                    // and the method returns.
                    if (activeTransaction == null)
                        return;
                    activeTransaction.CommitAndDiscardUnsafely();
                }
            }
        }

        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
            InitializeSystemDesignerIfNeeded(projectExplorerViewModel.Project);
        }

        /// <summary>
        /// This release hides no files or folders of the project tree.
        /// </summary>
        public IList<string> HiddenFilesAndFolders => Array.Empty<string>();

        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
            // Semantic analysis is enlisted inside its own top-level transaction marked as a
            // semantic necessity.
            projectExplorerViewModel.Project.TransactionManager.TransactTopLevel(
                "Trigger semantic analysis for validate state changed",
                TransactionPurpose.SemanticNecessity,
                () =>
                {
                    projectExplorerViewModel.Project.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(
                        projectExplorerViewModel.Project,
                        "Trigger semantic analysis");
                });
        }

        void IProjectInitialization.InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            // A new project runs the same default-project check as the project explorer path
            // before any live system work.
            InitializeSystemDesignerIfNeeded(project);

            // If we're a LiveSystem application then create system diagram definition based on the available systems
            if (project.Host.GetSharedExportedValues<DocumentSwitcher>().OfType<LiveSystemDocumentSwitcher>().Any())
            {
                // Runs only when at least one exported document switcher is a
                // LiveSystemDocumentSwitcher.
                LiveSystemDefinition.FindOrCreateLiveSystem(project);
            }
        }

        void IProjectInitialization.InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        void IProjectInitialization.OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        Task IProjectInitialization.OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return AsyncHelpers.CompletedTask;
        }

        ITargetScopeService IProjectInitialization.CreateDefaultTarget(Project project)
        {
            // No default target scope is supplied. The null target is made during initialization
            // instead.
            return null;
        }
    }
}
