namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents the root node of an XML based file.
    /// </summary>
    public class RootNode : BaseXmlNode
    {
        /// <summary>
        /// Gets or sets the file type, taken from the name of the root element.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets the LabVIEW version of the file.
        /// </summary>
        public string LVVersion { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RootNode"/> class.
        /// </summary>
        public RootNode()
            : base(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RootNode"/> class.
        /// </summary>
        /// <param name="fileType">The file type.</param>
        public RootNode(string fileType)
            : base(null)
        {
            // The root node has no parent; its FileType matches the root element name once Parse
            // has run.
            FileType = fileType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RootNode"/> class.
        /// </summary>
        /// <param name="fileType">The file type.</param>
        /// <param name="version">The LabVIEW version.</param>
        public RootNode(string fileType, string version)
            : base(null)
        {
            // LVVersion is stored as the raw attribute text and is not parsed into a version.
            FileType = fileType;
            LVVersion = version;
        }
    }
}
