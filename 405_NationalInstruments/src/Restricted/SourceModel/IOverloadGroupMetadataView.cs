namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Metadata that identifies whether an internal definition supports overloaded definitions.
    /// </summary>
    public interface IOverloadGroupMetadataView
    {
        /// <summary>
        /// Gets the Overload Group for the metadata view. This is used to differentiate between
        /// internal definitions that can have overlapping names, such as the between native VI and
        /// dynamic dispatch VI implementation.
        /// </summary>
        string OverloadGroup { get; }
    }
}
