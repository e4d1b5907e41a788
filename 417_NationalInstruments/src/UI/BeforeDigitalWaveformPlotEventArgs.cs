using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDigitalWaveformPlotEventArgs.xml' path='BeforeDigitalWaveformPlotEventArgs/Class/Overview/*'/>
    public class BeforeDigitalWaveformPlotEventArgs : ActionCancelEventArgs
    {
        private DigitalWaveformPlot waveformPlot;

        //
        // Summary:
        //     Initializes a new instance of the BeforeDigitalWaveformPlotEventArgs class.
        //
        //
        // Parameters:
        //   WaveformPlot:
        //     The WaveformPlot this event is associated with.
        //
        //   Action:
        //     the action that caused this event.
        //
        //   Cancel:
        //     Determines whether to cancel the event. This has no effect on the state of the
        //     control.
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDigitalWaveformPlotEventArgs.xml' path='BeforeDigitalWaveformPlotEventArgs/Constructor/Overview/*'/>
        public BeforeDigitalWaveformPlotEventArgs(
          DigitalWaveformPlot waveformPlot,
          Action action,
          bool cancel)
          : base(action, cancel)
        {
            // The plot is required; handlers may read WaveformPlot without a null check.
            if (waveformPlot == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformPlot");
            this.waveformPlot = waveformPlot;
        }

        // Summary:
        //     Gets the DigitalWaveformPlot associated with this event.
        //
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDigitalWaveformPlotEventArgs.xml' path='BeforeDigitalWaveformPlotEventArgs/WaveformPlot/Overview/*'/>
        public DigitalWaveformPlot WaveformPlot => this.waveformPlot;
    }
}
