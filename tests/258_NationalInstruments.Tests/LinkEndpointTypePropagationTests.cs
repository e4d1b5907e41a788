using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The link node takes the types wired to its two reference inputs (an endpoint or a string such as a URL) and
    /// passes each on to its output.
    /// </summary>
    public class LinkEndpointTypePropagationTests
    {
        [Fact]
        public void StringsWiredToTheReferenceInputsPassThroughToTheOutputs()
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var node = LinkEndpointNode.Create(diagram);
            Wire.Create(diagram, Constant.Create(diagram, "ep").OutputTerminal, node.RefIn).SetAllDataTypes(PFTypes.String);
            Wire.Create(diagram, Constant.Create(diagram, "other").OutputTerminal, node.OtherRefIn).SetAllDataTypes(PFTypes.String);
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(PFTypes.String, node.RefOut.DataType);
            Assert.Equal(PFTypes.String, node.OtherRefOut.DataType);
        }
    }
}
