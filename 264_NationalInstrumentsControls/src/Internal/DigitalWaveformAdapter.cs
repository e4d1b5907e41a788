// Written new: declared nowhere in the tree; DigitalTable creates it (through WaveformAdapter.CreateAdapter) for its grid.
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The adapter of a <see cref="DigitalWaveform"/>: the grid edits its states (samples by signals) through
    /// <see cref="WaveformArray"/>, and each edit gives the table a new waveform that keeps the timing, the extended
    /// properties and the signal names of the one shown.
    /// </summary>
    internal class DigitalWaveformAdapter : WaveformAdapter
    {
        /// <summary>Gets or sets the waveform (null when the adapter holds none, or another kind).</summary>
        protected DigitalWaveform Waveform
        {
            get { return WaveformData as DigitalWaveform; }
            set { WaveformData = value; }
        }

        /// <summary>
        /// Gets or sets the states, samples by signals; setting them gives the table a waveform of these states (a null
        /// array gives one without samples or signals).
        /// </summary>
        public DigitalState[,] WaveformArray
        {
            get
            {
                return Waveform?.GetService<IDigitalWaveformService>().GetData();
            }

            set
            {
                DigitalWaveform waveform = CreateWaveform(value ?? new DigitalState[0, 0]);
                if (Waveform == null)
                {
                    waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(), new PrecisionDateTime(), new PrecisionTimeSpan());
                }

                using (WaveformDataChangedSource.SetValue(PropertyChangeSource.Code))
                {
                    Waveform = waveform;
                }
            }
        }

        /// <inheritdoc />
        protected override PrecisionWaveformTiming GetWaveformTiming()
        {
            return Waveform?.PrecisionTiming;
        }

        /// <inheritdoc />
        protected override void SetWaveformTiming(object waveform, PrecisionWaveformTiming timing)
        {
            waveform.AssertType<DigitalWaveform>().PrecisionTiming = timing;
        }

        /// <inheritdoc />
        protected override object CreateWaveformCopy()
        {
            return CreateWaveform(WaveformArray ?? new DigitalState[0, 0]);
        }

        /// <inheritdoc />
        protected override ExtendedPropertyDictionary GetExtendedPropertyDictionary(object waveform)
        {
            return waveform.AssertType<DigitalWaveform>().ExtendedProperties;
        }

        /// <summary>
        /// Creates a waveform holding a copy of <paramref name="states"/>, with the timing, extended properties and (for the
        /// signals it still has) signal names of the waveform shown.
        /// </summary>
        private DigitalWaveform CreateWaveform(DigitalState[,] states)
        {
            var waveform = new DigitalWaveform(0, 0);
            waveform.GetService<IDigitalWaveformService>().LoadDataNoChangedEvent((DigitalState[,])states.Clone());
            DigitalWaveform shown = Waveform;
            if (shown != null)
            {
                waveform.PrecisionTiming = shown.PrecisionTiming;
                CopyExtendedProperties(shown.ExtendedProperties, waveform.ExtendedProperties, true);
                for (int signal = 0; signal < waveform.Signals.Count && signal < shown.Signals.Count; signal++)
                {
                    waveform.Signals[signal].Name = shown.Signals[signal].Name;
                }
            }

            return waveform;
        }
    }
}
