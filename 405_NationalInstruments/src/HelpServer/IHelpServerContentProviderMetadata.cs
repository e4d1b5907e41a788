namespace NationalInstruments.HelpServer
{
    /// <summary>
    /// Defines the metadata for a content provider.
    /// </summary>
    public interface IHelpServerContentProviderMetadata
    {
        /// <summary>
        /// The name of the content provider.
        /// </summary>
        string ContentProviderName { get; }
    }
}
