using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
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
    }
}
