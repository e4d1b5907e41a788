using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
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
            Assert.True(properties.CanBeTopLevel((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"));
            Assert.False(properties.CanBeTopLevel(JSLibraryDefinition.ModelDefinitionTypeKeyword));
            Assert.False(properties.CanBeExported(JSLibraryDefinition.ModelDefinitionTypeKeyword));
        }

        [Fact]
        public void TheOutputPathCheckMarksHtmlFileNamesThatCollideOrHoldInvalidCharacters()
        {
            var dfirRoot = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { "App.gcomp" }), "Application"));
            var root = WebApplicationRoot.Create(dfirRoot, XName.Get(VireoBrowserSystemModelCatalogConstants.VireoPlatformCatalogName));
            dfirRoot.SetComponentRoot(root);
            root.RootNamespaceName = new QualifiedName(new[] { "App.gcomp" });
            root.GlobalNamespace = Namespace.Create(root, string.Empty);
            var appNamespace = Namespace.Create(root.GlobalNamespace, "App.gcomp");
            root.GlobalNamespace.AddSubspace(appNamespace);
            ComponentMember AddPage(string vi, string htmlName)
            {
                var name = new CompilableDefinitionName(new QualifiedName(new[] { "App.gcomp", vi }), "VI");
                var member = ComponentMember.Create(appNamespace, new CompileSpecification(name, null), (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument",
                    TopLevelState.TopLevel, ExportedState.NotExported, AlwaysIncludedState.NotAlwaysIncluded);
                appNamespace.AddComponentMember(member);
                WebApplicationIRBuilder.SetTopLevelHtmlFileName(member, htmlName);
                return member;
            }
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
    }
}
