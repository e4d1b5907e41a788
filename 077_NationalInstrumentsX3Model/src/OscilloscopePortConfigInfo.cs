using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Port inside a block which is to be configured.
    /// </summary>
    public class OscilloscopePortConfigInfo
    {
        /// <summary>
        /// Dataset Id
        /// </summary>
        public string DataSetId { get; set; }

        /// <summary>
        /// Port Name
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// Block Definition
        /// </summary>
        public BlockDefinition BlockDefinition { get; set; }

        /// <summary>
        /// Reads Sample Interval.
        /// </summary>
        public bool ReadSI { get; set; }
    }
}
