using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;
using SetMatrixElementsNode = NationalInstruments.VI.Dfir.SetMatrixElementsNode;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A set matrix elements node on a VI's block diagram is built to DFIR as its compiler node, one row, column and new
    /// element terminal per chunk in the model's order, and typed as the complex matrix when its matrix is complex.
    /// </summary>
    public class SetMatrixElementsDfirTests
    {
        [Fact]
        public void SetMatrixElementsIsBuiltToDfirChunkByChunkAndWidensToAComplexMatrix()
        {
            var setElements = SetMatrixElements.Create(ElementCreateInfo.ForNew);
            setElements.SetVerticalChunkCount(2);
            var builder = WaveformNodesDfirTests.BuildToDfir(setElements);
            var node = Assert.IsType<SetMatrixElementsNode>(builder.Map.GetDfirNode(setElements));

            Assert.Equal(8, node.Terminals.Count);
            Assert.Same(node.MatrixTerminal, builder.Map.GetDfirTerminal(setElements.MatrixInTerminal));
            Assert.Same(node.OutputMatrixTerminal, builder.Map.GetDfirTerminal(setElements.MatrixOutTerminal));
            Assert.Same(node.GetIndexTerminal(1, 1), builder.Map.GetDfirTerminal(setElements.GrowableInputTerminals.ElementAt(4)));
            Assert.Same(node.GetNewElementTerminal(1), builder.Map.GetDfirTerminal(setElements.GrowableInputTerminals.ElementAt(5)));

            node.MatrixTerminal.DataType = SolvaNia.ComplexDouble.MakeArray(2);
            node.GetIndexTerminal(0, 0).DataType = SolvaNia.Int16.MakeArray(1);
            node.DoTypePropagationAsync(null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(SolvaNia.ComplexDouble.MakeArray(2), node.OutputMatrixTerminal.DataType);
            Assert.Equal(SolvaNia.ComplexDouble, node.GetNewElementTerminal(0).DataType);
            Assert.Equal(SolvaNia.ComplexDouble, node.GetNewElementTerminal(1).DataType);
            Assert.Equal(SolvaNia.Int32Array1D, node.GetIndexTerminal(0, 0).DataType);
            Assert.Equal(SolvaNia.Int32, node.GetIndexTerminal(1, 1).DataType);
        }
    }
}
