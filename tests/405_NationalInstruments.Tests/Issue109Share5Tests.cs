using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>Issue 109: a deleted container in the layout graph, and the table of an empty waveform array.</summary>
    public class Issue109Share5Tests
    {
        [Fact]
        public void ADeletedContainerTakesItsInnerNodesWithIt()
        {
            var graph = new SimpleGraph();
            var container = graph.AddContainerNode("loop", new SMRect(50, 0, 100, 100));
            var inner = container.CommonDiagramGraph.AddNode("inner", new SMRect(10, 10, 10, 10));
            Assert.Same(inner, graph.GetNode("inner"));

            graph.DeleteNode(container);

            Assert.Null(graph.GetNode("inner"));
            Assert.NotSame(inner, graph.AddNode("inner", new SMRect(0, 0, 10, 10)));
        }

        [Fact]
        public void AnEmptyWaveformArrayHasNoRows()
        {
            var enumerator = DataEnumeratorFactory.GetDataEnumerator(new AnalogWaveform<double>[0], false);

            Assert.Equal(0, enumerator.NumberOfRows);
        }
    }
}
