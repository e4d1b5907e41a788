/*
 * Describes one run of equal digital states for drawing. It holds the waveform and its index, the
 * first sample and how many samples the run covers, the signal row, the state value, and the
 * rectangles for the state and its label.
 */
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalStateInfo
	{
		Rectangle labelBounds;
		Rectangle stateBounds;
		DigitalState state;
		int signalIndex;
		int sampleCount;
		int sampleStart;
		DigitalWaveform waveform;
	    private int waveformIndex;

	    public DigitalStateInfo(DigitalWaveform waveform, int waveformIndex, int sampleStart)
		{
			this.waveform = waveform;
			this.sampleStart = sampleStart;
		    this.waveformIndex = waveformIndex;
			// A new run covers only its starting sample; SampleCount is settable so the run can be
			// widened.
			this.sampleCount = 1;
			// -1 means no signal row; DigitalWaveformDeviceDataManager never sets it, so its state
			// infos keep -1.
			this.signalIndex = -1;
		}

		public int SampleStart { get { return this.sampleStart; } }

		public DigitalWaveform Waveform { get { return waveform; } }

	    public int WaveformIndex { get { return waveformIndex; } }

		public int SampleCount
		{
			get { return sampleCount; }
			set { sampleCount = value; }
		}

		public int SignalIndex
		{
			get { return signalIndex; }
			set { signalIndex = value; }
		}

		public DigitalState State
		{
			get { return state; }
			set { state = value; }
		}

		public Rectangle LabelBounds
		{
			get { return labelBounds; }
			set { labelBounds = value; }
		}

		public Rectangle StateBounds
		{
			get { return stateBounds; }
			set { stateBounds = value; }
		}
	}
}
