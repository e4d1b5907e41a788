using System.Linq;
using NationalInstruments.Restricted.Analysis.Design;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The tone measurements panel's highlight of the selected tone: a tone near the top of the spectrum is drawn in the
    /// last bin.
    /// </summary>
    public class ToneMeasurementsHighlightTests
    {
        [Fact]
        public void ASelectedToneWithinHalfABinBelowNyquistIsHighlightedInTheLastBin()
        {
            // The spectrum of 200 samples at 1 kHz: 100 bins of 5 Hz. A tone at 498 Hz rounds to bin 100.
            var viewModel = new ToneMeasurementsTestPanelViewModel(null, null);
            viewModel.ExtractedSignalSpectrum = viewModel.InitializeSpectrumCluster(0, 5, new double[100]);

            viewModel.SelectedMeasurementResultElement = new ToneMeasurementsResultElement { Frequency = 498, Amplitude = 2 };

            var highlight = (double[])viewModel.HighlightSignal[2];
            Assert.Equal(2, highlight[99]);
            Assert.Equal(2, highlight.Sum());
        }
    }
}
