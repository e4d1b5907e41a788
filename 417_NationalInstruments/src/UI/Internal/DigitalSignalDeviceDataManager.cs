/*
 * Supplies per-signal data to the shared digital device data manager. Each overridden hook treats
 * the current element as a DigitalSignalPlotElement and asks the graph's IDigitalDataService for
 * its waveform, its x data and whether it has data to display. A sample's state is read from one
 * signal row of the parent waveform, so two samples count as equal only when that one signal's
 * state matches.
 */
using NationalInstruments.Restricted;
using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalSignalDeviceDataManager : DigitalDeviceDataManager
	{
		public DigitalSignalDeviceDataManager(IXYDataProvider xyDataProvider)
			: base(xyDataProvider)
		{}

		/// <summary>
		/// Resolved on every access by casting the provider's element; every override below reads
		/// through it.
		/// </summary>
		protected DigitalSignalPlotElement DigitalSignalPlot
		{
			get { return this.DigitalDataProvider.DigitalElement as DigitalSignalPlotElement; }
		}

		protected override XYDeviceDataManager CreateClone(IXYDataProvider xyDataProvider)
		{
			return new DigitalSignalDeviceDataManager(xyDataProvider);
		}
		
		/// <summary>
		/// A valid width of 6 returns 3; integer division turns a width of 5 into 2.
		/// </summary>
		protected override int GetTransitionWidth()
		{
			int transitionWidth = this.DigitalSignalPlot.TransitionStyle.GetValidTransitionWidth();
			
			// we want to draw tws/2 pixels on either sides of the transition,
			// so divide by 2 here
			transitionWidth /= 2;

			return transitionWidth;
		}

		protected override DigitalStateInfo CreateDigitalStateInfo(int sampleIndex)
		{
			IDigitalDataService dataService = this.DigitalSignalPlot.GetService(typeof (IDigitalDataService)) as IDigitalDataService;

			int signalIndex;
			int waveformIndex;
			// Only the out index is kept from this call: the position of the parent waveform plot,
			// which is stored in the state info.
			dataService.GetWaveform(this.DigitalSignalPlot.WaveformPlot, out waveformIndex);
			// This lookup returns the waveform itself and this signal's row within each sample.
			DigitalWaveform waveform = dataService.GetWaveform(this.DigitalSignalPlot, out signalIndex);

			DigitalStateInfo statePosition = new DigitalStateInfo(waveform, waveformIndex, sampleIndex);
			statePosition.SignalIndex = signalIndex;
			// State holds just this signal's value at the sample, which is what StatesEqual
			// compares.
			statePosition.State = waveform.Samples[sampleIndex].States[signalIndex];
			return statePosition;
		}

		protected override bool StatesEqual(DigitalStateInfo previousState, DigitalStateInfo currentState)
		{
			return previousState.State == currentState.State;
		}

		protected override bool HasDataForDisplay(IDigitalDataService dataService)
		{
			return dataService.DataForSignalDisplay(this.DigitalSignalPlot);
		}

		protected override DigitalXData GetXData(IDigitalDataService dataService)
		{
			return dataService.GetXData(this.DigitalSignalPlot);
		}
	}
}
