using System.Threading.Tasks;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Serves the content under one name of the application web server (the name is the export's
    /// <see cref="NationalInstruments.HelpServer.ContentProviderNameAttribute"/>).
    /// </summary>
    public interface IApplicationWebServerContentProvider
    {
        /// <summary>
        /// Gets the whole content of a request.
        /// </summary>
        /// <param name="request">The request, relative to the provider's name.</param>
        /// <returns>The response; its <see cref="HelpServer.HelpServerContentProviderResponse.ContentFound"/> is false when the provider has none.</returns>
        Task<ContentProviderResponse> GetContentAsync(string request);

        /// <summary>
        /// Gets a byte range of the content of a request.
        /// </summary>
        /// <param name="request">The request, relative to the provider's name.</param>
        /// <param name="startOffset">The first byte wanted.</param>
        /// <param name="endOffset">The last byte wanted.</param>
        /// <returns>The response.</returns>
        Task<ContentProviderResponse> GetContentAsync(string request, long startOffset, long endOffset);
    }
}
