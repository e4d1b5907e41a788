/*
 * Supplies whole-waveform data to the shared digital device data manager. It treats the current
 * element as a DigitalWaveformPlotElement and queries the graph's IDigitalDataService. Unlike the
 * per-signal manager, a state here is an entire sample across all signals, so a change in any one
 * signal counts as a transition.
 */
using System;
using NationalInstruments.Restricted;
using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalWaveformDeviceDataManager : DigitalDeviceDataManager
	{
		public DigitalWaveformDeviceDataManager(IXYDataProvider xyDataProvider)
			: base(xyDataProvider)
        {
        }

		protected DigitalWaveformPlotElement DigitalWaveformPlot
		{
			get { return this.DigitalDataProvider.DigitalElement as DigitalWaveformPlotElement; }
		}

		protected override XYDeviceDataManager CreateClone(IXYDataProvider xyDataProvider)
		{
			return new DigitalWaveformDeviceDataManager(xyDataProvider);
		}

		protected override int GetTransitionWidth()
		{
			// Half of the style's width is returned because the transition is drawn that far on
			// each side; a width of 7 gives 3.
			int transitionWidth = this.DigitalWaveformPlot.TransitionStyle.GetValidTransitionWidth();
			// we want to draw tws/2 pixels on either sides of the transition,
			// so divide by 2 here
			transitionWidth /= 2;
			return transitionWidth;
		}

		protected override DigitalStateInfo CreateDigitalStateInfo(int sampleIndex)
		{
			IDigitalDataService dataService = this.DigitalWaveformPlot.GetService(typeof (IDigitalDataService)) as IDigitalDataService;
			
			int index;
			DigitalWaveform waveform = dataService.GetWaveform(this.DigitalWaveformPlot, out index);
			
			// SignalIndex stays -1 and State is never set, because StatesEqual compares whole
			// samples instead.
			return new DigitalStateInfo(waveform, index, sampleIndex);
		}

		protected override bool StatesEqual(DigitalStateInfo previousState, DigitalStateInfo currentState)
		{
			// Compares the complete samples at each run's starting index through Equals, which
			// covers every signal at once.
			return previousState.Waveform.Samples[previousState.SampleStart].Equals(
				currentState.Waveform.Samples[currentState.SampleStart]);
		}

		protected override bool HasDataForDisplay(IDigitalDataService dataService)
		{
			// Asks whether there is bus display data, where the signal manager asks about signal
			// display.
			return dataService.DataForBusDisplay(this.DigitalWaveformPlot);
		}

		protected override DigitalXData GetXData(IDigitalDataService dataService)
		{
			return dataService.GetXData(this.DigitalWaveformPlot);
		}
	}
}
