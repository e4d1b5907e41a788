using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Tests
{
    /// <summary>
    /// The memory node's DFIR (what the node creates when its diagram is built) through the compiler's type propagation.
    /// The node itself can't be made under Mono: its data initialization takes WPF's generic weak event manager, which
    /// Mono's WindowsBase lacks.
    /// </summary>
    public class MemoryDfirTests
    {
        private static void Wire(Diagram diagram, object value, ValriTor type, Terminal sink)
        {
            var constant = Constant.Create(diagram, value, type);
            foreach (var terminal in NationalInstruments.Dfir.Wire.Create(diagram, constant.OutputTerminal, sink).Terminals)
            {
                terminal.DataType = type; // the wire's own type propagation
            }
        }

        [Fact]
        public void DataOutTakesDataInsTypeAndANonIntegerAddressIsATypeConflict()
        {
            var diagram = NationalInstruments.Dfir.DfirRoot.Create().BlockDiagram;
            var memory = MemoryDfir.Create(diagram, string.Empty, 4, 1, 1, ExecutionOrder.ReadBeforeWrite);
            Wire(diagram, 0, PFTypes.Int32, memory.Terminals[0]);
            Wire(diagram, 1u, PFTypes.UInt32, memory.Terminals[1]);
            Wire(diagram, 1.5, PFTypes.Double, memory.Terminals[2]);

            memory.DoTypePropagationAsync(memory, null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(PFTypes.Int32, memory.Terminals[3].DataType);
            Assert.Empty(memory.Terminals[1].GetDfirMessages());
            Assert.Equal(MessageSeverity.Error, memory.Terminals[2].GetDfirMessages().Single().Severity);
            Assert.Equal(PFTypes.UInt32, memory.Terminals[2].DataType);
        }
    }
}
