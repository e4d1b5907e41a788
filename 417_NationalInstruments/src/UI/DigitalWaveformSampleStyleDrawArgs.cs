using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Holds the information needed to draw a <see cref="DigitalState"/>
    /// with a <see cref="DigitalWaveformSampleStyle"/>.
    /// </summary>
    public class DigitalWaveformSampleStyleDrawArgs : DigitalStyleDrawArgs
    {
        /// <summary>
        /// Checked in the constructor, so it is never null. The drawing code dereferences
        /// WaveformPlot without checking.
        /// </summary>
        private DigitalWaveformPlot m_waveformPlot;

        /// <summary>
        /// Initializes a new instance of <see cref="DigitalWaveformSampleStyleDrawArgs"/>.
        /// </summary>
        /// <param name="graphics">The Graphics to draw with.</param>
        /// <param name="stateBounds">The Rectangle in which to draw the <see cref="DigitalState"/>.</param>
        /// <param name="labelBounds">The Rectangle in which to draw the label.</param>
        /// <param name="sample">The DigitalWaveformSample to draw.</param>
        /// <param name="sampleCount">The total number of samples being drawn.</param>
        /// <param name="waveformPlot">The DigitalWaveformPlot being drawn.</param>
        public DigitalWaveformSampleStyleDrawArgs(Graphics graphics,
                                                  Rectangle stateBounds,
                                                  Rectangle labelBounds,
                                                  DigitalWaveformSample sample,
                                                  int sampleCount,
                                                  DigitalWaveformPlot waveformPlot)
            : base(graphics, stateBounds, labelBounds, sample, sampleCount)
        {
            // Rejected here so that the style methods can read plot settings such as fonts,
            // colours and line width without their own null checks.
            if (waveformPlot == null)
            {
                throw Restricted.ExceptionBuilderBase.ArgumentNull("waveformPlot");
            }
            m_waveformPlot = waveformPlot;
        }

        /// <summary>
        /// Gets the DigitalWaveformPlot being drawn.
        /// </summary>
        public DigitalWaveformPlot WaveformPlot
        {
            get { return m_waveformPlot; }
        }

    }
}
