namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Represents a datalogging plot.
    /// </summary>
    public class DatalogPlot
    {
        /// <summary>
        /// Gets or sets the hardware's port and mode name.
        /// </summary>
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the hardware's display color.
        /// </summary>
        public string Color
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the hardware's line thickness.
        /// </summary>
        public double LineThickness
        {
            get;
            set;
        }
    }

}
