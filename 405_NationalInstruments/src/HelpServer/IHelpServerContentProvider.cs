namespace NationalInstruments.HelpServer
{
    /// <summary>
    /// Defines the contract for objects that provide help file content.
    /// </summary>
    public interface IHelpServerContentProvider
    {
        /// <summary>
        /// Provides the requested content for the specified URL.
        /// </summary>
        /// <param name="url">Resource request.</param>
        /// <returns>The returned data that was read for the given request.</returns>
        HelpServerContentProviderResponse GetContent(string url);

        /// <summary>
        /// Provides the requested content range for the specified URL.
        /// </summary>
        /// <param name="url">Resource request.</param>
        /// <param name="startOffset">The starting range offset.</param>
        /// <param name="endOffset">The ending range offset.</param>
        /// <returns>The returned data that was read for the given request.</returns>
        /// <remarks>
        /// The offsets are inclusive.  As an example, if you want to read the first 0-100 bytes,
        /// then <paramref name="startOffset"/> must be 0 and <paramref name="endOffset"/> must be 100.
        /// The returned <see cref="HelpServerContentProviderResponse"/> will contain a total of 101 bytes.
        /// </remarks>
        HelpServerContentProviderResponse GetContent(string url, long startOffset, long endOffset);
    }
}
