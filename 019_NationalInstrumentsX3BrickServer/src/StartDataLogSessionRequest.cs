using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class initiates a Data log session.
    /// </summary>
    public class StartDataLogSessionRequest : BrickServerRequest
    {
        /// <summary>
        /// The name of the deployment directory in which the opertion is assumed to take place.
        /// </summary>
        public string DeploymentFolderName { get; set; }
        /// <summary>
        /// The name of the DataLog file.
        /// </summary>
        public string LogFileBaseName { get; set; }
        /// <summary>
        /// The length of time that the log should be operational.
        /// </summary>
        public double Duration { get; set; }
        /// <summary>
        /// Sampling rate in Hertz at which the ports are logged or sampled.
        /// </summary>
        public double Rate { get; set; }
        /// <summary>
        /// Optionally logs at 1khz instead of 200hz.
        /// </summary>
        public bool IsHighRate { get; set; }
        /// <summary>
        /// The ports that need to be logged and their sensorIDs..
        /// </summary>
        public List<DataLogPortConfigInfo> PortSensorPairs { get; set; }
    }
}
