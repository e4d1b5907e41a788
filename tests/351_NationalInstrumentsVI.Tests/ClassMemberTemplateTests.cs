using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The class member templates shipped in the program's folder: the dynamic composition of their .gtypetemplates file
    /// gives the template source the VI member creator imports, and the read template it names loads as a VI with what
    /// the creator rewrites (the class parameter, the "Value" parameter and one property node item).
    /// </summary>
    public class ClassMemberTemplateTests
    {
        [Fact]
        public void TheShippedReadTemplateIsFoundThroughItsCompositionAndLoadsWithWhatTheCreatorRewrites()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(VirtualInstrumentPersistenceTests.TestFeatureSet), typeof(VirtualInstrument),
                typeof(BlockDiagram), typeof(DataAccessor), typeof(DataItem), typeof(PropertyNode), typeof(PropertyItemTerminal), typeof(ValueClassModel), typeof(DataItemBindingExpression),
                typeof(NationalInstruments.Restricted.SourceModel.UIModeling.PropertyExpressionSerializerImports), typeof(NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory), typeof(NativeFrontPanel), typeof(NationalInstruments.PanelCommon.SourceModel.LabelModel)));
            // What the composition set does for each .gtypetemplates file in a component folder (here the tests' folder,
            // where the templates are copied as beside the program).
            var manager = new GTypeTemplateSourceCompositionManager();
            var export = manager.UpdateMetadata(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ClassMemberTemplates.gtypetemplates"), host, host).Single();
            var source = Assert.IsType<GTypeTemplateSource>(export.Value);
            var path = Path.Combine(source.TemplateDirectory, (string)export.Metadata["ReadTemplateName"]);

            var file = new SourceFile(host, null);
            using (var stream = File.OpenRead(path))
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, Path.GetFileName(path), false).ParseSourceFile(file, out _);
            }

            var vi = Assert.IsType<VirtualInstrument>(file.MainDefinition);
            Assert.Equal(new[] { "DNL_LabVIEW Object in", "Value", "error in", "error out" }, vi.DataItems.Select(item => item.Name));
            Assert.All(vi.DataItems, item => Assert.True(item.IsOnConnectorPane));
            // The class parameter is read back bound to its control (the creator replaces that control for the class).
            Assert.NotNull(vi.DataItems.First().SingleBinding);
            var item = Assert.Single(Assert.Single(vi.BlockDiagram.Nodes.OfType<PropertyNode>()).PropertyItemTerminalsInSemanticOrder);
            Assert.Equal("Value", Assert.Single(item.Property.Path).MemberName);
        }

        [Fact]
        public async Task AReadAccessorOfAClassFieldIsCreatedThroughTheCreatorAndSavedWithItsParametersBindings()
        {
            var vi = await CreateReadAccessorOfAClassFieldAsync();

            // Saved: each parameter's control is written with its binding to the parameter's data item.
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(vi.File, stream);
            var saved = System.Xml.Linq.XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF')).Descendants().ToList();
            string IdOf(string dataItemName) => (string)saved.Single(e => e.Name.LocalName == "DataItem" && (string)e.Attribute("Name") == dataItemName).Attribute("Id");
            Assert.Equal(new[] { "{DataItemBinding Id=" + IdOf("Shape in") + "}", "{DataItemBinding Id=" + IdOf("Child") + "}" },
                saved.Where(e => e.Name.LocalName == "ValueClassControl").Select(e => (string)e.Attribute("Value")));
        }

        [Fact]
        public async Task AMemberMadeFromATemplateKeepsItsNodesPositions()
        {
            var diagram = (await CreateReadAccessorOfAClassFieldAsync()).BlockDiagram;

            // Laid out as the template's nodes are: the class goes in at the left, the field's value comes out at the right.
            var propertyNode = diagram.Nodes.OfType<PropertyNode>().Single();
            var accessors = diagram.Nodes.OfType<DataAccessor>().ToDictionary(accessor => accessor.DataItemName);
            Assert.True(accessors["Shape in"].Bounds.Right < propertyNode.Left && propertyNode.Bounds.Right < accessors["Child"].Left);
        }

        /// <summary>A class with a field, and its read accessor made through the member creator from the shipped template.</summary>
        private static async Task<VirtualInstrument> CreateReadAccessorOfAClassFieldAsync()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(VirtualInstrumentPersistenceTests.TestFeatureSet), typeof(VirtualInstrument),
                typeof(BlockDiagram), typeof(DataAccessor), typeof(DataItem), typeof(PropertyNode), typeof(PropertyItemTerminal), typeof(ValueClassModel), typeof(GTypeDefinition),
                typeof(ClassTypeDefinitionDocumentType), typeof(GTypeControlDefinition), typeof(GTypeDefinitionCacheServiceFactory),
                typeof(NationalInstruments.Restricted.MocCommon.SourceModel.GTypeDefinitionIconProviderServiceFactory), typeof(FileTypeManager), typeof(VIDocumentType),
                typeof(VITypeDefinitionMemberCreator), typeof(Icon), typeof(IconPanelModel), typeof(IconTemplateModel), typeof(NationalInstruments.PanelCommon.SourceModel.ControlBuilder),
                typeof(MocCommonControlFactory), typeof(NationalInstruments.PanelCommon.SourceModel.PanelCommonControlFactory), typeof(NationalInstruments.PanelCommon.SourceModel.ControlHierarchyValidator),
                typeof(NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory), typeof(DataItemBindingExpression), typeof(NativeFrontPanel), typeof(ValueClassModelPropertyInfo),
                typeof(NationalInstruments.PanelCommon.SourceModel.LabelModel),
                typeof(NationalInstruments.Restricted.SourceModel.UIModeling.PropertyExpressionSerializerImports),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.UserSettingsManagerServiceFactory"),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.Persistence.UserSettingsSerializerFactory")));
            var batch = new CompositionBatch();
            batch.AddExport(new GTypeTemplateSourceCompositionManager().UpdateMetadata(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ClassMemberTemplates.gtypetemplates"), host, host).Single());
            host.Compose(batch);
            var folder = Path.Combine(Path.GetTempPath(), "ClassMemberAccessors" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var project = new Project(host, new FileStorageManager(), Path.Combine(folder, "Test.lvproject"));
            // File > New > Class: the class's file type makes the file, and the class gets a field.
            ITargetScopeService target = null;
            project.TransactionManager.TransactTopLevel("Add target", TransactionPurpose.User,
                () => target = project.AddNewScope(TargetScopeService.NullTargetKeyword, new QualifiedName("Targets")));
            ILockedSourceFile classFile = null;
            project.TransactionManager.TransactTopLevel("New class", TransactionPurpose.User, () => classFile = host.GetSharedExportedValue<IFileTypeManager>()
                .GetFileTypeAndInfo(ClassTypeDefinitionDocumentType.ModelDefinitionTypeKeyword).Value
                .AddNewEnvoy(target.Envoy, EnvoyCreateInfo.CreateForNew(ClassTypeDefinitionDocumentType.ModelDefinitionTypeKeyword, Path.Combine(folder, "Shape.gtype"), project.StorageManager)));
            var type = (GTypeDefinition)classFile.Envoy.ReferenceDefinition;
            type.TransactionManager.TransactTopLevel("Field", TransactionPurpose.User, () =>
            {
                var cluster = SolvaNia.Factory.DefineCluster();
                cluster.DefineField(TargetCommonTypes.GObject, "Child");
                type.UnderlyingType = cluster.CreateType();
            });
            // The class editor the command runs in has made the class's type cache.
            await TypeDefinitionCacheService.GetCacheService(classFile.Envoy).InitializeAsync();

            var file = Assert.Single(await host.GetSharedExportedValue<ITypeDefinitionMemberCreator>().AddFromFieldReadOrWriteTemplateAsync(type,
                new[] { new TypeDefinitionAccessorCreateOptions("Child", TypeDefinitionAccessorCreateOptions.DataOperation.Read, false, true, false) }, RenameMemberLocation.DoNotRename));
            return (VirtualInstrument)file.Envoy.ReferenceDefinition;
        }
    }
}
