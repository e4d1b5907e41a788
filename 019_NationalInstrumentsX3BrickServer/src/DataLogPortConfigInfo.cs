/// <summary>
/// This class represents the port logging information used in setting up data log.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class represents the port logging information used in setting up data log.
    /// </summary>
    public class DataLogPortConfigInfo 
    {
        #region public members

        #region DataSetID

        /// <summary>
        /// Gets or sets DataSetID of the new sensor being added to the system.
        /// </summary>
        /// <value>The data set id.</value>
        public string DataSetId { get; set; }

        #endregion

        #region Port

        /// <summary>
        /// Gets or sets port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public string Port { get; set; }

        #endregion

        #region SensorID

        /// <summary>
        /// Gets or sets the send SensorID.
        /// </summary>
        public byte SensorID { get; set;}

        #endregion

        #region ModeID

        /// <summary>
        /// Gets or sets mode Id.
        /// </summary>
        public byte ModeID { get; set; }

        #endregion

        #region ReadSI

        /// <summary>
        /// Gets or sets the boolean value indicating if the SI values are to be used.
        /// </summary>		
        public bool ReadSI { get; set; }

        #endregion

        #endregion
    }
}
