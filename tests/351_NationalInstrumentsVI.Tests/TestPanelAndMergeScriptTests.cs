/*
 * A shared helper composes a host from a fixed type catalog plus any extra parts a test passes. It
 * then creates a project with a target scope and a new VI file under it, and returns the file's
 * envoy. One test opens that envoy in the test panel VI document type. The other two query the
 * envoy's merge script data service, which exists only when its factory is added, and parse the
 * merge text it returns as XML.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Design.TestPanel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A VI of a project opened in the test panel's document, and the merge script its envoy gives when it is dragged or
    /// copied: a call of the VI.
    /// </summary>
    public class TestPanelAndMergeScriptTests
    {
        /// <summary>
        /// Returns the envoy of a new VI file named Sub.gvi, created under a scope named Target.
        /// moreParts are appended to the catalog, so each test adds the services it queries.
        /// </summary>
        private static Envoy CreateVI(params System.Type[] moreParts)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(VirtualInstrumentPersistenceTests.TestFeatureSet), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(MocCommonMethodCall),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }.Concat(moreParts)));
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New VI", TransactionPurpose.User, () =>
            {
                // The new file is created against this scope's envoy rather than directly on the
                // project.
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Sub.gvi")).Envoy;
            });
            return envoy;
        }

        [Fact]
        public void AVIOpenedInTheTestPanelDocumentGetsOneDiagramEditorOnItsBlockDiagram()
        {
            var envoy = CreateVI();
            var document = new TestPanelVIDocumentType().CreateDocument(envoy);
            // Creating the document and initializing it to the envoy are separate steps; the
            // editor infos are checked only after both.
            document.InitializeToEnvoy(envoy);

            var editor = Assert.IsType<TestPanelDocumentEditControlInfo>(Assert.Single(document.EditorInfos));
            // The single editor's root element is the VI's block diagram, reached through the
            // envoy's definition.
            Assert.Same(((VirtualInstrument)envoy.ReferenceDefinition).BlockDiagram, editor.RootElement);
            Assert.Equal(typeof(TestPanelDiagramControl), editor.EditorType);
            Assert.Contains((BindingKeyword)"NationalInstruments.VI.Design.VIDiagramControl", editor.BindingKeywords);
        }

        /// <summary>
        /// A filter for the diagram clipboard format whose options ask for the merge source's
        /// contents to be placed instead of a call.
        /// </summary>
        private sealed class PlaceContentsFilter : MergeScriptFilter, IMergeScriptFilterOptions
        {
            public PlaceContentsFilter()
                : base("Diagram", VIDiagramControl.ClipboardDataFormat, false)
            {
            }

            public bool PlaceMergeSourceContents => true;
        }

        [Fact]
        public async System.Threading.Tasks.Task AVIsMergeScriptCallsTheVIUnlessItsPaletteItemPlacesTheDiagramContents()
        {
            // The merge script data service factory is looked up by name in the VI assembly and
            // added to the catalog.
            var envoy = CreateVI(typeof(VirtualInstrument).Assembly.GetType("NationalInstruments.VI.SourceModel.VIMergeScriptDataServiceFactory"));
            var service = envoy.QueryService<IProvideMergeScriptData>().Single();

            var diagram = service.MergeScriptData.First(data => data.ClipboardDataFormat == VIDiagramControl.ClipboardDataFormat);
            // The diagram merge text holds one element named like a method call node's XML
            // element; a fresh call is created only to read that name.
            var call = XElement.Parse(diagram.MergeText).Elements().Single(e => e.Name == MocCommonMethodCall.Create(ElementCreateInfo.ForNew).XmlElementName);
            // The call's Target attribute equals the VI envoy's relative dependency name, so the
            // placed call refers to this VI.
            Assert.Equal(envoy.MakeRelativeDependencyName().ToString(), (string)call.Attribute("Target"));

            // With the feature toggle off, the place-contents filter still yields exactly one
            // script from this service.
            Assert.Single(await service.GetFilteredMergeScriptsAsync(new PlaceContentsFilter()));
            using (FeatureToggleSupport.TemporarilyEnableFeature(PlatformFrameworkFeatureToggles.PaletteItemPlaceDiagramContents))
            {
                // The inline diagram contents service answers for such a palette item instead.
                Assert.Empty(await service.GetFilteredMergeScriptsAsync(new PlaceContentsFilter()));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task WithItsSignatureCachedAVIsCallCarriesTheVIsIconWhichItsCallTargetShows()
        {
            var assembly = typeof(VirtualInstrument).Assembly;
            // Besides the merge script factory, this host needs the function signature cache
            // service factory and the icon model types, so that the VI's icon can be cached and
            // written.
            var envoy = CreateVI(assembly.GetType("NationalInstruments.VI.SourceModel.VIMergeScriptDataServiceFactory"), typeof(VIFunctionSignatureCacheServiceFactory), typeof(Icon), typeof(IconPanelModel), typeof(IconTemplateModel));
            // The signature cache is initialized before the merge script is read; the width check
            // confirms that its icon model mirrors the VI's icon.
            await envoy.GetFunctionSignatureCacheService().InitializeAsync();
            var icon = ((MocCommon.SourceModel.FunctionDefinition)envoy.ReferenceDefinition).Icon.Model;
            Assert.Equal(icon.Width, envoy.GetFunctionSignatureCacheService().IconModel.Model.Width);

            var script = XElement.Parse(envoy.QueryService<IProvideMergeScriptData>().Single().MergeScriptData.First().MergeText);
            var call = script.Elements().Single(e => e.Name.LocalName == "MethodCall");
            // The icon travels with the call, keyed by the call's target, at the size of the VI's icon.
            var table = script.Elements().Single(e => e.Name == new IconTable().XmlElementName);
            Assert.Equal((string)call.Attribute("Target"), (string)table.Attribute("Targets"));
            // The first descendant that carries a Width attribute is taken as the icon panel whose
            // size is compared.
            var panel = table.Descendants().First(e => e.Attribute("Width") != null);
            Assert.Equal(icon.Width, (float)panel.Attribute("Width"));
            Assert.Equal(icon.Height, (float)panel.Attribute("Height"));
        }
    }
}
