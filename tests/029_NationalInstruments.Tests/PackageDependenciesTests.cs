/*
 * Tests a project's package dependencies scope and the definition files in it, once a composition
 * host holding the package dependencies parts has run the project initialization. The constructor
 * builds the host from a fixed type catalog and a project on it, and each test then calls
 * InitializeNewProject itself. AddDefinition adds an embedded definition reference to the scope
 * and attaches a new definition to it inside one user transaction, so a single Undo can take it
 * back. The tests cover when the scope is saved and which file is the default, which definition
 * types the scope accepts, and the order and removal of contents. They also cover a
 * write-and-parse round trip and the merging of dependency calculation results.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// The package dependencies of a project as the project's initialization and envoy services set them up: the
    /// package dependencies scope, the definition files in it (the default file, the application package and the
    /// dependencies), and the rules of what the scope holds.
    /// </summary>
    public class PackageDependenciesTests
    {
        /// <summary>
        /// xUnit constructs the class once per test, so each test gets a new project; its
        /// transaction manager records the steps the tests later undo.
        /// </summary>
        private readonly Project _project;
        /// <summary>
        /// The single IProjectInitialization export of the host; the tests call its methods on
        /// _project directly.
        /// </summary>
        private readonly IProjectInitialization _initialization;

        public PackageDependenciesTests()
        {
            // Only the types listed here are composed, so the project sees the package
            // dependencies parts and nothing else beyond the composition host.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(PackageDependenciesScopeInitialization), typeof(PackageDependenciesScopeTargetScopeServiceFactory),
                typeof(PackageDependenciesScopeCreateRulesServiceFactory), typeof(PackageDependenciesTargetSupportPolicyServiceFactory),
                typeof(PackageDependenciesDefinition), typeof(PackageDependencyContent), typeof(ApplicationPackageDependencyContent), typeof(VersionConditionContent)));
            _project = new Project(host, null, null);
            // Single() fails the constructor unless the catalog yields exactly one project
            // initialization.
            _initialization = host.GetSharedExportedValues<IProjectInitialization>().Single();
        }

        /// <summary>
        /// Each call is its own top-level user transaction and so its own undo step, which the
        /// tests count on when they call Undo a set number of times.
        /// </summary>
        private void Transact(Action action) => _project.TransactionManager.TransactTopLevel("Test", TransactionPurpose.User, action);

        private (EmbeddedDefinitionReference Envoy, PackageDependenciesDefinition Definition) AddDefinition(Envoy scope, string name)
        {
            // The envoy is given the package dependencies definition type, the type the scope
            // supports (see TheScopeHoldsOnlyPackageDependenciesDefinitions).
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = PackageDependenciesDefinition.ModelDefinitionTypeKeyword };
            var definition = PackageDependenciesDefinition.Create(new ElementCreateInfo(_project.Host));
            // Naming, adding and attaching happen in one transaction, so one Undo removes the
            // envoy and its definition together.
            Transact(() =>
            {
                envoy.Name = new QualifiedName(name);
                scope.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(definition);
            });
            return (envoy, definition);
        }

        [Fact]
        public async Task ANewProjectGetsOneScopeThatIsSavedOnceItHoldsADefinitionWhoseDefaultIsUnique()
        {
            // After initialization and background load, the project has the package dependencies
            // scope as its only child scope, but no definitions yet.
            _initialization.InitializeNewProject(_project, ProjectCreateInfo.Default);
            await _initialization.OnSourceFileBackgroundLoadCompleteAsync(_project);

            var scope = _project.GetPackageDependenciesNameScope();
            Assert.Equal(new[] { scope }, _project.ChildScopes);
            // The empty scope is not persistent; adding the first definition below makes it
            // persistent.
            Assert.False(scope.Persistent);
            Assert.Empty(_project.GetPackageDependenciesEnvoys());

            var (first, definition) = AddDefinition(scope, PackageDependenciesDefinition.DefaultFileName);
            Assert.True(scope.Persistent);
            Assert.Equal(new Envoy[] { first }, _project.GetPackageDependenciesEnvoys());
            // A definition named with the default file name is still not the default until
            // SetAsDefaultPackageDependenciesFile is called on its envoy.
            Assert.False(definition.IsDefault);

            Transact(() => first.SetAsDefaultPackageDependenciesFile());
            Assert.True(definition.IsDefault);
            Assert.Same(first, _project.GetDefaultPackageDependenciesEnvoy());

            var (second, _) = AddDefinition(scope, "Other.sls");
            // Once one file is the default, making a second one the default throws
            // InvalidOperationException; calling it on the scope itself, which is not a definition
            // reference, throws ArgumentException.
            Assert.Throws<InvalidOperationException>(() => Transact(() => second.SetAsDefaultPackageDependenciesFile()));
            Assert.Throws<ArgumentException>(() => Transact(() => scope.SetAsDefaultPackageDependenciesFile()));

            // The two throwing transactions leave no undo step, so these two undos take back
            // adding the second definition and then the default setting, as the asserts below
            // show.
            _project.TransactionManager.Undo();
            _project.TransactionManager.Undo();
            Assert.False(definition.IsDefault);
            Assert.Null(_project.GetDefaultPackageDependenciesEnvoy());
        }

        [Fact]
        public void TheScopeHoldsOnlyPackageDependenciesDefinitions()
        {
            _initialization.InitializeNewProject(_project, ProjectCreateInfo.Default);
            var scope = _project.GetPackageDependenciesNameScope().GetTargetScopeService();
            // A keyword in a namespace of its own, used as a model definition type the scope has
            // no support for.
            var other = (BindingKeyword)"{http://www.ni.com/Tests}Other";

            // Items of the package dependencies type may be edited in the scope and the type is
            // supported, while the other type is both disallowed for editing and unsupported.
            Assert.False(scope.GetDisallowEditItemInScope(PackageDependenciesDefinition.ModelDefinitionTypeKeyword, BindingKeyword.Empty));
            Assert.True(scope.GetDisallowEditItemInScope(other, BindingKeyword.Empty));
            Assert.True(scope.SupportsModelDefinitionType(PackageDependenciesDefinition.ModelDefinitionTypeKeyword));
            Assert.False(scope.SupportsModelDefinitionType(other));
        }

        [Fact]
        public void TheApplicationPackageStaysFirstAndOutOfTheDependenciesAndGoesWhenItsContentIsRemoved()
        {
            _initialization.InitializeNewProject(_project, ProjectCreateInfo.Default);
            var (_, definition) = AddDefinition(_project.GetPackageDependenciesNameScope(), PackageDependenciesDefinition.DefaultFileName);
            var feed = new FeedConfiguration("local", "/feeds/local");
            Transact(() =>
            {
                // lib is added with no version and no condition; tools gets a feed, a satisfied
                // state and a condition on version 2.5; the application package is added last.
                definition.AddDependencyContent(Package.CreateBuilder("lib").Build());
                definition.AddDependencyContent(Package.CreateBuilder("tools").WithPackageVersion("3.0").Build(), PackageDependencyState.Satisfied, feed, new VersionCondition(new PackageVersion("2.5")));
                definition.AddApplicationPackageDependencyContent("app", new PackageVersion("2.0"), "App", "2.0");
            });

            var application = definition.ApplicationPackageDependencyContent;
            // The application content comes first in Components although it was added last, and
            // Dependencies leaves it out, keeping lib and tools in the order they were added.
            Assert.Same(application, definition.Components.First());
            Assert.Equal(new[] { "lib", "tools" }, definition.Dependencies.Select(d => d.Package.PackageName));
            // A dependency added without a version condition has an empty condition list.
            Assert.Empty(definition.Dependencies.First().VersionConditions);
            var tools = definition.Dependencies.Last();
            Assert.Equal(new PackageVersion("2.5"), tools.VersionConditions.Single().Version);
            Assert.Equal(feed, tools.FeedConfiguration);
            Assert.Equal(new PackageVersion("2.0"), application.VersionConditions.Single().Version);
            // While an application package is present, adding another one throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Transact(() => definition.AddApplicationPackageDependencyContent(Package.CreateBuilder("app").Build())));

            // Removing every content, the application's among them, lets go of the application package too.
            Transact(() => definition.RemoveDependencyContents(definition.AllDependencyContents.ToList()));
            Assert.Null(definition.ApplicationPackageDependencyContent);
            Assert.True(definition.IsEmpty);

            // One undo restores the same application content object and both dependencies in their
            // order, because the removal was a single transaction.
            _project.TransactionManager.Undo();
            Assert.Same(application, definition.ApplicationPackageDependencyContent);
            Assert.Equal(new[] { "lib", "tools" }, definition.Dependencies.Select(d => d.Package.PackageName));
        }

        [Fact]
        public void ADefinitionSavedAndReadBackHasTheSameDependencies()
        {
            _initialization.InitializeNewProject(_project, ProjectCreateInfo.Default);
            // Only the envoy goes into the project's scope; the definition is given to a source
            // file below rather than attached to the envoy.
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = PackageDependenciesDefinition.ModelDefinitionTypeKeyword };
            Transact(() =>
            {
                envoy.Name = new QualifiedName(PackageDependenciesDefinition.DefaultFileName);
                _project.GetPackageDependenciesNameScope().AddEnvoy(envoy);
            });
            var definition = PackageDependenciesDefinition.Create(new ElementCreateInfo(_project.Host));
            // The contents are added through the source file's own transaction manager, not the
            // project's.
            var file = SourceFile.Create(_project.Host, definition, envoy);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddApplicationPackageDependencyContent("app", new PackageVersion("2.0"), "App", "2.0");
                definition.AddDependencyContent(Package.CreateBuilder("tools").WithPackageVersion("3.0").Build(), PackageDependencyState.NotSatisfied,
                    new FeedConfiguration("local", "/feeds/local"), new VersionCondition(new PackageVersion("2.5")));
            });
            // The stream is rewound to 0 after writing so that the parser reads the file from its
            // start.
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;

            // A fresh SourceFile on the same envoy receives what the parser reads.
            var loaded = new SourceFile(_project.Host, envoy);
            // Parsing with transaction recording turned off, so loading the file leaves no undo
            // step.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_project.Host, stream, PackageDependenciesDefinition.DefaultFileName, true).ParseSourceFile(loaded, out _);
            }

            // IsType asserts that the file's single component parses back as a package
            // dependencies definition and returns it typed.
            var read = Assert.IsType<PackageDependenciesDefinition>(loaded.Components.Single());
            Assert.Equal("app", read.ApplicationPackageDependencyContent.Package.PackageName);
            var tools = read.Dependencies.Single();
            // Package, NotSatisfied state, feed and version condition of the dependency all
            // survive the round trip, and so does the application package name.
            Assert.Equal(definition.Dependencies.Single().Package, tools.Package);
            Assert.Equal(PackageDependencyState.NotSatisfied, tools.State);
            Assert.Equal(new FeedConfiguration("local", "/feeds/local"), tools.FeedConfiguration);
            Assert.Equal(new PackageVersion("2.5"), tools.VersionConditions.Single().Version);
        }

        [Fact]
        public void AppendingAResultMergesDependenciesAsASetAndKeepsEveryMessageAndService()
        {
            var lib = Package.CreateBuilder("lib").WithPackageVersion("1.0").Build();
            var warning = new PackageDependencyMessage(PackageDependencyMessageSeverity.Warning, "lib", "warned");
            var result = new PackageDependencyCalculationResult(new[] { lib }, new[] { warning });
            var other = new PackageDependencyCalculationResult(
                new[] { Package.CreateBuilder("lib").WithPackageVersion("1.0").Build(), Package.CreateBuilder("tools").Build() },
                new[] { warning });
            var feeds = new SourceFeedsLocationResult();
            other.AttachService(feeds);

            // Dependencies merge as a set: the two lib 1.0 packages, built separately but equal,
            // count once, giving lib and tools. Messages are simply appended, so the same warning
            // appears twice. The service attached to other is carried into result.
            result.Append(other);

            // The names are sorted before comparing because the merged set's order is not
            // asserted.
            Assert.Equal(new[] { "lib", "tools" }, result.Dependencies.Select(p => p.PackageName).OrderBy(n => n));
            Assert.Equal(new[] { warning, warning }, result.Messages);
            Assert.Same(feeds, result.QueryService<SourceFeedsLocationResult>().Single());
        }
    }
}
