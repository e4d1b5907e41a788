using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// Type propagation of the waveform comparison nodes on plain input: element-wise equality of a waveform compares its
    /// samples and gives one Boolean a sample.
    /// </summary>
    public class WaveformComparisonTypePropagationTests
    {
        [Fact]
        public void ElementWiseEqualityOfAWaveformGivesABooleanArray()
        {
            var node = WaveformIsEqualNode.Create(DfirRoot.Create().BlockDiagram, false);
            node.DoTypePropagationAsync(null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(SolvaNia.BooleanArray1D, node.OutputTerminal.DataType);
        }
    }
}
