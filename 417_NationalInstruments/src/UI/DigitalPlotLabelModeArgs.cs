using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Defines the parameter to the plot label mode.
    /// </summary>
    public class DigitalPlotLabelModeArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed, so a mode may read these values without
        /// them shifting during a lookup.
        /// </summary>
        private DigitalWaveform theWaveform;
        private int theWaveformIndex;
        private int theSignalIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPlotLabelModeArgs"/> class.
        /// for the specified waveform and its index.
        /// </summary>
        /// <param name="waveform">The waveform to get labels for.</param>
        /// <param name="waveformIndex">The zero-based index of the waveform in the waveform collection.</param>
        public DigitalPlotLabelModeArgs(DigitalWaveform waveform, int waveformIndex)
            : this(waveform, waveformIndex, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPlotLabelModeArgs"/> class.
        /// for the specified waveform, its index, and the signal index.
        /// </summary>
        /// <param name="waveform">The waveform to get labels for.</param>
        /// <param name="waveformIndex">The zero-based index of the waveform in the collection.</param>
        /// <param name="signalIndex">The zero-based index of the signal in the waveform.</param>
        public DigitalPlotLabelModeArgs(DigitalWaveform waveform, int waveformIndex, int signalIndex)
        {
            // Every built-in mode reads Waveform without its own check, so null is rejected once,
            // at construction.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");

            // WaveformIndex is passed to the graph manager as a collection position, so negative
            // values are refused early.
            if (waveformIndex < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("waveformIndex");

            // -1 is the sentinel meaning "no signal", used for waveform-level lookups. Any lower
            // value is rejected, and values above the signal count are not checked here.
            if (signalIndex < -1)
                throw ExceptionBuilderBase.ArgumentOutOfRange("signalIndex");

            this.theWaveform = waveform;
            this.theWaveformIndex = waveformIndex;
            this.theSignalIndex = signalIndex;
        }

        /// <summary>
        /// Gets the waveform.
        /// </summary>
        public DigitalWaveform Waveform
        {
            get { return this.theWaveform; }
        }

        /// <summary>
        /// Gets the zero-based index of the waveform in the waveform collection.
        /// </summary>
        public int WaveformIndex
        {
            get { return this.theWaveformIndex; }
        }

        /// <summary>
        /// Gets the zero-based signal index in the waveform; or -1 if no signal is available.
        /// </summary>
        public int SignalIndex
        {
            get { return this.theSignalIndex; }
        }
    }
}
