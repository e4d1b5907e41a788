#region Using directives

using System;
using System.Diagnostics;
using NationalInstruments.Restricted;
using System.Globalization;

#endregion

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for the <see cref="IntensityPlot.PlotDataChanged"/> event.
    /// </summary>
    [DebuggerDisplay(@"\{Plot={Plot}}")]
    public class IntensityPlotDataChangedEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor and never reassigned, so handlers always see the plot that
        /// raised the event.
        /// </summary>
        private IntensityPlot _intensityPlot;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityPlotDataChangedEventArgs"/> class.
        /// </summary>
        /// <param name="plot">The plot whose data changed.</param>
	    /// <exception cref="ArgumentNullException"><paramref name="plot"/> is <see langword="null"/>.</exception>
        public IntensityPlotDataChangedEventArgs(IntensityPlot plot)
        {
            // A null plot is rejected here so the Plot property never returns null to a handler.
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            _intensityPlot = plot;
        }
        #endregion

#region Public Properties
        /// <summary>
        /// Gets the plot whose data changed.
        /// </summary>
        /// <value>The plot whose data changed.</value>
        public IntensityPlot Plot
        {
            get
            {
                return _intensityPlot;
            }
        }
#endregion

#region Public Methods

        #region public override string ToString()
        /// <summary>
        /// Returns a string containing the settings of these arguments for debugging purposes.
	    /// </summary>
        /// <returns>A string containing the settings of these arguments for debugging purposes.</returns>
        public override string ToString()
        {
            // Only the type name is returned; the plot itself is left out of the summary.
            return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }
        #endregion

#endregion

    }
}
