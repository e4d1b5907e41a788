using System;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.HelpServer;

namespace NationalInstruments.HelpServer
{
    /// <summary>
    /// Content provider for serving Browser Support files, like Javascript Shims for BradwellUI.
    /// </summary>
    [Export(typeof(IHelpServerContentProvider))]
    [ContentProviderName("browsersupport")]
    public class BrowserSupportContentProvider : IHelpServerContentProvider
    {
        /// <summary>
        /// Returns content for the given URL.
        /// </summary>
        /// <param name="url">The URL, which is relative to the URL for this item's provider registration.</param>
        /// <returns>The Response with the content.</returns>
        public HelpServerContentProviderResponse GetContent(string url)
        {
            // A matching path splits into exactly three segments with "engine" second and the file
            // name third; anything else falls through to not found.
            var segments = HelpWebServer.SplitIntoFilePathSegments(url);
            if (segments.Length == 3 && segments[1] == "engine")
            {
                // Supporting JS for BradwellUIs:
                var filename = segments[2];
                // A null stream means the engine has no script by that name, which is answered as
                // not found rather than as an error.
                var stream = WellaVan.GetBrowserEngineJavaScript(filename);
                
                if (stream != null)
                {
                    var result = HelpWebServer.ReadContentFromStream(stream);
                    // The MIME type comes from the requested file name's extension, so a name
                    // without a known extension gets whatever default the assistant returns.
                    result.MimeType = MimeAssistant.GetMimeType(filename);
                    // Marks the response cacheable by the browser only, not by shared caches.
                    result.CacheControl = "private";
                    return result; 
                }
            }
            return new HelpServerContentProviderResponse {ContentFound = false};
        }

        /// <summary>
        /// Returns content for the given URL with the given start and end byte. This method is required to be 
        /// implemented so that the client can request a range of bytes for the content associated with
        /// the URL.  Normally the Help Server handles this for files on disk, however in scenarios where the item
        /// must be dynamically generated it must be handled here.
        /// </summary>
        /// <param name="url">The URL, which is relative to the URL for this item's provider registration.</param>
        /// <param name="startOffset">The start byte of the content to be retrieved.</param>
        /// <param name="endOffset">The end byte of the content to be retrieved.</param>
        /// <returns>The Response with the partial content.</returns>
        public HelpServerContentProviderResponse GetContent(string url, long startOffset, long endOffset)
        {
            // Byte ranges are not served for these scripts; a range request surfaces this
            // exception to the help server.
            throw new NotSupportedException();
        }
    }
}
