using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// A component made on the development system target (the desktop system model's target, placed on a system diagram),
    /// and the component editor's build command on it.
    /// </summary>
    public class BuildCommandTests
    {
        [Fact]
        public void AComponentMadeOnTheDevelopmentSystemStandsInItsDefaultBuildSpecificationWithTheBuildCommand()
        {
            var (target, component) = CreateComponentOnTheDevelopmentSystem(null, GLibraryComponentSubtype.Identifier);

            Assert.Same(target.GetTargetScopeService().GetDefaultBuildSpecEnvoy(), component.Owner);
            Assert.True(ComponentOperationCommandService.GetService(component).CanBuild(null));
            // Only an application deploys and runs (the Deploy, Run and Debug application commands ask this).
            Assert.False(ComponentOperationCommandService.GetService(component).CanDeploy(null));
            Assert.False(ComponentOperationCommandService.GetService(component).CanRun(null));
            Assert.False(RunApplicationCommand.CanRun(component));
            // The component's initializer (IInitializeEnvoy) gave the new envoy the component MoC keyword, which binds its compiler service.
            Assert.Single(component.QueryService<NationalInstruments.Compiler.CompilerService>());
        }

        [Fact]
        public void TheBuildCommandRunsOnAComponentMadeOnTheDevelopmentSystem()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(folder);
            var (_, component) = CreateComponentOnTheDevelopmentSystem(System.IO.Path.Combine(folder, "Project.proj"), GLibraryComponentSubtype.Identifier);

            var build = ComponentOperationCommandService.GetService(component).BuildComponentAsync(new NationalInstruments.Compiler.ProgressToken(), null);

            // The saved component passes the build's checks and gets its job in the build queue; the target's compiler services
            // (the native target's compiler) compile it, and the compiler loads it through the host's activity manager, which
            // this host starts only in part (its WPF dispatcher is missing): the build stops there.
            var stop = Assert.Throws<System.AggregateException>(() => build.Result).InnerException;
            Assert.Contains("AnyMocCompiler.GetTargetDfir", stop.StackTrace);
            Assert.Contains("ScheduledActivityManager.RunActivity", stop.StackTrace);
            Assert.Single(component.Host.GetSharedExportedValue<NationalInstruments.MocCommon.Components.BuildQueue.Model.IJobCollection>());
        }

        [Fact]
        public void AnApplicationRunsAndIsCompiledByTheApplicationPlugin()
        {
            var (_, application) = CreateComponentOnTheDevelopmentSystem(null, ApplicationComponentSubtype.Identifier);
            Assert.True(ComponentOperationCommandService.GetService(application).CanRun(null));
            // The per-envoy form the system diagram's start-up command asks (279).
            Assert.True(RunApplicationCommand.CanRun(application));

            // The component compiler's MoC plug-in picks the plug-in of the subtype named in the application's symbols.
            var compilerService = application.QueryService<NationalInstruments.Compiler.CompilerService>().Single();
            var mocPlugin = (NationalInstruments.Compiler.MocPlugin)typeof(NationalInstruments.Compiler.CompilerService)
                .GetProperty("MocPlugin", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(compilerService);
            Assert.Equal(NationalInstruments.Dfir.DfirRootRuntimeType.ApplicationComponentType,
                mocPlugin.GetRuntimeType(NationalInstruments.Compiler.SymbolTableExtensions.ComputeSymbolTable(application)));
        }

        [Fact]
        public void TheBuildMonitorRefusesAComponentItCannotBuildEveryTimeItIsStarted()
        {
            var (_, library) = CreateComponentOnTheDevelopmentSystem(null, SourceLibraryComponentSubtype.Identifier);
            var monitor = NationalInstruments.MocCommon.Components.Compiler.BuildMonitor.CreateBuildMonitor(library);

            // A refused start leaves no build in progress: the second start is refused for the same reason.
            Assert.Equal(NationalInstruments.MocCommon.Components.Compiler.BuildMonitor.NotSupported, Assert.Throws<System.InvalidOperationException>(() => monitor.StartBuild()).Message);
            Assert.Equal(NationalInstruments.MocCommon.Components.Compiler.BuildMonitor.NotSupported, Assert.Throws<System.InvalidOperationException>(() => monitor.StartBuild()).Message);
        }

        private static (Envoy Target, Envoy Component) CreateComponentOnTheDevelopmentSystem(string projectPath, string subtype)
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(SystemModelTypes(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(SystemModelTypes(System.Type.GetType("NationalInstruments.Restricted.Desktop.SystemModel.DevSystemCatalogItem, NationalInstruments.Desktop.SystemDesign", true).Assembly)),
                new TypeCatalog(SystemModelTypes(typeof(NationalInstruments.Builders.SystemModel.LibraryKind).Assembly)),
                new TypeCatalog(ComponentModelTests.LoadableTypes(typeof(ComponentDefinition).Assembly, type => type.Namespace?.Contains("SourceModel") == true
                    || type.Namespace?.EndsWith("BuildQueue.Model") == true || type.Namespace?.EndsWith("Components.Compiler") == true)),
                new TypeCatalog(ComponentModelTests.LoadableTypes(typeof(NationalInstruments.Compiler.CompileCancellationToken).Assembly, type => type.Namespace == "NationalInstruments.Compiler" || type.Namespace == "NationalInstruments.CommonModel")),
                new TypeCatalog(System.Type.GetType("NationalInstruments.NativeTarget.Design.DesktopComponentOperationCommandServiceFactory, NationalInstruments.NativeTarget", true)),
                // The native target's compiler services, with the type serialization and type services its compiler imports.
                new TypeCatalog(ComponentModelTests.LoadableTypes(System.Type.GetType("NationalInstruments.NativeTarget.Design.DesktopComponentOperationCommandServiceFactory, NationalInstruments.NativeTarget", true).Assembly,
                    type => type.Namespace == "NationalInstruments.NativeTarget.Compiler" || type.Namespace == "NationalInstruments.NativeTarget.Serialization")),
                new TypeCatalog(typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.StockDiagramUIResources", true)),
                new TypeCatalog(typeof(CompositionHost), typeof(TaskSchedulerManager), typeof(FileTypeManager), typeof(DocumentManager), typeof(NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager), typeof(NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager), 
                    typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"))));
            // The host's activity manager. Its start (OnImportsSatisfied) hooks the WPF dispatcher, which Mono's WindowsBase
            // lacks: only the start's first step, the list of running activities, is taken.
            var batch = new CompositionBatch();
            var activities = new ScheduledActivityManager { Host = host, TaskSchedulerManager = new TaskSchedulerManager() };
            var list = typeof(ScheduledActivityManager).GetNestedType("SafeActivityList", System.Reflection.BindingFlags.NonPublic);
            typeof(ScheduledActivityManager).GetField("_activities", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(activities, System.Activator.CreateInstance(list, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { activities }, null));
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue(activities);
            batch.AddExportedValue<NationalInstruments.Compiler.ISourceModelLoader>(new NationalInstruments.Compiler.SourceModelLoader());
            host.Compose(batch);
            var project = new Project(host, new FileStorageManager(), projectPath);
            var systemFile = new SourceFileReference { ModelDefinitionType = SystemDesignDefinition.ModelDefinitionTypeKeyword };
            var systemDesign = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            // The envoy comes with its file, as a new file's does: the project's rules bind its services when it is added.
            project.TransactionManager.TransactTopLevel("New system diagram", TransactionPurpose.User, () =>
            {
                systemFile.Name = new QualifiedName("System.gsd");
                project.AddEnvoy(systemFile);
                systemFile.SetReferencedFile(SourceFile.Create(host, systemDesign, systemFile));
            });

            // Placing the development system on the diagram is an edit of the diagram's file; its target is made in the project.
            systemDesign.SystemModelFacade.TransactionManager.TransactTopLevel("Place the development system", TransactionPurpose.User,
                () => systemDesign.SystemModelFacade.Instantiate(XName.Get("DevSystem", "http://www.ni.com/SystemDesigner/Desktop/SystemModel")));
            var target = project.GetDescendantsBreadthFirst().OfType<Envoy>().Single(envoy => envoy.ModelDefinitionType.LocalName == "DevSystem");
            Envoy component = null;
            // The builders' software process rule gives the new component its process on the target: a change of the diagram's
            // file, whose transaction is open around the project's.
            systemDesign.SystemModelFacade.TransactionManager.TransactTopLevel("New component", TransactionPurpose.User, () =>
                project.TransactionManager.TransactTopLevel("New component", TransactionPurpose.User,
                    () => component = ComponentCreator.CreateComponent(target, new QualifiedName("App.gcomp"), subtype).Envoy));
            return (target, component);
        }

        // The system model's types that load without WPF, less its designers.
        private static System.Type[] SystemModelTypes(System.Reflection.Assembly assembly)
        {
            return ComponentModelTests.LoadableTypes(assembly, type => !(type.Namespace?.Contains(".Design") ?? false)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder");
        }
    }
}
