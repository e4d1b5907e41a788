using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class DelayGeneratorTests
    {
        // Readers delayed by 0, 3 and 5 share one chain from the new output accessor: the undelayed reader takes the value itself,
        // the 3-reader a feedback node of 3, the 5-reader a node of 2 more behind that one (not a second node of 5).
        [Fact]
        public void ReadersOfOneValueShareAChainOfDelayDifferences()
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            DataAccessor Reader(string name) => DataAccessor.Create(diagram, diagram.DfirRoot.CreateDataItem(name, PFTypes.Int32), Direction.Input);
            var now = Reader("now");
            var later = Reader("later");
            var latest = Reader("latest");
            var generator = new DelayGenerator();
            generator.Add(latest, 5);
            generator.Add(now, 0);
            generator.Add(later, 3);

            var source = generator.GenerateDelays("value", diagram, PFTypes.Int32);

            Assert.Same(source.Terminal, now.Terminal.GetImmediateSourceTerminal());
            var first = Assert.IsType<FeedbackOutputNode>(later.Terminal.GetImmediateSourceTerminal().ParentNode);
            Assert.Equal(3, first.InputNode.Delay);
            Assert.Same(source.Terminal, first.InputNode.FeedbackTerminal.GetImmediateSourceTerminal());
            var second = Assert.IsType<FeedbackOutputNode>(latest.Terminal.GetImmediateSourceTerminal().ParentNode);
            Assert.Equal(2, second.InputNode.Delay);
            Assert.Same(first.OutputTerminal, second.InputNode.FeedbackTerminal.GetImmediateSourceTerminal());
            Assert.Throws<System.ArgumentOutOfRangeException>(() => generator.Add(now.Terminal, -1));
        }
    }
}
