using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's fixed-size array removal: a node's fixed-size array terminals become variable-size arrays of
    /// the same element type and rank, while a constant keeps its own type.
    /// </summary>
    public class FixedSizeArrayRemoverTests
    {
        [Fact]
        public void ANodesFixedSizeArrayTerminalsBecomeVariableSizeAndAConstantKeepsItsType()
        {
            var root = DfirRoot.Create();
            var fixedArray = SolvaNia.Double.MakeFixedSizeArray(3);
            var constant = Constant.Create(root.BlockDiagram, new double[3], fixedArray);
            var increment = IncrementPrimitive.Create(root.BlockDiagram);
            increment.XTerminal.DataType = fixedArray;

            new FixedSizeArrayRemover().Execute(root, CompileCancellationToken.NonCancellableToken);

            var changed = increment.XTerminal.DataType;
            Assert.True(changed.IsArray());
            Assert.False(changed.IsFixedSizeArray());
            Assert.Equal(1, changed.GetRank());
            Assert.True(changed.GetElementType().IsDouble());
            Assert.True(constant.OutputTerminal.DataType.IsFixedSizeArray());
        }
    }
}
