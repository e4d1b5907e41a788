/*
 * Builds a small diagram around each of two nodes, runs NativePrimitiveDecomposition over the
 * root, and checks that the node is gone and what replaced it. The replacements are
 * LegacyPrimitive nodes picked out by their ResourceId, and their wiring is checked by terminal
 * position, not by name.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's decomposition of To Fixed-Point: the node is replaced by the runtime's to-fixed-point
    /// primitive feeding its remove-overflow primitive; and of Reinterpret Number between integers, cast through a
    /// fixed-point type.
    /// </summary>
    public class ToFixedPointDecompositionTests
    {
        [Fact]
        public void AToFixedPointNodeBecomesTheConversionFeedingTheOverflowRemoval()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var input = Constant.Create(diagram, 1.5, SolvaNia.Double);
            var toFixedPoint = ToFixedPointPrimitive.Create(diagram);
            // The constant must end up wired to the replacement's first terminal, so the
            // decomposition has to carry this source over.
            input.OutputTerminal.WireTogether(toFixedPoint.ValueInTerminal, SourceModelIdSource.NoSourceModelId);

            new NativePrimitiveDecomposition().Execute(root, CompileCancellationToken.NonCancellableToken);

            Assert.DoesNotContain(toFixedPoint, diagram.Nodes);
            // Single with the ResourceId filter fails unless exactly one primitive with each id is
            // on the diagram.
            var conversion = diagram.Nodes.OfType<LegacyPrimitive>().Single(p => p.ResourceId == 5561);
            var removal = diagram.Nodes.OfType<LegacyPrimitive>().Single(p => p.ResourceId == 5563);
            Assert.Same(input.OutputTerminal, conversion.Terminals[0].GetImmediateSourceTerminal());
            // The conversion's third terminal feeding the removal's third terminal is the chain
            // under test.
            Assert.Same(conversion.Terminals[2], removal.Terminals[2].GetImmediateSourceTerminal());
        }

        [Fact]
        public void AnIntegerReinterpretedAsAnotherIntegerIsCastThroughAFixedPointTypeGivenByAFixedPointConstant()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var input = Constant.Create(diagram, 5, SolvaNia.Int32);
            var reinterpret = ReinterpretNumber.Create(diagram);
            input.OutputTerminal.WireTogether(reinterpret.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
            // The types semantic analysis gives the terminals.
            reinterpret.ValueInTerminal.DataType = SolvaNia.Int32;
            // Int32 in and UInt16 out make this an integer-to-integer reinterpret, the case that
            // is cast through a fixed-point type.
            reinterpret.ValueOutTerminal.DataType = SolvaNia.UInt16;

            new NativePrimitiveDecomposition().Execute(root, CompileCancellationToken.NonCancellableToken);

            Assert.DoesNotContain(reinterpret, diagram.Nodes);
            var toFixedPoint = diagram.Nodes.OfType<LegacyPrimitive>().Single(p => p.ResourceId == 5567);
            var typeInput = toFixedPoint.Terminals[1];
            // The second terminal carries the fixed-point type, and the constant wired to it must
            // have exactly that type.
            Assert.True(typeInput.DataType.IsAnyRealFixedPoint());
            var typeSource = Assert.IsType<Constant>(typeInput.GetImmediateSourceTerminal().ParentNode);
            Assert.Equal(typeInput.DataType, typeSource.OutputTerminal.DataType);
        }
    }
}
