using System.Text;
using System.Threading.Tasks;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// A response that serves a panel page: an ".html" request gets the page the subclass generates, any other extension
    /// is not found.
    /// </summary>
    internal abstract class DefaultPanelResponse : EnvoyResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPanelResponse"/> class.
        /// </summary>
        /// <param name="extension">The file extension of the request.</param>
        /// <param name="contentResponse">The content the response fills.</param>
        protected DefaultPanelResponse(string extension, ContentProviderResponse contentResponse)
            : base(extension, contentResponse)
        {
        }

        /// <summary>
        /// Generates the panel's page.
        /// </summary>
        /// <returns>The page's HTML.</returns>
        protected abstract Task<string> GeneratePanelHtmlAsync();

        /// <inheritdoc />
        public override void Response()
        {
            if (Extension != ".html")
            {
                ContentResponse.ContentFound = false;
                return;
            }
            // The server asks for the content synchronously, so the generation is waited for here.
            var html = GeneratePanelHtmlAsync().GetAwaiter().GetResult();
            ContentResponse.ContentFound = html != null;
            if (html != null)
            {
                ContentResponse.MimeType = "text/html";
                ContentResponse.SetContent(html, Encoding.UTF8);
            }
        }
    }
}
