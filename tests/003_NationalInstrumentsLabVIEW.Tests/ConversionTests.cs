/*
 * Builds small VIs by hand, gives their wires the types that type propagation would leave, runs
 * one conversion transform, and walks back from each sink to find the nodes inserted in front of
 * it. Sink gives each target its own negate node with a chosen input type, and CarrySourceTypes
 * makes the wire's type differ from it. MarkedVI supplies the marking token the transforms expect.
 * One test covers the brick coercions; two cover the number-to-string transform, which also
 * handles a scalar wired to an array.
 */
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The transforms that make a wire's type change explicit: the brick's numeric coercions and the X3
    /// number-to-string and scalar-to-array conversions. In the schedules they run after the loop passes,
    /// which have put the marking token on the VI.
    /// </summary>
    public class ConversionTests
    {
        /// <summary>
        /// Each call makes a new negate node and retypes its only input, so every sink is a
        /// separate node whose declared type can differ from what is wired to it.
        /// </summary>
        private static Terminal Sink(Diagram diagram, IDataType type)
        {
            var sink = NegatePrimitive.Create(diagram).Terminals.Single(Terminal.IsInput);
            sink.DataType = type;
            return sink;
        }

        /// <summary>As type propagation leaves them: every terminal of a wire carries its source's type.</summary>
        private static void CarrySourceTypes(Diagram diagram)
        {
            foreach (var wire in diagram.Nodes.OfType<Wire>())
            {
                foreach (var terminal in wire.Terminals)
                {
                    // Only the wire's own terminals take the source's type, while the sink keeps
                    // the type Sink gave it; that difference is what the transforms look for.
                    // Wires in nested diagrams are not reached, because only this diagram's nodes
                    // are visited.
                    terminal.DataType = wire.SourceTerminal.ConnectedTerminal.DataType;
                }
            }
        }

        private static VirtualInstrument MarkedVI()
        {
            var vi = VirtualInstrument.Create();
            // Only the token is created here; no node carries the attribute until a transform sets
            // it.
            vi.GetOrCreateNamedSparseAttributeToken<bool>(DFIRTransformNodeMarkingToken.TokenName);
            return vi;
        }

        [Fact]
        public void BrickCoercionsInsertAConversionPerMismatchedSinkExceptBetweenSameSizeIntegers()
        {
            var vi = MarkedVI();
            var source = Constant.Create(vi.BlockDiagram, 7, BuiltinDataType.Int32);
            Terminal toDouble = Sink(vi.BlockDiagram, BuiltinDataType.Double), toByte = Sink(vi.BlockDiagram, BuiltinDataType.Byte),
                toUnsigned = Sink(vi.BlockDiagram, BuiltinDataType.UInt32), toLong = Sink(vi.BlockDiagram, BuiltinDataType.Int64),
                same = Sink(vi.BlockDiagram, BuiltinDataType.Int32);
            // One Int32 output feeds all five sinks, so any inserted conversion has the constant
            // as its source.
            foreach (var sink in new[] { toDouble, toByte, toUnsigned, toLong, same })
            {
                source.OutputTerminal.WireTo(sink);
            }

            CarrySourceTypes(vi.BlockDiagram);

            new PBRTypeConversionTransform().Execute(vi);

            // GetImmediateSourceTerminal steps back one node, so a conversion found here was
            // spliced in between the constant and the sink.
            Assert.IsType<ToDoublePrecisionFloatPrimitive>(Terminal.GetImmediateSourceTerminal(toDouble).ParentNode);
            var toU8 = Assert.IsType<ToUnsigned8BitIntegerPrimitive>(Terminal.GetImmediateSourceTerminal(toByte).ParentNode);
            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(toU8.Terminals.Single(Terminal.IsInput)));
            // Int32 into UInt32 keeps its bits; 64-bit targets have no conversion here.
            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(toUnsigned));
            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(toLong));
            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(same));
            var marking = vi.GetNamedSparseAttributeToken<bool>(DFIRTransformNodeMarkingToken.TokenName);
            // Both the inserted conversion and the sink's own node are marked, so later passes can
            // find what this transform touched.
            Assert.True(toU8.GetAttribute(marking) && toByte.ParentNode.GetAttribute(marking));
        }

        [Fact]
        public void ANumberWiredToAStringGoesThroughSingleAndADecimalStringOfWidthMinus16()
        {
            var vi = MarkedVI();
            var integer = Constant.Create(vi.BlockDiagram, 7, BuiltinDataType.Int32);
            var single = Constant.Create(vi.BlockDiagram, 1.5f, BuiltinDataType.Single);
            Terminal fromInteger = Sink(vi.BlockDiagram, BuiltinDataType.String), fromSingle = Sink(vi.BlockDiagram, BuiltinDataType.String);
            integer.OutputTerminal.WireTo(fromInteger);
            single.OutputTerminal.WireTo(fromSingle);
            CarrySourceTypes(vi.BlockDiagram);

            new X3ImplicitNumberToString().Execute(vi);

            // These casts throw if another node type stands there, which fails the test just as an
            // assertion would.
            var text = (NumberToDecimalStringPrimitive)Terminal.GetImmediateSourceTerminal(fromInteger).ParentNode;
            // Traced for the Int32 7: the constant feeds ToSingle, which feeds the decimal-string
            // conversion, which feeds the string sink.
            var toSingle = (ToSinglePrecisionFloatPrimitive)Terminal.GetImmediateSourceTerminal(text.NumberTerminal).ParentNode;
            Assert.Same(integer.OutputTerminal, Terminal.GetImmediateSourceTerminal(toSingle.NumberTerminal));
            Assert.Equal(-16, ((Constant)Terminal.GetImmediateSourceTerminal(text.WidthTerminal).ParentNode).Value);
            // A single goes straight into the conversion.
            var direct = (NumberToDecimalStringPrimitive)Terminal.GetImmediateSourceTerminal(fromSingle).ParentNode;
            Assert.Same(single.OutputTerminal, Terminal.GetImmediateSourceTerminal(direct.NumberTerminal));
            // Only the Int32 path needed a conversion to single, so exactly one exists in the
            // diagram.
            Assert.Single(vi.BlockDiagram.Nodes.OfType<ToSinglePrecisionFloatPrimitive>());
        }

        [Fact]
        public void AScalarWiredToAnArrayOfItsTypeIsAppendedToAnEmptyArray()
        {
            var vi = MarkedVI();
            // The scalar and its sink sit inside a while loop, so the test can check that the
            // inserted node lands in the loop's diagram and not in the root diagram.
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var scalar = Constant.Create(loop.Diagram, 2.0, BuiltinDataType.Double);
            var sink = Sink(loop.Diagram, BuiltinDataType.DoubleArray1D);
            scalar.OutputTerminal.WireTo(sink);
            // Called on the loop's diagram because CarrySourceTypes does not descend into nested
            // diagrams.
            CarrySourceTypes(loop.Diagram);

            // The scalar-to-array case is handled by the same transform as number-to-string.
            new X3ImplicitNumberToString().Execute(vi);

            var build = (BuildArrayNode)Terminal.GetImmediateSourceTerminal(sink).ParentNode;
            Assert.Same(loop.Diagram, build.ParentDiagram);
            // The build array's first input is the empty-array constant and its second is the
            // original scalar, so the scalar is appended after the empty array.
            var empty = (Constant)Terminal.GetImmediateSourceTerminal(build.GetInputTerminal(0)).ParentNode;
            Assert.Null(empty.Value);
            Assert.Same(BuiltinDataType.DoubleArray1D, empty.OutputTerminal.DataType);
            Assert.Same(scalar.OutputTerminal, Terminal.GetImmediateSourceTerminal(build.GetInputTerminal(1)));
        }
    }
}
