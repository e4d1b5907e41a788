namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// A value read from the hardware attached to a port.
    /// </summary>
    public class HardwarePortValue
    {
        /// <summary>
        /// Gets or sets the port ID.
        /// </summary>
        public string PortId { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value{get;set;}
        /// <summary>
        /// Gets or sets the index of the data set.
        /// </summary>
        public int DataSetIndex { get; set; }
    }
}
