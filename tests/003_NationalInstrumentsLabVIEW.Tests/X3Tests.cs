/*
 * Builds small block diagrams in a VI made by Program and runs one X3 transform over each. It then
 * checks the result by following the wire back from a chosen input terminal with SourceOf. Sink
 * gives each test a single input to wire into, so a replaced or newly made source shows up as a
 * different node feeding that input. Every diagram is fully built before Execute is called, and
 * the assertions read only what the transform left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The brick programs' passes (.ev3p VIs): default constants for unwired case outputs, commented-out
    /// nodes removed, mailbox and loop-interrupt names mapped to numbers, the datalog stop at the program's end.
    /// </summary>
    public class X3Tests
    {
        /// <summary>
        /// Gets or creates the transform-marking token on every VI these tests build, whether or
        /// not any node carries it. The default name has the .ev3p extension that the first test
        /// compares against.
        /// </summary>
        private static VirtualInstrument Program(string name = "Program.ev3p")
        {
            var vi = VirtualInstrument.Create();
            vi.Name = name;
            vi.GetOrCreateNamedSparseAttributeToken<bool>(DFIRTransformNodeMarkingToken.TokenName);
            return vi;
        }

        /// <summary>
        /// A negate primitive has exactly one input, so Single finds it. The node only consumes a
        /// value and its output is never wired.
        /// </summary>
        private static Terminal Sink(Diagram diagram) => NegatePrimitive.Create(diagram).Terminals.Single(Terminal.IsInput);

        /// <summary>
        /// Follows the wire back one hop, so a test can tell which node now feeds a terminal, for
        /// example a default constant the transform made.
        /// </summary>
        private static Node SourceOf(Terminal sink) => Terminal.GetImmediateSourceTerminal(sink).ParentNode;

        [Fact]
        public void UnwiredCaseOutputsOfAProgramGetTheirTypesDefault()
        {
            // The same diagram is built under both names. Only the .ev3p VI gets a default
            // constant, while the .vi one keeps its terminal unwired, which shows the pass depends
            // on the VI name.
            foreach (var name in new[] { "Program.ev3p", "Program.vi" })
            {
                var vi = Program(name);
                var caseStructure = CaseStructure.Create(vi.BlockDiagram);
                caseStructure.CreateDiagram();
                var output = caseStructure.CreateTunnel(Direction.Output, TunnelIndexingMode.NonIndexing, BuiltinDataType.Double, BuiltinDataType.Double);
                // Only the first case diagram wires its tunnel terminal; the terminal on
                // Diagrams[1] is left unwired for the pass to fill.
                var wired = Constant.Create(caseStructure.Diagrams[0], 4.0, BuiltinDataType.Double);
                wired.OutputTerminal.WireTo(output.GetTerminalOn(caseStructure.Diagrams[0], 0));

                new X3UnwiredCaseTunnels().Execute(vi);

                Assert.Same(wired, SourceOf(output.GetTerminalOn(caseStructure.Diagrams[0], 0)));
                var unwired = output.GetTerminalOn(caseStructure.Diagrams[1], 0);
                if (name.EndsWith(".ev3p", StringComparison.Ordinal))
                {
                    // A Double's default is 0.0, so the constant now feeding the unwired terminal
                    // holds 0.0.
                    Assert.Equal(0.0, ((Constant)SourceOf(unwired)).Value);
                }
                else
                {
                    Assert.False(unwired.IsConnected);
                }
            }
        }

        [Fact]
        public void ACommentedOutNodeGoesAndItsSinksGetDefaults()
        {
            var vi = Program();
            // The token is created under this name and then set true on the increment node, which
            // marks that node for X3RemoveCommentedCode.
            var commented = vi.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceIn");
            var source = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var node = IncrementPrimitive.Create(vi.BlockDiagram);
            source.OutputTerminal.WireTo(node.Terminals.Single(Terminal.IsInput));
            var sink = Sink(vi.BlockDiagram);
            var output = node.Terminals.Single(Terminal.IsOutput);
            // The output is typed Double so that the default which replaces the removed node is
            // the Double default 0.0 asserted below.
            output.DataType = BuiltinDataType.Double;
            output.WireTo(sink);
            node.SetAttribute(commented, true);

            new X3RemoveCommentedCode().Execute(vi);

            // The marked node goes while its upstream constant stays. The sink it fed is now fed
            // by a constant holding 0.0 rather than left unwired.
            Assert.DoesNotContain(node, vi.BlockDiagram.Nodes);
            Assert.Contains(source, vi.BlockDiagram.Nodes);
            Assert.Equal(0.0, ((Constant)SourceOf(sink)).Value);
        }

        [Fact]
        public void AMailboxNameConstantBecomesItsIndex()
        {
            var vi = Program();
            // Each name constant carries a tuple of mailbox name and data type under this token.
            // The lookup given to the transform maps the tuple to an index through the dictionary,
            // so abc gives 3 and xyz gives 4.
            var token = vi.GetOrCreateNamedSparseAttributeToken<object>(X3MapMailboxNameToIndex.X3UserMailboxNameToken);
            var name = Constant.Create(vi.BlockDiagram, "abc", BuiltinDataType.String);
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            // A second constant inside the while loop shows that the pass also reaches nested
            // diagrams, not only the top-level block diagram.
            var inner = Constant.Create(loop.Diagram, "xyz", BuiltinDataType.String);
            name.SetAttribute<object>(token, Tuple.Create<string, IDataType>("abc", BuiltinDataType.Double));
            inner.SetAttribute<object>(token, Tuple.Create<string, IDataType>("xyz", BuiltinDataType.Double));
            Terminal sink = Sink(vi.BlockDiagram), innerSink = Sink(loop.Diagram);
            name.OutputTerminal.WireTo(sink);
            inner.OutputTerminal.WireTo(innerSink);
            var indexes = new Dictionary<string, int> { { "abc", 3 }, { "xyz", 4 } };

            new X3MapMailboxNameToIndex(t => indexes[t.Item1]).Execute(vi);

            Assert.Equal(3, ((Constant)SourceOf(sink)).Value);
            Assert.Equal(4, ((Constant)SourceOf(innerSink)).Value);
            // The string constant is removed rather than rewired around; a new constant holding
            // the index feeds the sink.
            Assert.DoesNotContain(name, vi.BlockDiagram.Nodes);
        }

        [Fact]
        public void AnInterruptibleLoopGetsItsInterruptValueOredInAndAResetFrameBeforeIt()
        {
            var vi = Program();
            var interruptName = vi.GetOrCreateNamedSparseAttributeToken<object>(X3InterruptibleLoopTransform.X3LoopInterruptNameToken);
            var interruptTerminal = vi.GetOrCreateNamedSparseAttributeToken<bool>(X3InterruptibleLoopTransform.X3InterruptTerminalToken);
            var before = IncrementPrimitive.Create(vi.BlockDiagram);
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            Node.CreateOrderConnection(before, loop);
            // The loop is tagged with its interrupt name. The lookup passed to the transform
            // returns 4 for Loop01 and -1 for any other name.
            loop.SetAttribute<object>(interruptName, "Loop01");
            var call = MethodCall.Create(loop.Diagram, new IMethodBase[0], 1, new QualifiedName("wait"));
            // The call's first terminal is turned into an input and tagged as the interrupt
            // terminal, which is the place inside the loop that receives the combined interrupt
            // value.
            var listens = call.Terminals[0];
            listens.Direction = Direction.Input;
            listens.SetAttribute(interruptTerminal, true);

            new X3InterruptibleLoopTransform(name => name == "Loop01" ? 4 : -1).Execute(vi);

            // Outside: no interrupt input on the VI (0) OR this loop's value, into the loop through a tunnel.
            var tunnel = (Tunnel)SourceOf(listens);
            Assert.Same(loop, tunnel.ParentStructure);
            var or = (OrPrimitive)SourceOf(tunnel.GetOuterTerminal(0));
            Assert.Equal(0, ((Constant)SourceOf(or.XTerminal)).Value);
            Assert.Equal(4, ((Constant)SourceOf(or.YTerminal)).Value);
            // The reset frame runs after what ran before the loop, and before the loop.
            var reset = loop.OrderUpstreamNodes.OfType<Frame>().Single();
            Assert.Contains(before, reset.OrderUpstreamNodes);
            Assert.Equal("X3GlobalInterruptMaster", reset.Diagram.Nodes.OfType<ConfigurableGlobal>().Single().Identifier);
            var clear = reset.Diagram.Nodes.OfType<CaseStructure>().Single().Diagrams[1].Nodes.OfType<ConfigurableGlobal>().Single();
            Assert.IsType<ExclusiveOrPrimitive>(SourceOf(clear.Terminals[0]));
        }

        [Fact]
        public void AProgramThatLogsAsynchronouslySetsTheStopGlobalLastAndASubVIReportsAnError()
        {
            var vi = Program();
            // The VI-level flag marks the program as logging asynchronously. The increment node
            // tagged as the unwired sequence end is what the new end frame must follow.
            vi.SetAttribute(vi.GetOrCreateNamedSparseAttributeToken<bool>("X3VIContainsAsynchDataLoggingCall"), true);
            var last = IncrementPrimitive.Create(vi.BlockDiagram);
            last.SetAttribute(vi.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceOut"), true);
            var errors = new List<string>();

            // The first predicate accepts this VI's name, so it passes with no error. The second
            // call rejects every name, and the same flagged VI then reports exactly one error
            // through errors.Add.
            new X3CreateAndWireEndNode(name => name == "Program.ev3p", errors.Add).Execute(vi);

            var end = vi.BlockDiagram.Nodes.OfType<FlatSequenceFrame>().Single();
            Assert.Contains(last, end.OrderUpstreamNodes);
            var stop = end.Diagram.Nodes.OfType<ConfigurableGlobal>().Single();
            Assert.Equal(ConfigurableGlobal.DatalogGlobalStopCondition, stop.Identifier);
            // The datalog stop global is written true inside a frame that runs after the last node
            // in sequence.
            Assert.Equal(true, ((Constant)SourceOf(stop.Terminals[0])).Value);
            Assert.Empty(errors);

            new X3CreateAndWireEndNode(name => false, errors.Add).Execute(vi);
            Assert.Equal(new[] { "X3UnlimitedDatalogInMyBlock" }, errors);
        }
    }
}
