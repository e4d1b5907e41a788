namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface to provide metadata
    /// </summary>
    public interface IAddMetadataAttributeMetadataView
    {
        /// <summary>
        /// Gets the MetadataName or Symbol name followed by the PropertyName or value name.
        /// </summary>
        string ExpandedItemName
        {
            // The value is the metadata or symbol name followed by the property or value name.
            get;
        }

        /// <summary>
        /// Message describing any failure in the metadata attribute processing.
        /// </summary>
        string ErrorMessage
        {
            // Set only when processing the metadata attribute failed.
            get;
        }
    }
}
