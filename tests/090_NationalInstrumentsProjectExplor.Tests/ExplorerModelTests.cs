using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.ProjectExplorer.Tests
{
    // The explorer's model of a project: a new project gets its explorer data, folders and items are placed in it,
    // and the explorer data is written and read back through the explorer's generator and parser.
    public sealed class ExplorerModelTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "explorer" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public ExplorerModelTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // The source model's project parts and the explorer's model parts (the assemblies can't be cataloged
            // whole under Mono: their views name WPF types the test's WPF stand-ins don't hold).
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy),
                typeof(SourceFileReference), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider),
                typeof(ProjectDataManager), typeof(ProjectDataManagerParser), typeof(ProjectDataManagerGenerator), typeof(ProjectExplorerInitialization),
                typeof(ProjectFolderData)));
            // The explorer's data imports the shell's document manager, which only its window uses: an empty slot.
            var batch = new CompositionBatch();
            batch.AddExport(new Export(AttributedModelServices.GetContractName(typeof(IDocumentManager)),
                new Dictionary<string, object> { { "ExportTypeIdentity", AttributedModelServices.GetTypeIdentity(typeof(IDocumentManager)) } },
                () => null));
            _host.CompositionContainer.Compose(batch);
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void ANewProjectGetsItsExplorerDataWithTheProjectAsRoot()
        {
            SourceFile projectFile = Project.CreateNewProject(_host, null);
            var project = (Project)projectFile.MainDefinition;

            ProjectDataManager dataManager = project.GetProjectDataManager();
            Assert.NotNull(dataManager);
            Assert.NotNull(dataManager.ProjectManager.Root);
            Assert.IsType<ProjectRootDataItem>(dataManager.ProjectManager.Root.DataItem);
        }
    }
}
