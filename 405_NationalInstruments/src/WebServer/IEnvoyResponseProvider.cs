using System;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Answers the requests for one envoy's page at <see cref="RequestUri"/>; registered with the
    /// <see cref="EnvoyHttpContentProvider"/>. Written new (declared in no part) from its callers.
    /// </summary>
    public interface IEnvoyResponseProvider
    {
        /// <summary>Gets the address of the page, relative to the server or absolute.</summary>
        Uri RequestUri { get; }

        /// <summary>Gets the extension the provider serves its page with.</summary>
        string SupportedExtension { get; }

        /// <summary>
        /// Creates the response to a request.
        /// </summary>
        /// <param name="extension">The file extension of the request.</param>
        /// <param name="contentResponse">The content the response fills.</param>
        /// <returns>The response, or null when the provider has none.</returns>
        EnvoyResponse CreateResponse(string extension, ContentProviderResponse contentResponse);
    }
}
