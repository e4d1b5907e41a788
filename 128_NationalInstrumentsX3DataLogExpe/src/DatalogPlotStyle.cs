namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Describes the point shape and color for a dataset
    /// </summary>
    public class DatalogPlotStyle
    {
        /// <summary>
        /// Gets or sets the point shape
        /// </summary>
        public DatalogPointShape PlotPointShape { get; set; }

        /// <summary>
        /// Gets or sets the plot color index
        /// </summary>
        public DatalogPlotColorIndex PlotColorIndex { get; set; }

    }
}
