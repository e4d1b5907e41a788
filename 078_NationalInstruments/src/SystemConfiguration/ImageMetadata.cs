namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Encapsulates the metadata for a system image.
    /// </summary>
    public sealed class ImageMetadata
    {
        /// <summary>
        /// Gets the description of the system image.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets the ID of the system image.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets the title of the system image.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Gets the version of the system image.
        /// </summary>
        public string Version { get; set; }
    } 
}
