using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Holds the information needed to draw a Transition
    /// with a <see cref="DigitalTransitionStyle"/>.
    /// </summary>
    public class DigitalWaveformSampleTransitionStyleDrawArgs : DigitalTransitionStyleDrawArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DigitalWaveformSampleTransitionStyleDrawArgs"/>.
        /// </summary>
        /// <param name="graphics">The Graphics to draw with.</param>
        /// <param name="lineColor">The current line color of the <see cref="DigitalWaveformPlot"/> being drawn.</param>
        /// <param name="lineWidth">The current line width of the <see cref="DigitalWaveformPlot"/> being drawn.</param>
        /// <param name="previousSample">The DigitalWaveformSample preceding the Transition.</param>
        /// <param name="nextSample">The DigitalWaveformSample following the Transition.</param>
        /// <param name="previousTag">The tag state of the DigitalWaveformSample preceding the Transition.</param>
        /// <param name="nextTag">The tag state of the DigitalWaveformSample following the Transition.</param>
        /// <param name="previousPoints">The points that approach the sample or the points leaving the previous sample.</param>
        /// <param name="nextPoints">The points after the ends of lines.</param>
        public DigitalWaveformSampleTransitionStyleDrawArgs(Graphics graphics,
                               Color lineColor,
                               float lineWidth,
                               DigitalWaveformSample previousSample,
                               DigitalWaveformSample nextSample,
                               object previousTag,
                               object nextTag,
                               PointF[] previousPoints,
                               PointF[] nextPoints)
        : base(graphics,
               lineColor,
               lineWidth,
               previousSample, nextSample,
               previousTag, nextTag,
               previousPoints, nextPoints)
        {
        }
    }
}
