using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The tag configure node's reference type: the initial value's type is its element, and timestamps are left out only
    /// where a constant false is wired (an unwired terminal reads as false; a wired true keeps them).
    /// </summary>
    public class TagConfigureTypePropagationTests
    {
        [Fact]
        public void TimestampsFollowTheWiredConstantAndAreLeftOutWhenUnwired()
        {
            var unwired = Propagate(null);
            var wiredTrue = Propagate(true);

            Assert.DoesNotContain(TagInterfaces.TagConfigurationTimestampsInterface, unwired.ReferenceOutTerminal.DataType.GetConstraints());
            Assert.Contains(TagInterfaces.TagConfigurationTimestampsInterface, wiredTrue.ReferenceOutTerminal.DataType.GetConstraints());
            Assert.Equal(PFTypes.Double, wiredTrue.InitialValueTerminal.DataType);
        }

        private static TagConfigureNode Propagate(bool? timestamps)
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var node = TagConfigureNode.Create(diagram, new DataCommsRefnumProvider(), Enumerable.Empty<DfirDependency>());
            Wire(diagram, 1.5, node.InitialValueTerminal);
            if (timestamps.HasValue)
            {
                Wire(diagram, timestamps.Value, node.TimestampTerminal);
            }
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();
            return node;
        }

        private static void Wire(Diagram diagram, object value, Terminal sink)
        {
            var constant = Constant.Create(diagram, value);
            foreach (var terminal in NationalInstruments.Dfir.Wire.Create(diagram, constant.OutputTerminal, sink).Terminals)
            {
                terminal.DataType = constant.OutputTerminal.DataType; // the wire's own type propagation
            }
        }
    }
}
