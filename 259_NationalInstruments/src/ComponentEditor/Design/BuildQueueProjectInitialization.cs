/*
 * Hooks the build queue into project start-up and the project explorer. Once a project's source
 * files finish loading in the background, it gets the shared IJobCollection from the project's
 * host, has it recover that project's jobs, and returns an already-completed task. It creates no
 * default target and asks the explorer to hide ".lvcompile" entries. Its other initialization and
 * explorer callbacks do nothing.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.BuildDataModel;
using NationalInstruments.Compiler.BuildDataModel.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework.SourceModelBridge.Designer;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Common;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.PlatformFramework.Packages;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PackageModel;
using PathUtils = NationalInstruments.Core.PathUtils;


namespace NationalInstruments.ComponentEditor.Design
{
    [ExportProjectInitialization]
    [Export(typeof(IProjectExplorerInitialization))]
    public class BuildQueueProjectInitialization : IProjectInitialization, IProjectExplorerInitialization
    {
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
        }

        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            var jobCollection = project.Host.GetSharedExportedValue<IJobCollection>();
            // Recovery runs synchronously on the calling thread, and only after the background
            // load, so the project's source files are loaded when jobs are restored.
            jobCollection.RecoverJobs(project);
            return AsyncHelpers.CompletedTask;
        }

        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }

        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        public IList<string> HiddenFilesAndFolders
        {
            // A new list is built on each read, so a caller that edits it does not change what
            // later reads return.
            get { return new List<string> { ".lvcompile" }; }
        }

        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }
    }
}
