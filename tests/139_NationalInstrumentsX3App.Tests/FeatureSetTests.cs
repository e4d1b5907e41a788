using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.App.Tests
{
    // An interface the program hands in, played by the test: each member it answers is named, any other call is refused.
    public sealed class Handed<T> : RealProxy
    {
        /// <summary>
        /// Keys are member names as the call message gives them, so a property getter is "get_"
        /// plus the property name.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _members;

        private Handed(Dictionary<string, Func<object[], object>> members)
            : base(typeof(T))
        {
            _members = members;
        }

        public static T With(Dictionary<string, Func<object[], object>> members)
        {
            // Every call on the returned proxy is routed through Invoke.
            return (T)new Handed<T>(members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            Func<object[], object> member;
            if (!_members.TryGetValue(call.MethodName, out member))
            {
                // A member the test did not play fails loudly with its name, rather than returning
                // a default.
                throw new NotSupportedException(call.MethodName);
            }
            // The member sees only the in-arguments, and no out or ref values are returned, so
            // only members whose result is the return value can be played.
            return new ReturnMessage(member(call.InArgs), null, 0, call.LogicalCallContext, call);
        }
    }

    // The editor's own project set-up, which the program hands the feature set: it records what it is asked to do.
    public sealed class RecordingProjectInitializer : IX3ProjectInitializer
    {
        public List<string> Calls { get; } = new List<string>();

        public void Initialize(Project project, string templateProjectPath)
        {
            // A null template path is logged as "(no template)", which is the form the tests
            // expect.
            Calls.Add("Initialize " + project.Name + " " + (templateProjectPath ?? "(no template)"));
        }

        public void OpenFilesOnProjectOpen(Project project)
        {
            Calls.Add("Open " + project.Name);
        }

        public System.Windows.FrameworkElement CreateWelcomeWindowContent()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The X3 feature set, made through the composition host and exported as the application's feature set, as the shell
    /// application adds it; the source model's project parts and the app's own are composed beside it.
    /// </summary>
    public sealed class FeatureSetTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own uniquely named folder, since xUnit makes a new instance
        /// for every test.
        /// </summary>
        private readonly string _install = Path.Combine(Path.GetTempPath(), "x3app" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;
        private readonly RecordingProjectInitializer _initializer = new RecordingProjectInitializer();
        private readonly X3ApplicationFeatureSet _featureSet;
        /// <summary>
        /// The played IDocumentManager reports this as the active project; NewProject(true) sets
        /// it.
        /// </summary>
        private Project _activeProject;

        // The application starts its log once, before anything else (134's start).
        static FeatureSetTests()
        {
            X3Log.Initialize();
        }

        public FeatureSetTests()
        {
            Directory.CreateDirectory(_install);
            // The feature set's assembly is placed in the component location, so the host composes
            // the app's own parts from it.
            File.Copy(typeof(X3ApplicationFeatureSet).Assembly.Location, Path.Combine(_install, Path.GetFileName(typeof(X3ApplicationFeatureSet).Assembly.Location)));
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_install, true, false)) });
            // These source model types are composed directly from a catalog beside the app's
            // parts.
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy), typeof(RootScope),
                typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider), typeof(AssemblyReference), typeof(EmbeddedProjectReference),
                typeof(VIVirtualMachineTargetDefinition), typeof(SourceFileReference), typeof(VirtualInstrument), typeof(VirtualInstrumentWiringBehavior)));

            var program = new CompositionBatch();
            program.AddExportedValue<IX3ProjectInitializer>(_initializer);
            // IClient is given no members, so any call on it throws.
            program.AddExportedValue<IClient>(Handed<IClient>.With(new Dictionary<string, Func<object[], object>>()));
            program.AddExportedValue<IVILibService>(Handed<IVILibService>.With(new Dictionary<string, Func<object[], object>>
            {
                { "GetPath", args => args[0] + "/" + args[1] },
            }));
            program.AddExportedValue<IDocumentManager>(Handed<IDocumentManager>.With(new Dictionary<string, Func<object[], object>>
            {
                { "get_ActiveProject", args => _activeProject },
                { "RemoveFromProject", args => { ((Envoy)args[0]).RemoveFromProject(); return null; } },
            }));
            // The program's values are composed before the feature set is created, so its imports
            // can be met from them.
            _host.Compose(program);

            _featureSet = _host.CreateInstance<X3ApplicationFeatureSet>();
            var featureSet = new CompositionBatch();
            featureSet.AddExportedValue<IApplicationFeatureSet>(_featureSet);
            // The feature set goes in through its own batch, so it is found by its contract, as
            // NewProject looks it up.
            _host.Compose(featureSet);
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                // If deleting the folder fails with an IOException, the folder is left in place
                // and the test does not fail.
                Directory.Delete(_install, true);
            }
            catch (IOException)
            {
            }
        }

        private Project NewProject(bool active)
        {
            SourceFile file = Project.CreateNewProject(_host, null);
            // CreateNewProject returns the project's source file, and the Project is that file's
            // main definition.
            var project = (Project)file.MainDefinition;
            if (active)
            {
                _activeProject = project;
            }
            // InitializeProject's changes to the model are made inside a committed, non-user
            // transaction.
            using (var transaction = file.TransactionManager.BeginTransaction("Initialize Project", TransactionPurpose.NonUser))
            {
                _host.GetExportedValue<IApplicationFeatureSet>().InitializeProject(project);
                transaction.Commit();
            }
            return project;
        }

        private static IEnumerable<string> ViLibs(Project project)
        {
            // The vi.lib links are the EmbeddedProjectReference children of the default target,
            // read as their names.
            return project.DefaultTarget.Children.OfType<EmbeddedProjectReference>().Select(link => link.Name.ToString());
        }

        [Fact]
        public void ANewProjectTargetsTheVirtualMachineWithTheRuntimesAndTheTargetsViLibAndIsSetUpByTheEditor()
        {
            Project project = NewProject(true);

            TargetEnvoy target = project.DefaultTarget;
            Assert.Equal("VIVMTarget", target.DocumentTypeIdentifier);
            Assert.Equal(new QualifiedName("VI Virtual Machine"), target.Name);
            Assert.IsType<VIVirtualMachineTargetDefinition>(target.Definition);
            // The runtime assembly references sit under the project's first child, in this order.
            Assert.Equal(new[] { "NationalInstruments.VI.VirtualMachine.Runtime", "NationalInstruments.LabVIEW.CoreRuntime" },
                project.Children[0].Children.OfType<AssemblyReference>().Select(reference => reference.Name.ToString()));
            // A new project gets the base vi.lib link plus one suffixed with the default target
            // type, "PBR".
            Assert.Equal(new[] { "vi.lib_", "vi.lib_PBR" }, ViLibs(project));
            Assert.All(target.Children.OfType<EmbeddedProjectReference>(), link => Assert.IsType<X3FolderLoaderDefinition>(link.Definition));

            // NewProject already caused the Initialize call, and initializing the window, here
            // with null, adds Open for the active project.
            _featureSet.InitializeApplicationWindow(null);
            Assert.Equal(new[] { "Initialize " + project.Name + " (no template)", "Open " + project.Name }, _initializer.Calls);
        }

        [Fact]
        public void ANewTargetTypeRelinksTheTargetsViLibOnceAndOnlyTheActiveProjectIsSetUpByTheEditor()
        {
            Project project = NewProject(true);
            Project other = NewProject(false);
            // Only the active project was passed to the editor's Initialize, and Open waits for
            // the window.
            Assert.Single(_initializer.Calls);
            // The other project keeps the default links, and the later relink only touches the
            // project passed in.
            Assert.Equal(new[] { "vi.lib_", "vi.lib_PBR" }, ViLibs(other));

            var changes = new List<string>();
            _featureSet.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            _featureSet.RefreshViLibForNewTarget("EV3", project);
            // Asking twice for the same target type must raise one change and must not add a
            // second link.
            _featureSet.RefreshViLibForNewTarget("EV3", project);

            Assert.Equal("EV3", _featureSet.TargetType);
            Assert.Equal(new[] { X3ApplicationFeatureSet.TargetTypePropertyName }, changes);
            // The suffixed link now carries the new target type, and the base link is unchanged.
            Assert.Equal(new[] { "vi.lib_", "vi.lib_EV3" }, ViLibs(project));
        }

        [Fact]
        public void AViLibLinkOfAProjectOutsideAZipReadsTheAppsResourcesAndTellsOfAMissingFile()
        {
            Project project = NewProject(true);
            // The last link is the one with the target type suffix.
            var link = project.DefaultTarget.Children.OfType<EmbeddedProjectReference>().Last();
            var service = link.QueryService<ILoaderDefinitionService>().OfType<X3FolderLoaderDefinitionService>().Single();

            var reads = new List<string>();
            // The callback gets a null stream and a FileNotFoundException while the project's load
            // is still pending.
            service.OpenReadStream(@"PBR\Missing.vi", null, (stream, e) => reads.Add((stream == null) + " " + e.GetType().Name + " " + project.LoadsPending));
            Assert.Equal(new[] { "True FileNotFoundException True" }, reads);
            // Once the read has finished, the pending load is over.
            Assert.False(project.LoadsPending);
        }

        [Fact]
        public void AViLibReadWhoseCallbackFailsStillEndsTheProjectsPendingLoad()
        {
            Project project = NewProject(true);
            var link = project.DefaultTarget.Children.OfType<EmbeddedProjectReference>().Last();
            var service = link.QueryService<ILoaderDefinitionService>().OfType<X3FolderLoaderDefinitionService>().Single();

            // The exception thrown by the callback propagates out of OpenReadStream, yet the
            // pending load is still ended.
            Assert.Throws<InvalidOperationException>(() => service.OpenReadStream(@"PBR\Missing.vi", null, (stream, e) => { throw new InvalidOperationException(); }));
            Assert.False(project.LoadsPending);
        }

        [Fact]
        public void TheFeatureSetAllowsOnlyItsToolWindowsAndStorage()
        {
            // The played infos answer only their UniqueID getter, so the checks can depend on the
            // id alone.
            Func<string, IToolWindowTypeInfo> window = id => Handed<IToolWindowTypeInfo>.With(new Dictionary<string, Func<object[], object>> { { "get_UniqueID", args => id } });
            Func<string, IStorageTypeInfo> storage = id => Handed<IStorageTypeInfo>.With(new Dictionary<string, Func<object[], object>> { { "get_UniqueID", args => id } });

            Assert.True(_featureSet.AllowToolWindow(window("{904b435c-a447-4a94-a5f8-d9317b9eaa83}")));
            // The same id in upper case is refused, so only the exact string is allowed.
            Assert.False(_featureSet.AllowToolWindow(window("{904B435C-A447-4A94-A5F8-D9317B9EAA83}")));
            Assert.True(_featureSet.AllowStorageManager(storage(X3StorageIDs.LocalStorageManagerID)));
            Assert.True(_featureSet.AllowStorageManager(storage("{2915D894-A7B9-4DC5-A9BB-7379BE9588FA}")));
            // The empty GUID in braces form is refused.
            Assert.False(_featureSet.AllowStorageManager(storage(Guid.Empty.ToString("B"))));
            // The pattern is a file dialog filter for the single-file zip project.
            Assert.Equal("EV3 Project (*.ev3)|*.ev3", _featureSet.SingleFileZipProjectFileNamePattern);
        }

        [Fact]
        public void TheAppsVIDependencyCreatorAddsProgramsUnderItsCallersFileWithDependenciesOnThePersistentOnesAndDestroysThem()
        {
            Project project = NewProject(true);
            // The dependency creator is exported by the app's parts that the host composed from
            // the copied assembly.
            var creator = _host.GetExportedValue<IX3VIDependencyCreator>();
            // An exception on the worker thread would not fail the test by itself, so it is kept
            // and checked after the thread has finished.
            Exception failure = null;
            // Programs are made off the host's thread, as a file loaded in the background is (Mono has no WPF for a panel).
            var thread = new Thread(() =>
            {
                try
                {
                    SourceFileReference experiment;
                    using (var transaction = project.TransactionManager.BeginTransaction("new", TransactionPurpose.User))
                    {
                        // A new VI file is added to the project, and its main definition becomes
                        // the owner of the programs made below.
                        experiment = project.AddNewSourceFileReference(VirtualInstrument.VIDocumentTypeIdentifier, new QualifiedName("Experiment.ev3p"));
                        transaction.Commit();
                    }
                    Element owner = experiment.ReferencedFile.MainDefinition;
                    var names = new List<string>();
                    using (var transaction = owner.TransactionManager.BeginTransaction("Create graph programs", TransactionPurpose.User))
                    {
                        names.Add(creator.CreateNewX3VI(owner, "__GraphProgramming_", true));
                        // The second request for the same base name gets " 2" before the
                        // extension.
                        names.Add(creator.CreateNewX3VI(owner, "__GraphProgramming_", true));
                        // The third argument false makes a program that is not persistent.
                        names.Add(creator.CreateNewX3VI(owner, "__ScriptingCompanion_", false));
                        transaction.Commit();
                    }
                    Assert.Equal(new[] { "__GraphProgramming_.ev3p", "__GraphProgramming_ 2.ev3p", "__ScriptingCompanion_.ev3p" }, names);
                    var programs = experiment.Children.OfType<SourceFileReference>().ToList();
                    Assert.Equal(names, programs.Select(program => program.Name.ToString()));
                    Assert.Equal(new[] { true, true, false }, programs.Select(program => program.Persistent));
                    Assert.All(programs, program => Assert.IsType<VirtualInstrument>(program.ReferencedFile.MainDefinition));
                    // Only the two persistent programs get a VIDependency under the owner, each
                    // pointing at its program's VI.
                    Assert.Equal(names.Take(2), owner.Children.OfType<VIDependency>().Select(dependency => dependency.Name.ToString()));
                    Assert.Equal(programs.Take(2).Select(program => program.ReferencedFile.MainDefinition), owner.Children.OfType<VIDependency>().Select(dependency => dependency.VirtualInstrument));

                    using (var transaction = owner.TransactionManager.BeginTransaction("Remove graph programs", TransactionPurpose.User))
                    {
                        // Destroying by name removes both the program's file reference and its
                        // dependency.
                        creator.DestroyX3VI(owner, names[0]);
                        transaction.Commit();
                    }
                    Assert.Equal(names.Skip(1), experiment.Children.OfType<SourceFileReference>().Select(program => program.Name.ToString()));
                    Assert.Equal(new[] { names[1] }, owner.Children.OfType<VIDependency>().Select(dependency => dependency.Name.ToString()));
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            // Join makes sure the thread has finished, so any failure it caught is seen below.
            thread.Join();
            Assert.Null(failure);
        }
    }
}
