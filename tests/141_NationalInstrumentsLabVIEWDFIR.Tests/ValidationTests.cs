/*
 * Each test builds a diagram and runs it through SanityChecker's two visitors with AcceptVisitor.
 * A check passes when no SanityException is thrown. Several tests show a defect that the
 * pre-type-propagation checker accepts and the post-type-propagation checker rejects. The rule
 * that fired is identified by a substring of the exception message.
 */
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.DFIR.Tests
{
    /// <summary>
    /// Graph validation: the sanity checker's rules before and after type propagation.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// Builds a Double constant wired into an increment and hands both nodes back through out
        /// parameters for the tests to change.
        /// </summary>
        private static VirtualInstrument WiredVI(out Constant constant, out IncrementPrimitive increment)
        {
            var vi = VirtualInstrument.Create();
            constant = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            increment = IncrementPrimitive.Create(vi.BlockDiagram);
            constant.OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));
            return vi;
        }

        [Fact]
        public void AWellFormedGraphWithStructuresPassesBothCheckers()
        {
            var vi = WiredVI(out var constant, out _);
            var caseStructure = CaseStructure.Create(vi.BlockDiagram);
            // Adds a second diagram to the case structure, so Diagrams[1] exists for the node
            // placed below.
            caseStructure.CreateDiagram();
            var inner = NegatePrimitive.Create(caseStructure.Diagrams[1]);
            // The constant now feeds two sinks, one of them inside the case structure.
            constant.OutputTerminal.WireTo(inner.Terminals.Single(Terminal.IsInput));
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            loop.CreateShiftRegister(BuiltinDataType.Int32, 1);

            // Nothing is asserted: the test passes when neither checker throws.
            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
            vi.AcceptVisitor(SanityChecker.PostTypePropSanityChecker);
        }

        [Fact]
        public void AForLoopJustCreatedPassesThePreTypePropagationChecker()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);

            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
            // The count N is an Int32 on both sides, as type propagation leaves it.
            Assert.Same(BuiltinDataType.Int32, loop.LoopMax.GetOuterTerminal(0).DataType);
            // The inner side of the count terminal is read as well, so both sides are checked for
            // Int32.
            Assert.Same(BuiltinDataType.Int32, loop.LoopMax.GetInnerTerminal(0, 0).DataType);
        }

        [Fact]
        public void WiredTerminalsOfDifferentTypesFailOnlyAfterTypePropagation()
        {
            var vi = WiredVI(out _, out var increment);
            // The constant still outputs Double, so the wire now joins a Double to an Int32.
            increment.Terminals.Single(Terminal.IsInput).DataType = BuiltinDataType.Int32;

            // The pre-type-propagation checker accepts the mismatch; only the later checker
            // compares the types.
            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
            var error = Assert.Throws<SanityException>(() => vi.AcceptVisitor(SanityChecker.PostTypePropSanityChecker));
            Assert.Contains("incompatible datatypes", error.Message);
        }

        [Fact]
        public void TerminalsWithoutADirectionFailOnlyAfterTypePropagation()
        {
            var vi = VirtualInstrument.Create();
            // The node built here has terminals with no direction set, which the post checker
            // reports under its terminal-count message.
            ConfigurableGlobal.Create(vi.BlockDiagram, ConfigurableGlobal.DatalogFileName, 2);

            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
            var error = Assert.Throws<SanityException>(() => vi.AcceptVisitor(SanityChecker.PostTypePropSanityChecker));
            Assert.Contains("Node Number of Terminals", error.Message);
        }

        [Fact]
        public void AnInputTunnelLeftUnwiredOutsideFailsAfterTypePropagation()
        {
            var vi = VirtualInstrument.Create();
            var frame = Frame.Create(vi.BlockDiagram);
            // The tunnel is created without wiring anything to its outer side.
            frame.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Double, BuiltinDataType.Double);

            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
            var error = Assert.Throws<SanityException>(() => vi.AcceptVisitor(SanityChecker.PostTypePropSanityChecker));
            Assert.Contains("Input tunnels should always be connected", error.Message);
        }

        [Fact]
        public void APrimitiveWhoseTerminalCountsDisagreeWithItsTableFails()
        {
            var vi = VirtualInstrument.Create();
            var add = AddPrimitive.Create(vi.BlockDiagram);
            // Run first on an untouched Add, so any failure below comes from the direction change
            // alone.
            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);

            // Turning an input of Add into an output leaves it with one input and two outputs.
            add.XTerminal.Direction = Direction.Output;
            // This count rule already applies before type propagation, unlike the checks in the
            // tests above.
            var error = Assert.Throws<SanityException>(() => vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker));
            Assert.Contains("number of input Terminals", error.Message);
        }
    }
}
