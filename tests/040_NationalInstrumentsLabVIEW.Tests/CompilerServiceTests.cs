/*
 * Checks how the compiler service of a VI's source file is found. An exported project service
 * factory creates a TestCompilerService and attaches it to the envoy it is bound to. Each test
 * gets a new composition host over its own empty temp directory, loaded with the source-model
 * types needed to create a project. AddFile then adds a file reference "Main.x3" on DefaultTarget,
 * and VICompilerServiceHelper.GetCompilerService is queried for that file. The service is found
 * only when the test composes the factory; otherwise, or for a null file, the lookup gives null.
 * Dispose releases the host and removes the directory.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    // A compiler service as a target exports it: a project service factory providing IVICompilerService,
    // bound to the project's items when they are first asked for one.
    [ExportProjectServiceFactory("NationalInstruments.LabVIEW.Design.IVICompilerService")]
    public class TestCompilerServiceFactory : IProjectServiceInitialization
    {
        /// <summary>
        /// Every call makes a new service and attaches it before returning it, so Item is already
        /// set when the caller receives the service.
        /// </summary>
        public IProjectService BindToProjectItem(Envoy envoy)
        {
            var service = new TestCompilerService();
            service.Attach(envoy);
            return service;
        }
    }

    /// <summary>
    /// Apart from the Attach and Detach members, most members here are empty or return null or
    /// false. Only Item and CompileCounter hold state.
    /// </summary>
    public class TestCompilerService : IVICompilerService, IProjectService
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Envoy Item { get; private set; }

        public IExecutionVI ExecutionVI { get { return null; } }

        public IDataContext VIDataContext { get { return null; } }

        public FrameworkElement Panel { get { return null; } }

        public int CompileCounter { get; private set; }

        public bool LockModel { get { return false; } }

        public void Attach(Envoy associatedItem)
        {
            Item = associatedItem;
        }

        public void Detach()
        {
            Item = null;
        }

        public void OnProjectSave()
        {
        }

        public void Compile()
        {
        }

        public void StartRun()
        {
        }

        public bool HasSourceErrors()
        {
            return false;
        }

        public void ShowRuntimePanelWindow()
        {
        }

        /// <summary>
        /// This is the only place CompileCounter changes; Compile leaves it alone.
        /// </summary>
        public void IncrementCompileCounter()
        {
            CompileCounter++;
        }

        public void EditorAttached()
        {
        }
    }

    // Finding the compiler service of a VI's source file, through the file's project item.
    public sealed class CompilerServiceTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format makes the name unique. xUnit creates a new instance for each
        /// test, so each test has its own directory and host.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "compilers" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public CompilerServiceTests()
        {
            Directory.CreateDirectory(_directory);
            // The host looks for components in the new, empty directory, so it holds only the
            // parts that catalogs add.
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // These types are enough to create a project and a file reference. The factory is left
            // out so that each test decides whether a compiler service exists.
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy),
                typeof(SourceFileReference), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider)));
        }

        public void Dispose()
        {
            // The host is disposed before the directory is deleted. An IOException from the delete
            // is ignored so that cleanup never fails the test.
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Each call creates a new project and adds the reference inside a user transaction. The
        /// transaction is committed before the referenced file is returned.
        /// </summary>
        private SourceFile AddFile()
        {
            SourceFile projectFile = Project.CreateNewProject(_host, null);
            var project = (Project)projectFile.MainDefinition;
            SourceFileReference reference;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                reference = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                transaction.Commit();
            }
            return reference.ReferencedFile;
        }

        [Fact]
        public void AFileGetsTheCompilerServiceBoundToItsProjectItem()
        {
            _host.AddToComposition(new TypeCatalog(typeof(TestCompilerServiceFactory)));
            SourceFile file = AddFile();

            var service = VICompilerServiceHelper.GetCompilerService(file);

            var compiler = Assert.IsType<TestCompilerService>(service);
            Assert.Same(file.Envoy, compiler.Item);
            // A second lookup must return the same instance, not bind a new one.
            Assert.Same(service, VICompilerServiceHelper.GetCompilerService(file));
        }

        [Fact]
        public void NoFileOrNoCompilerServiceGivesNone()
        {
            Assert.Null(VICompilerServiceHelper.GetCompilerService(null));
            // This test never composes the factory, so even a real file gets no service.
            Assert.Null(VICompilerServiceHelper.GetCompilerService(AddFile()));
        }
    }
}
