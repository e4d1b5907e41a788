/*
 * Checks three parts of the web application component against hand-built inputs: its semantic
 * properties, for platforms and for which definition types may be top level or exported; the
 * output path transform, over component members that each carry an HTML file name; and the compile
 * handler's built package, which maps page names to relative URLs. Each test builds its own
 * fixture, and none shares state with another. The last test goes through a subclass of the
 * compile handler to reach its protected package factory. That factory gets a build result that is
 * made by reflection.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.VireoTarget.SystemModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web application component's rules: it builds on the web platform alone, and only an HTML VI is a top-level page.
    /// </summary>
    public class WebApplicationSubtypeTests
    {
        [Fact]
        public void BuildsOnTheWebPlatformOnlyWithHtmlVIsAsItsTopLevelPages()
        {
            var properties = new WebApplicationComponentSubtypeSemanticProperties();

            Assert.True(properties.IsBuildableOnPlatform(XName.Get(VireoBrowserSystemModelCatalogConstants.VireoPlatformCatalogName)));
            Assert.False(properties.IsBuildableOnPlatform(XName.Get(ComponentSubtypePlatformTypeConstants.HostPlatform)));
            // The HTML VI keyword is a plain string cast to a binding keyword, while the JS
            // library keyword comes from its definition class; the JS library is refused both as a
            // top-level page and as an export.
            Assert.True(properties.CanBeTopLevel((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"));
            Assert.False(properties.CanBeTopLevel(JSLibraryDefinition.ModelDefinitionTypeKeyword));
            Assert.False(properties.CanBeExported(JSLibraryDefinition.ModelDefinitionTypeKeyword));
        }

        [Fact]
        public void TheOutputPathCheckMarksHtmlFileNamesThatCollideOrHoldInvalidCharacters()
        {
            var dfirRoot = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { "App.gcomp" }), "Application"));
            var root = WebApplicationRoot.Create(dfirRoot, XName.Get(VireoBrowserSystemModelCatalogConstants.VireoPlatformCatalogName));
            // Ties the component root to the DFIR root that the transform below is run on; the
            // members are reached only through this root's namespaces.
            dfirRoot.SetComponentRoot(root);
            root.RootNamespaceName = new QualifiedName(new[] { "App.gcomp" });
            // The namespace tree is a global namespace with an empty name holding the "App.gcomp"
            // subspace, where every page is added.
            root.GlobalNamespace = Namespace.Create(root, string.Empty);
            var appNamespace = Namespace.Create(root.GlobalNamespace, "App.gcomp");
            root.GlobalNamespace.AddSubspace(appNamespace);
            // Each page is a top-level, not exported, not always included HTML VI member whose
            // specification has no build spec; its HTML file name is set through the IR builder,
            // which is where the transform reads it.
            ComponentMember AddPage(string vi, string htmlName)
            {
                var name = new CompilableDefinitionName(new QualifiedName(new[] { "App.gcomp", vi }), "VI");
                var member = ComponentMember.Create(appNamespace, new CompileSpecification(name, null), (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument",
                    TopLevelState.TopLevel, ExportedState.NotExported, AlwaysIncludedState.NotAlwaysIncluded);
                appNamespace.AddComponentMember(member);
                WebApplicationIRBuilder.SetTopLevelHtmlFileName(member, htmlName);
                return member;
            }
            // A and B share "index.html", so each gets one conflict message. C's
            // "pages/index.html" holds a path separator and gets only the invalid-characters
            // message, not a conflict with the other two. D's unique name gets none.
            var first = AddPage("A.gviweb", "index.html");
            var second = AddPage("B.gviweb", "index.html");
            var invalid = AddPage("C.gviweb", "pages/index.html");
            var fine = AddPage("D.gviweb", "other.html");

            new CheckWebVIOutputFilePathsTransform().Execute(dfirRoot, CompileCancellationToken.NonCancellableToken);

            Assert.Equal(VireoTargetErrorMessage.ConflictingHtmlFileNames, first.GetDfirMessages().Single().Descriptor);
            Assert.Equal(VireoTargetErrorMessage.ConflictingHtmlFileNames, second.GetDfirMessages().Single().Descriptor);
            Assert.Equal(VireoTargetErrorMessage.InvalidHtmlFileNameCharacters, invalid.GetDfirMessages().Single().Descriptor);
            Assert.Empty(fine.GetDfirMessages());
        }

        /// <summary>A test's view of the web application compile handler's built package.</summary>
        private sealed class PageUrlHandler : WebApplicationCompileHandler
        {
            /// <summary>
            /// Only the compiler is passed on; the handler's other three dependencies are null.
            /// </summary>
            public PageUrlHandler(DelegatingTargetCompiler compiler) : base(compiler, null, null, null) { }

            /// <summary>
            /// Opens the protected factory with an empty second argument, a build result of no
            /// members and a null last argument; the cast asserts that the web handler makes a web
            /// application package.
            /// </summary>
            public WebApplicationComponentBuiltPackage Package(CompileSpecification specification, params FileBuilder[] builders) =>
                (WebApplicationComponentBuiltPackage)CreateExecutionBuiltPackage(specification, string.Empty, builders, EmptyBuildResult(), null);

            // The component build's result of no members, as 390's (internal) result builder makes it.
            private static ComponentBuildResult EmptyBuildResult()
            {
                // The builder type is found by name in ComponentBuildResult's assembly and called
                // by reflection, so a renamed type, constructor or method fails only when the test
                // runs.
                var builderType = typeof(ComponentBuildResult).Assembly.GetType(typeof(ComponentBuildResult).FullName + "Builder");
                var builder = System.Activator.CreateInstance(builderType, "App", string.Empty, string.Empty, null);
                return (ComponentBuildResult)builderType.GetMethod("CreateComponentBuildResult").Invoke(builder, null);
            }
        }

        [Fact]
        public void TheWebApplicationsBuiltPackageGivesEachTopLevelPageItsEscapedRelativeUrl()
        {
            // The activity manager is exported both as itself and as its interface, next to a
            // source model loader, before the compiler is built over a fresh project.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(AnyMocCompiler), typeof(TargetCompilerLookupServiceFactory)));
            var activities = new ScheduledActivityManager { Host = host };
            var batch = new CompositionBatch();
            batch.AddExportedValue(activities);
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue<ISourceModelLoader>(new SourceModelLoader());
            host.Compose(batch);
            var identity = new TargetCompilerIdentity(ContentId.NewContentId(), new QualifiedName(new[] { "Web Server" }));
            var compiler = new VireoTargetCompiler(new Project(host, new FileStorageManager(), null), host, identity, new CompiledCodeCacheService(), new ITargetCompileHandlerFactory[0], null);
            var page = new QualifiedName(new[] { "App.gcomp", "Main.gviweb" });
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "App.gcomp" }), "Application");

            // Only the HTML builder names a page, with the definition name of "Main.gviweb" under
            // component "App"; the text builder of the VIA output names none.
            var package = new PageUrlHandler(compiler).Package(new CompileSpecification(name, null),
                new HtmlFileBuilder("<html/>", LongPath.Combine("My Folder", "main page.html"), ExtendedQualifiedName.CreateDefinitionName(page, "App")),
                new TextFileBuilder("via", LongPath.Combine("My Folder", "Main.via.txt")));

            // "My Folder" joined with "main page.html" becomes "My%20Folder/main%20page.html":
            // each space is percent-escaped and the separator is written as a forward slash.
            Assert.Equal("My%20Folder/main%20page.html", package.TopLevelRelativeUrls.Single(p => p.Key == page).Value);
            // The text file builder adds no URL, so the page is the map's only entry.
            Assert.Single(package.TopLevelRelativeUrls);
        }
    }
}
