using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for events raised after an action on a <see cref="DigitalWaveformPlot"/>.
    /// </summary>
    /// <remarks>
    /// This class stores the <see cref="DigitalWaveformPlot"/> that triggered the event as well as the action
    /// that was performed.
    /// </remarks>
    public class AfterDigitalWaveformPlotEventArgs : ActionEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new <see cref="AfterDigitalWaveformPlotEventArgs"/> instance.
        /// </summary>
        /// <param name="waveformPlot">The <see cref="DigitalWaveformPlot"/> that triggered the event.</param>
        /// <param name="action">The action for the event.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="waveformPlot"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">The <paramref name="action"/> is not defined.</exception>
        public AfterDigitalWaveformPlotEventArgs(DigitalWaveformPlot waveformPlot, Action action)
            : base(action)
        {
            if (waveformPlot == null)
            {
                // A null plot is rejected, so the WaveformPlot property is never null for
                // handlers. The action has already been validated by the base constructor.
                throw ExceptionBuilderBase.ArgumentNull(nameof(waveformPlot));
            }

            m_waveformPlot = waveformPlot;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the <see cref="DigitalWaveformPlot"/> that triggered the event.
        /// </summary>
        public DigitalWaveformPlot WaveformPlot
        {
            get
            {
                return m_waveformPlot;
            }
        }
        #endregion
        #region Private members

        private DigitalWaveformPlot m_waveformPlot;

        #endregion
    }
}
