using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;


namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// Handles all initialization for a SystemDesigner Project.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(SystemDesignerProjectInitialization))]
    [Export(typeof(IProjectExplorerInitialization))]
    [ExportProjectCreationParticipant]
    [ExportProjectInitialization(0.03f)]
    sealed class SystemDesignerProjectInitialization : IProjectExplorerInitialization, IProjectInitialization, IProjectCreationParticipant
    {
        /// <summary>
        /// All files and folders that will be hidden in the project tree.
        /// </summary>
        public IList<string> HiddenFilesAndFolders { get; } = new List<string>()
        {
            LocalizationHelpers.NotLocalized("ProjectMedia")
        };

        /// <summary>
        /// Initializes the system designer content of the project once the project explorer is created.
        /// </summary>
        /// <param name="projectExplorerViewModel">The view model of the created project explorer.</param>
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
            // It would be better if we'd initialize directly as in OnNewProject, but that's not possible
            // since we cannot be sure whether the envoys are available when the project is created (because
            // it is cloned afterwards).
            InitializeSystemDesignerIfNeeded(projectExplorerViewModel.Project);
        }

        /// <summary>
        /// Runs the trigger inside its own top-level transaction so the enlistment is tied to a
        /// transaction the manager owns.
        /// </summary>
        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
            //              <project tree update> -> <set IsValidating flag of Definition* to true> -> <notify Analysis> -> <set IsValidating flag of Definition* to false>
            // * = when the system diagram editor is open, the system illustration etc. is bound in the editor
            //
            // If the editors are closed, the Flag was never set to true and the analyzer will not start the analysis.
            // We need to manually trigger the semantic analysis so it will be done for all editors.
            projectExplorerViewModel.Project.TransactionManager.TransactTopLevel("Trigger semantic analysis for validate state changed",
                TransactionPurpose.Shared,
                () =>
                {
                    // Enlisting on the project, not on one editor, makes the analysis run even
                    // when no editor set the validating flag.
                    projectExplorerViewModel.Project.TransactionRecruiter
                        .EnlistToTriggerSemanticAnalysis(projectExplorerViewModel.Project, "Trigger semantic analysis");
                });
        }

        #region IProjectInitialization member

        /// <summary>
        /// The system diagram and null target are set up before the system explorer is found or
        /// created.
        /// </summary>
        void IProjectInitialization.InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            InitializeSystemDesignerIfNeeded(project);
            SystemManagementDefinition.FindOrCreateSystemExplorer(project);
        }

        /// <summary>
        /// Nothing to do for command-line start-up.
        /// </summary>
        void IProjectInitialization.InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <summary>
        /// Nothing to do after parsing; setup happens on creation or when the project explorer
        /// opens.
        /// </summary>
        void IProjectInitialization.OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <summary>
        /// Returns an already finished task, so callers awaiting it never block.
        /// </summary>
        Task IProjectInitialization.OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns null; the null target is added by InitializeSystemDesignerIfNeeded instead.
        /// </summary>
        ITargetScopeService IProjectInitialization.CreateDefaultTarget(Project project)
        {
            return null;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="host">The composition host used.</param>
        /// <param name="projectCreateInfo">How to create the project.</param>
        public Task PrepareForNewProjectAsync(ICompositionHost host, ProjectCreateInfo projectCreateInfo)
        {
            // Returns a finished task so the creation pipeline continues at once.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public Task PrepareNewProjectAsync(Project createdProject, ProjectCreateInfo projectCreateInfo)
        {
            // Returns a finished task so the creation pipeline continues at once.
            return AsyncHelpers.CompletedTask;
        }

        #endregion IProjectInitialization member

        /// <summary>
        /// Can run twice for one project, from InitializeNewProject and OnProjectExplorerCreated,
        /// so an existing system diagram is found first and no second one is added.
        /// </summary>
        private static void InitializeSystemDesignerIfNeeded(Project project)
        {
            // A default project is skipped unless running in test code.
            if (!project.IsDefault || GlobalTestingState.IsInTestCode)
            {
                Envoy systemDiagramEnvoy = EnvoyManagementUtilities.FindSystemDiagramEnvoy(project);
                // BeginTransactionIfNecessary may return null when a transaction is already open,
                // hence the null-conditional commit.
                using (IActiveTransaction transaction = project.TransactionManager.BeginTransactionIfNecessary(
                    "Create a new system diagram and add null target.", TransactionPurpose.User))
                {
                    if (systemDiagramEnvoy == null)
                    {
                        // In default project and testing code, a project created in a DesignSession should not
                        // have an explicit SystemDiagram. They should also not have an explicit SystemFile, which is
                        // filtered out in file envoys.
                        systemDiagramEnvoy = project.AddNewUnscopedEmbeddedDefinitionReference("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition",
                            new QualifiedName("SystemDiagram"));
                    }

                    // This runs on every pass, also when the diagram already existed.
                    project.CreateNullTarget();

                    // Commits only a transaction this method opened; an outer transaction stays
                    // with its owner.
                    transaction?.CommitAndDiscardUnsafely();
                }
            }
        }
    }
}
