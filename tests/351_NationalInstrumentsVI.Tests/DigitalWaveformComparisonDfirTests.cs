using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// Lowering of a waveform comparison whose x is a digital waveform and whose y is not: the digital waveform's Y values
    /// are read through a property node and reach the comparison primitive.
    /// </summary>
    public class DigitalWaveformComparisonDfirTests
    {
        [Fact]
        public void ADigitalWaveformComparedWithADoubleArrayFeedsItsReadYValuesToTheComparison()
        {
            var source = DfirRoot.Create().BlockDiagram;
            var node = WaveformIsNotEqualPluginNode.Create(source, false);
            node.XTerminal.DataType = SolvaNia.DigitalWaveform;
            node.YTerminal.DataType = SolvaNia.DoubleArray1D;
            Wire.Create(source, node.ResultTerminal, IsNotEqualPrimitive.Create(source).XTerminal);
            var diagram = DfirRoot.Create().BlockDiagram;

            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();

            var comparison = diagram.Nodes.OfType<IsNotEqualPrimitive>().Single();
            var yValues = WiringHelpers.GetUltimateSourceTerminal(comparison.XTerminal);
            Assert.IsType<PropertyNode>(yValues?.ParentNode);
            Assert.Equal(Direction.Output, yValues.Direction);
        }
    }
}
