using NationalInstruments.HelpServer;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The content an <see cref="EnvoyResponse"/> writes for a request to the <see cref="EnvoyHttpContentProvider"/>: the
    /// help server's content response (content, MIME type, whether it was found). Written new from its callers.
    /// </summary>
    public class ContentProviderResponse : HelpServerContentProviderResponse
    {
        /// <summary>Gets or sets whether the content may be asked for in byte ranges.</summary>
        public bool AcceptsRangeRequests { get; set; }
    }
}
