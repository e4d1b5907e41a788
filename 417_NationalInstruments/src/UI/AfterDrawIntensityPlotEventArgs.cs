using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for a Plot's AfterDraw event.
    /// </summary>
    [DebuggerDisplay(@"\{Plot={Plot}}")]
    public class AfterDrawIntensityPlotEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new <see cref="AfterDrawIntensityPlotEventArgs"/> instance.
        /// </summary>
        /// <param name="plot">The Plot that was drawn.</param>
        /// <param name="graphics">The Graphics used to draw.</param>
        /// <param name="bounds">The bounding Rectangle for the area within which drawing occurs.</param>
        public AfterDrawIntensityPlotEventArgs(IntensityPlot plot, Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
            // A null plot is rejected, so the Plot property is never null.
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }

            m_plot = plot;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a <see cref="string"/> representation of this event.
        /// </summary>
        /// <returns><see cref="string"/> containing a short description of this event.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}",
                GetType().Name);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Plot associated with this event.
        /// </summary>
        public IntensityPlot Plot
        {
            get
            {
                return m_plot;
            }
        }

        #endregion

        private IntensityPlot m_plot;
    }
}
