namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Defines the source and destination item URIs along with the item mode for each individual item during item import
    /// </summary>
    public struct ItemImportOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemImportOption"/> struct.
        /// </summary>
        /// <param name="sourceItemUri">The URI of the item configuration that is being imported.</param>
        /// <param name="destinationItemUri">The URI that the imported item configuration is going to be written to.</param>
        /// <param name="importMode">The mode for how the item configuration will be imported.</param>
        public ItemImportOption(string sourceItemUri, string destinationItemUri, ItemImportMode importMode) : this()
        {
            // The values are stored as given, with no null or URI validation. The setters are
            // private, so the option cannot be changed after construction.
            this.SourceItemUri = sourceItemUri;
            this.DestinationItemUri = destinationItemUri;
            this.ImportMode = importMode;
        }

        /// <summary>
        /// The URI of the item configuration that is being imported.
        /// </summary>
        public string SourceItemUri { get; private set; }

        /// <summary>
        /// The URI that the imported item configuration is going to be written to.
        /// </summary>
        public string DestinationItemUri { get; private set; }

        /// <summary>
        /// The mode for how the item configuration will be imported.
        /// </summary>
        public ItemImportMode ImportMode { get; private set; }
    }
}
