namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class represents a DataLog Datapoint from the brick.
    /// </summary>
    public class DataLogDataPoint
    {
        /// <summary>
        /// The x value for plotting.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// The y value for plotting.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets DataSetId of the data logged sensor.
        /// </summary>      
        public string DataSetId { get; set; }
    }
}
