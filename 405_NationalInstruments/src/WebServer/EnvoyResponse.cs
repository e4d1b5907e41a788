namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The answer to one request for an envoy's page: <see cref="Response"/> fills <see cref="ContentResponse"/> for the
    /// requested <see cref="Extension"/>. Written new (declared in no part) from its callers, the panel responses.
    /// </summary>
    public abstract class EnvoyResponse
    {
        /// <summary>
        /// Creates the response.
        /// </summary>
        /// <param name="extension">The file extension of the request (such as ".html").</param>
        /// <param name="contentResponse">The content the response fills.</param>
        protected EnvoyResponse(string extension, ContentProviderResponse contentResponse)
        {
            Extension = extension;
            ContentResponse = contentResponse;
        }

        /// <summary>Gets the file extension of the request.</summary>
        public string Extension { get; }

        /// <summary>Gets the content the response fills.</summary>
        public ContentProviderResponse ContentResponse { get; }

        /// <summary>
        /// Fills <see cref="ContentResponse"/>.
        /// </summary>
        public abstract void Response();
    }
}
