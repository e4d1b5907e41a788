using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Tests
{
    /// <summary>
    /// The memory node's DFIR (what the node creates when its diagram is built) through the compiler's type propagation and
    /// its behavioral-simulation transform.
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

        [Fact]
        public void TheSimulationTransformSeedsTheMemoryWithItsInitialValuesAndReplacesTheNode()
        {
            var root = NationalInstruments.Dfir.DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var initialValues = string.Join(SharedConstants.DataDelimiter, "1", "2", "3", "4");
            var memory = MemoryDfir.Create(diagram, initialValues, 4, 1, 1, ExecutionOrder.ReadBeforeWrite);
            // as the multirate DFIR builder maps it: the simulation's status checks name the node by its source id
            memory.SetSourceModelIds(ExtendedQualifiedName.CreateDefinitionName(new QualifiedName("Memory.gmrd"), null).CreateContentName(ContentId.NewContentId()));
            Wire(diagram, 0, PFTypes.Int32, memory.Terminals[0]);
            Wire(diagram, 1u, PFTypes.UInt32, memory.Terminals[1]);
            Wire(diagram, 2u, PFTypes.UInt32, memory.Terminals[2]);
            memory.DoTypePropagationAsync(memory, null, CompileCancellationToken.NonCancellableToken).Wait();

            memory.BehavioralSimulationTransformAsync(root, null).Wait();

            Assert.DoesNotContain(memory, diagram.Nodes);
            var seed = diagram.Nodes.OfType<Constant>().Single(constant => constant.DataType.Equals(PFTypes.Int32.MakeArray()));
            Assert.Equal(new object[] { 1, 2, 3, 4 }, ((System.Array)seed.Value).Cast<object>());
        }
    }
}
