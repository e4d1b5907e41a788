using System.Text;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.WebServer
{
    /// <summary>
    /// Base class for responses that fill a <see cref="ContentProviderResponse"/> for a VI panel request.
    /// </summary>
    public abstract class VIResponse
    {
        /// <summary>
        /// Populates <see cref="ContentResponse"/>.
        /// </summary>
        public abstract void Response();

        /// <summary>
        /// Constructs the response.
        /// </summary>
        protected VIResponse(string @extension, PanelTypeAndEnvoy panelTypeAndEnvoy, ContentProviderResponse contentResponse)
        {
            // The values are stored as given for subclasses to use; nothing is written to the
            // response until Response() runs.
            Extension = @extension;
            PanelTypeAndEnvoy = panelTypeAndEnvoy;
            ContentResponse = contentResponse;
        }

        /// <summary>
        /// The extension of the request.
        /// </summary>
        protected string Extension { get; }

        /// <summary>
        /// The panel type and envoy of the request.
        /// </summary>
        protected PanelTypeAndEnvoy PanelTypeAndEnvoy { get; }

        /// <summary>
        /// The response to populate.
        /// </summary>
        protected ContentProviderResponse ContentResponse { get; }

        /// <summary>
        /// Sets the given string as UTF-8 content of the response.
        /// </summary>
        protected void StringResponse(string response)
        {
            // Sends UTF-8 bytes and leaves the MIME type set earlier from the request extension.
            ContentResponse.SetContent(Encoding.UTF8.GetBytes(response));
        }
    }
}
