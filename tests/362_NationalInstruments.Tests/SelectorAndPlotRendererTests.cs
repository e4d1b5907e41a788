/*
 * Add gives each control its own definition and file on the class's shared host. The tests then
 * change the control in a transaction, or read it as it is. The plot test works through
 * IRenderableGraphModel, both to create a plot and to ask for that plot's renderer.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.RuntimeSerialization;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A radio button group's items made for a new enum, a ring's entangled properties, and the
    // default renderer a graph gives a plot that is not its first.
    public sealed class SelectorAndPlotRendererTests : System.IDisposable
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(RadioButtonGroupModel), typeof(RingSelectorModel),
            typeof(CartesianGraphModel), typeof(CartesianAxisModel), typeof(CartesianPlotModel), typeof(PlotRendererModel),
            typeof(TagValueConverterImports), typeof(SingleConverter), typeof(StringConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// A new definition and source file are made for each call, so the control gets a
        /// transaction manager.
        /// </summary>
        private T Add<T>(T control) where T : Element
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(control));
            return control;
        }

        [Fact]
        public void ARadioButtonGroupGivenAnEnumMakesRadioButtonItems()
        {
            var group = Add(RadioButtonGroupModel.Create(ElementCreateInfo.ForNew));
            // A UInt16 enumeration with four members is expected to give four selector infos, each
            // one a RadioButtonGroupInfoModel.
            group.TransactionManager.TransactTopLevel("Enum", TransactionPurpose.User,
                () => group.RepresentationType = PFTypes.UInt16.MakeEnumeration("A", "B", "C", "D"));

            Assert.Equal(4, group.SelectorInfos.Count());
            Assert.All(group.SelectorInfos, info => Assert.IsType<RadioButtonGroupInfoModel>(info));
        }

        [Fact]
        public void ARingsEntangledPropertiesReadTwiceAreValueMinimumAndMaximum()
        {
            var ring = Add(RingSelectorModel.Create(ElementCreateInfo.ForNew));

            // The first read is stored with ToList and the second is compared directly, so the
            // property is expected to give the same three names on each read.
            var first = ring.EntangledProperties.ToList();
            Assert.Equal(new[] { "Value", RingSelectorModel.MinimumName, RingSelectorModel.MaximumName }, first);
            Assert.Equal(first, ring.EntangledProperties);
        }

        [Fact]
        public void ASecondPlotGetsTheSameDefaultRendererOnEveryRequest()
        {
            var graph = Add(CartesianGraphModel.Create(ElementCreateInfo.ForNew));
            // The plot is assigned inside the lambda, so it is declared outside with null.
            RenderablePlotModel second = null;
            graph.TransactionManager.TransactTopLevel("Plot", TransactionPurpose.User, () =>
            {
                // The renderers are cleared before the second plot is created, so the graph has no
                // stored renderer for that plot.
                graph.Renderers.Clear();
                second = ((IRenderableGraphModel)graph).CreatePlot(ElementCreateInfo.ForNew);
                graph.Plots.Add(second);
            });

            var renderable = (IRenderableGraphModel)graph;
            // The two requests are expected to return the same object, stored at index 1 of
            // Renderers, where the second plot is. A later request is expected to reuse that
            // renderer rather than make another.
            var firstRequest = renderable.GetRendererForPlot(second);
            Assert.Same(renderable.GetRendererForPlot(second), firstRequest);
            Assert.Same(graph.Renderers[1], firstRequest);
        }
    }
}
