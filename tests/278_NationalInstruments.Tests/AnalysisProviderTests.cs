using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.Design;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The analysis list offers a test panel for data only where the data converts to a type the test panels take
    /// (a waveform or a 1D array of doubles).
    /// </summary>
    public class AnalysisProviderTests
    {
        [Fact]
        public void AProviderOffersItsPanelForWaveformsAndArraysButNotForText()
        {
            var provider = new FilterAnalysisProvider();
            Assert.True(provider.CanAnalyze(SolvaNia.DoubleAnalogWaveform));
            Assert.True(provider.CanAnalyze(SolvaNia.DoubleArray1D));
            Assert.False(provider.CanAnalyze(SolvaNia.String));
            Assert.False(provider.CanAnalyze(SolvaNia.Boolean));
        }
    }
}
