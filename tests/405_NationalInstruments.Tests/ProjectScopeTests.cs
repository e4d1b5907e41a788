/*
 * Tests project scopes, new files, definition factory lookup, and envoy service binding. Each
 * project is built with no storage manager or path, on a host composed of CompositionHost plus the
 * types that test names. The exported types at the top supply the parts: a file type that makes
 * embedded envoys, and definition factories keyed by local name and namespace, one of which opts
 * out of the default copy and paste. They also include envoy service factories that bind unless an
 * envoy opts out, or only once its definition loads. Each test adds envoys or scopes in a
 * top-level user transaction and then checks what the project bound or created.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// A file type exported as the document and file types are, that makes its new files as embedded definitions.
    /// </summary>
    [Export(FileTypeManager.ExportDocumentAndFileTypeKey)]
    [ExportMetadata("Name", "Test Document")]
    [ExportMetadata("ModelDefinitionType", "{http://www.ni.com/Tests}TestDocument")]
    [ExportMetadata("FileExtension", ".tdoc")]
    public sealed class TestFileType : IFileType
    {
        public Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo) => null;

        public EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo) => null;

        public ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo)
        {
            // The new envoy is named Untitled.tdoc and takes the requested model definition type.
            // Parent must be an EnvoyManager, or the cast throws InvalidCastException; the
            // returned locked file wraps the new envoy.
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = createInfo.ModelDefinitionType, Name = new QualifiedName("Untitled.tdoc") };
            ((EnvoyManager)parent).AddEnvoy(envoy);
            return new EnvoyLockedSourceFile(envoy);
        }
    }

    /// <summary>A definition factory exported by a local name and a namespace.</summary>
    public static class NamespacedDefinitionFactory
    {
        [ExportDefinitionFactory("Namespaced", "http://www.ni.com/Tests")]
        public static Element Create(IElementCreateInfo info) => TestDefinition.Create(info);
    }

    /// <summary>The service the project gives its envoys for copy and paste unless their definitions opt out.</summary>
    public sealed class TestCopyPasteService : EnvoyService
    {
    }

    /// <summary>Binds <see cref="TestCopyPasteService"/> to every envoy but those that opt out of it.</summary>
    [ExportEnvoyServiceFactory(typeof(TestCopyPasteService))]
    [ExcludedIfKeyword(ProjectAccessLevels.ProjectDefaultCopyPasteServiceOptOut)]
    public sealed class TestCopyPasteServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// A new service for each call, so no two envoys share one.
        /// </summary>
        protected override EnvoyService CreateService() => new TestCopyPasteService();
    }

    /// <summary>A service that counts the loads of its envoy's definition.</summary>
    public sealed class TestLoadedService : EnvoyService
    {
        /// <summary>
        /// Only OnModelLoaded changes the count, since the setter is private.
        /// </summary>
        public int Loads { get; private set; }

        /// <summary>
        /// Counts each load of the envoy's definition; after one SetEmbeddedDefinition, a test
        /// expects 1.
        /// </summary>
        protected override void OnModelLoaded(Envoy associatedEnvoy) => ++Loads;
    }

    /// <summary>Binds <see cref="TestLoadedService"/> to every envoy once its definition is loaded.</summary>
    [ExportEnvoyServiceFactory(typeof(TestLoadedService))]
    [BindOnLoaded]
    public sealed class TestLoadedServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new TestLoadedService();
    }

    /// <summary>A definition factory whose definitions opt out of the project's default copy and paste.</summary>
    public static class OptedOutDefinitionFactory
    {
        [ExportDefinitionFactory("OptedOut", "http://www.ni.com/Tests")]
        [StaticBindingKeywords(nameof(ProjectAccessLevels.ProjectDefaultCopyPasteServiceOptOut))]
        public static Element Create(IElementCreateInfo info) => TestDefinition.Create(info);
    }

    /// <summary>
    /// The project's scopes and new files: a new scope is a target scope of the project only where a service factory
    /// binds one to its type, a new file is made by the exported file type of its model definition type, and a
    /// definition factory exported by local name and namespace is found by that keyword.
    /// </summary>
    public class ProjectScopeTests
    {
        private static ICompositionHost CreateHost(params System.Type[] types)
        {
            // CompositionHost always comes first, followed by the types the test passes in.
            return CompositionHost.InitializeNew(new TypeCatalog(new[] { typeof(CompositionHost) }.Concat(types)));
        }

        [Fact]
        public void ANewScopeIsATargetScopeOfTheProjectOnlyWhenAFactoryBindsOneToItsType()
        {
            // The target scope service factory is looked up by its full name in the assembly that
            // defines Project.
            var factory = typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory");
            // There is no storage manager and no path, since these tests never read or write
            // files.
            var project = new Project(CreateHost(factory), null, null);
            ITargetScopeService target = null, other = null;
            project.TransactionManager.TransactTopLevel("Add scopes", TransactionPurpose.User, () =>
            {
                // The factory binds a service to the null target keyword, so this scope gets one.
                // Unscoped is not bound, so AddNewScope returns null, though its envoy is still
                // added, as the checks below show.
                target = project.AddNewScope(TargetScopeService.NullTargetKeyword, new QualifiedName("Targets"));
                other = project.AddNewScope((BindingKeyword)"Unscoped");
            });

            Assert.NotNull(target);
            Assert.Equal(new QualifiedName("Targets"), target.Envoy.Name);
            Assert.True(target.Envoy.IsTargetScopingEnvoy());
            Assert.Null(other);
            var unscoped = project.Envoys.Single(envoy => envoy.Name == new QualifiedName("Unscoped"));
            Assert.False(unscoped.IsTargetScopingEnvoy());
            // Only the envoy with a bound target scope service counts as a child scope of the
            // project.
            Assert.Equal(new[] { target.Envoy }, project.ChildScopes);
        }

        [Fact]
        public void ANewFileIsMadeByTheExportedFileTypeOfItsModelDefinitionType()
        {
            // The file type manager picks TestFileType through its export metadata, whose
            // ModelDefinitionType matches the create info below.
            var project = new Project(CreateHost(typeof(FileTypeManager), typeof(TestFileType)), null, null);
            ILockedSourceFile file = null;
            project.TransactionManager.TransactTopLevel("New file", TransactionPurpose.User, () =>
            {
                // The keyword is written in braces form, with the namespace in braces before the
                // local name, just as in TestFileType's metadata.
                file = project.CreateNewFile(project, EnvoyCreateInfo.CreateForNew("{http://www.ni.com/Tests}TestDocument"));
            });

            Assert.Same(project, file.Envoy.Owner);
            Assert.Equal((BindingKeyword)"{http://www.ni.com/Tests}TestDocument", file.Envoy.ModelDefinitionType);
            // The file type info is found from the envoy's model definition type and carries the
            // exported FileExtension metadata, .tdoc.
            Assert.Equal(".tdoc", project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(file.Envoy).FileExtension);
        }

        [Fact]
        public void AFactoryExportedByLocalNameAndNamespaceIsFoundByThatKeywordOnly()
        {
            var project = new Project(CreateHost(typeof(NamespacedDefinitionFactory)), null, null);
            // Same local name; only this keyword carries the namespace as well.
            var found = new EmbeddedDefinitionReference { ModelDefinitionType = new BindingKeyword("Namespaced", "http://www.ni.com/Tests") };
            var unfound = new EmbeddedDefinitionReference { ModelDefinitionType = new BindingKeyword("Namespaced") };
            project.TransactionManager.TransactTopLevel("Add envoys", TransactionPurpose.User, () =>
            {
                project.AddEnvoy(found);
                project.AddEnvoy(unfound);
            });

            // Only the envoy whose keyword matches the exported factory in full gets definition
            // metadata.
            Assert.NotNull(found.DefinitionMetadata);
            Assert.Null(unfound.DefinitionMetadata);
        }

        [Fact]
        public void AServiceFactoryExcludedByAKeywordSkipsTheEnvoysOfDefinitionsThatOptOut()
        {
            // TestCopyPasteServiceFactory binds to every envoy except those whose definitions
            // carry the opt-out keyword.
            var project = new Project(CreateHost(typeof(TestCopyPasteServiceFactory), typeof(OptedOutDefinitionFactory)), null, null);
            var optedOut = new EmbeddedDefinitionReference { ModelDefinitionType = new BindingKeyword("OptedOut", "http://www.ni.com/Tests") };
            var plain = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"Plain" };
            project.TransactionManager.TransactTopLevel("Add envoys", TransactionPurpose.User, () =>
            {
                project.AddEnvoy(optedOut);
                project.AddEnvoy(plain);
            });

            // The opted-out envoy gets no copy and paste service, while the plain one gets exactly
            // one.
            Assert.Empty(optedOut.QueryService<TestCopyPasteService>());
            Assert.Single(plain.QueryService<TestCopyPasteService>());
        }

        [Fact]
        public void AServiceBoundOnLoadedWaitsForTheDefinitionToLoadAndStaysWhenItCloses()
        {
            // The copy and paste service binds when the envoy is added, while the loaded service
            // waits for a definition.
            var project = new Project(CreateHost(typeof(TestCopyPasteServiceFactory), typeof(TestLoadedServiceFactory)), null, null);
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"Plain" };
            project.TransactionManager.TransactTopLevel("Add envoy", TransactionPurpose.User, () => project.AddEnvoy(envoy));
            var plain = envoy.QueryService<TestCopyPasteService>().Single();
            Assert.Empty(envoy.QueryService<TestLoadedService>());

            // Setting a definition inside a transaction counts as a load. The loaded service then
            // binds and sees one load, and the copy and paste service is kept as the same
            // instance.
            project.TransactionManager.TransactTopLevel("Load", TransactionPurpose.User, () => envoy.SetEmbeddedDefinition(new TestDefinition()));
            var loaded = envoy.QueryService<TestLoadedService>().Single();
            Assert.Equal(1, loaded.Loads);
            Assert.Same(plain, envoy.QueryService<TestCopyPasteService>().Single());

            // Setting the definition back to null closes it, but the loaded service stays bound,
            // as the same instance.
            project.TransactionManager.TransactTopLevel("Close", TransactionPurpose.User, () => envoy.SetEmbeddedDefinition(null));
            Assert.Same(loaded, envoy.QueryService<TestLoadedService>().Single());
        }

        [Fact]
        public void EveryEnvoyOfAProjectIsGivenItsOwnManhattanWiringBehavior()
        {
            // ManhattanWiringBehaviorFactory binds a behavior to envoys of either type here, Plain
            // or Other.
            var project = new Project(CreateHost(typeof(ManhattanWiringBehaviorFactory)), null, null);
            var first = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"Plain" };
            var second = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"Other" };
            project.TransactionManager.TransactTopLevel("Add envoys", TransactionPurpose.User, () =>
            {
                project.AddEnvoy(first);
                project.AddEnvoy(second);
            });

            var behavior = Assert.IsType<ManhattanWiringBehavior>(first.QueryService<IWiringBehavior>().Single());
            // Each envoy has its own behavior instance, tied to that envoy as its associated item.
            Assert.NotSame(behavior, second.QueryService<IWiringBehavior>().Single());
            Assert.Same(first, behavior.AssociatedItem);
            Assert.IsType<ManhattanWire>(behavior.CreateWire());
        }

        [Fact]
        public void ANewPackageInterfaceIsAFileUnderItsScopeWithAnEnvoyManagerForItsContents()
        {
            var factory = typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory");
            var project = new Project(CreateHost(factory, typeof(PackageInterfaceDefinition)), null, null);
            PackageInterfaceDefinition definition = null;
            ITargetScopeService scope = null;
            project.TransactionManager.TransactTopLevel("Create .niaddon", TransactionPurpose.User, () =>
            {
                // A scope bound by the target scope factory is needed first, because the package
                // interface's envoy is added under the scope's envoy.
                scope = project.AddNewScope(TargetScopeService.NullTargetKeyword);
                // The arguments are the envoy name, the file name, the provided feature, an empty
                // string, and version 1.2. The checks below read the name, Provides, and Version
                // back.
                definition = PackageInterfaceDefinition.CreateAndInitializePackageInterfaceDefinition(
                    scope.Envoy, new QualifiedName("pkg.niaddon"), "pkg.niaddon", "feature", string.Empty, new System.Version(1, 2));
            });

            Assert.Same(scope.Envoy, definition.ReferencingEnvoy.Owner);
            Assert.Equal(new QualifiedName("pkg.niaddon"), definition.ReferencingEnvoy.Name);
            // The package interface's envoy has an envoy manager of its own for its contents.
            Assert.NotNull(definition.ReferencingEnvoy.GetReferencedEnvoyManager());
            Assert.Equal("feature", definition.Provides);
            Assert.Equal(new System.Version(1, 2), definition.Version);
        }
    }
}
