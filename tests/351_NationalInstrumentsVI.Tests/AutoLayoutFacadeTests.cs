/*
 * Builds a project with one VI file, wires two Increment nodes on its block diagram and runs the
 * auto layout manager on that diagram. The composition host is limited to an explicit type
 * catalog. It holds the VI model types, the layout facade factory, the layout manager and the
 * hierarchical layouter, so the layout can only go through the VI's facade. The test then checks
 * that the envoy offers that facade and that the layout put the source before the sink, centred on
 * the same line.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// Cleaning up a VI's block diagram: the layout manager lays the diagram out through the facade the VI's envoy gives,
    /// whose visitors map the nodes and wires to a layout graph and write the layout back.
    /// </summary>
    public class AutoLayoutFacadeTests
    {
        [Fact]
        public void ALaidOutVIDiagramPutsAWireSourceLeftOfTheNodeItFeedsThroughTheVIFacade()
        {
            // TargetScopeServiceFactory is taken by name from the assembly that defines Project,
            // and the project needs it to add the target scope below.
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(VirtualInstrumentPersistenceTests.TestFeatureSet), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument),
                typeof(Increment), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint),
                typeof(VIModelAutoLayoutFacadeFactory), typeof(AutoLayoutManager), typeof(HierarchicalLayouter),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }));
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New VI", TransactionPurpose.User, () =>
            {
                // The new file is created under a target scope's envoy, and the VI's facade is
                // later asked for through that file's envoy.
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Layout.gvi")).Envoy;
            });
            var diagram = ((VirtualInstrument)envoy.ReferenceDefinition).BlockDiagram;
            var source = Increment.Create(ElementCreateInfo.ForNew);
            var sink = Increment.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.AddNode(source);
                diagram.AddNode(sink);
                // The source starts to the right of and below the sink, so the asserted order and
                // alignment can only come from the layout.
                source.Left = 300;
                source.Top = 100;
                sink.Left = 20;
                sink.Top = 40;
                diagram.WireBetween(source.OutputTerminal, sink.InputTerminal);
            });

            // Exactly one facade is offered for the file, and it is the VI model's own.
            Assert.IsType<VIModelAutoLayoutFacade>(envoy.QueryService<IDiagramAutoLayoutFacade>().Single());
            var layout = host.GetSharedExportedValue<AutoLayoutManager>().DoLayoutAsync(diagram, Enumerable.Empty<Content>(), AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority);

            Assert.Null(layout.Exception);
            // The wire runs from the source's output to the sink's input, so the source must end
            // at or before the sink's left edge.
            Assert.True(source.Left + source.Width <= sink.Left, "the wire's source is laid out in the layer before the node it feeds");
            // Their vertical centres must match: the top plus half the height is equal for both
            // nodes.
            Assert.Equal(source.Top + (source.Height / 2), sink.Top + (sink.Height / 2));
        }
    }
}
