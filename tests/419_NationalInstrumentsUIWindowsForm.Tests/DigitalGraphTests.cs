using NationalInstruments.Restricted;
using NationalInstruments.UI;
using Xunit;

// Mono's Windows Forms and GDI+ are not safe to drive from several threads at once (controls made at the same time by
// two test classes crashed the host), so this assembly's tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// The digital waveform graph's manager keeps the plotted waveforms for the digital plots, and copies them when
	// asked (a signal's states read through the copy).
	public class DigitalGraphTests
	{
		private readonly DigitalWaveformGraphManager manager = new DigitalWaveformGraphManager(new TestBroker(300, 200));
		private readonly DigitalWaveform waveform = new DigitalWaveform(4, 2);

		public DigitalGraphTests()
		{
			DigitalWaveformPlot plot = new DigitalWaveformPlot();
			plot.SignalPlots.Add(new DigitalSignalPlot());
			plot.SignalPlots.Add(new DigitalSignalPlot());
			manager.WaveformPlots.Add(plot.Element);
			waveform.Samples[1].States[0] = DigitalState.ForceUp;
		}

		[Fact]
		public void PlottedWaveformsAreKeptOrCopied()
		{
			int changes = 0;
			manager.DataChanged += delegate { changes++; };
			manager.PlotWaveform(new[] { waveform }, false);
			Assert.Same(waveform, manager.GetWaveforms()[0]);
			manager.PlotWaveform(new[] { waveform }, true);
			DigitalWaveform copy = manager.GetWaveforms()[0];
			Assert.NotSame(waveform, copy);
			Assert.Equal(DigitalState.ForceUp, copy.Samples[1].States[0]);
			Assert.Equal(DigitalState.ForceUp, copy.Signals[0].States[1]);
			Assert.Equal(2, changes);
		}
	}
}
