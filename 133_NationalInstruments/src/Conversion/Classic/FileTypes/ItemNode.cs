namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents a node stored in a project' item section.
    /// </summary>
    public class ItemNode : BaseXmlNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemNode"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        public ItemNode(BaseXmlNode parent, string name, string type)
            : base(parent, name, type)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemNode"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="url">The URL.</param>
        public ItemNode(BaseXmlNode parent, string name, string type, string url)
            : base(parent, name, type)
        {
            // The URL is stored as given; nothing here checks or normalizes it.
            Url = url;
        }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }
    }
}
