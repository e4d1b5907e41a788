namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to deliver an updated AllBlocks xml.
    /// </summary>
    public class UpdateAllBlocksXmlRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the AllBlocks xml.
        /// </summary>
        /// <value>
        /// The AllBlocks xml.
        /// </value>
        public string AllBlocksXml { get; set; }
    }
}
