using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.HelpServer;
using NationalInstruments.InteractiveDocumentation;
using NationalInstruments.Restricted.HelpServer;
using NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Threading;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
    /// <summary>
    /// Provide the Guided Help screenshots from the Project Documentation folder of the Source Model.
    /// This allows the Guided Help Editor's screenshot to be immediately refreshed when updated.
    /// </summary>
    [ContentProviderName("screenshot")]
    [Export(typeof(IHelpServerContentProvider))]
    public class HtmlGuidedHelpScreenshotContentProvider : IHelpServerContentProvider
    {
        [Import]
        private IDocumentManager _documentManager;

        [Import]
        private NationalInstruments.Composition.ICompositionHost _host;

        /// <summary>
        /// Gets the content of the specified URL.
        /// </summary>
        /// <param name="url">URL to the content.</param>
        public HelpServerContentProviderResponse GetContent(string url)
        {
            // The wait for the image read is capped at 5000 milliseconds before falling back to
            // the placeholder.
            const int timeout = 5000;

            var contentResponse = new HelpServerContentProviderResponse();
            ScreenshotImageItem imageItem = null;

            // The document model is read on the host's dispatcher. The image is looked up by the
            // URL's file name, without its extension.
            _host.Invoke(() =>
            {
                if (_documentManager != null)
                {
                    imageItem = HtmlGuidedHelpHelpers.GetScreenshotImageItem(_documentManager.ActiveProject,
                                                                             LongPath.GetFileNameWithoutExtension(url));
                }
            }, nameof(GetContent));

            if (imageItem != null)
            {
                // This blocks the calling thread until the UI-thread read completes or the timeout
                // expires.
                var readingStream = new AutoResetEvent(initialState: false);
                _host.BeginInvoke(AsyncTaskPriority.UI, () =>
                {
                    imageItem.OpenReadableMemoryStream((stream, exception) =>
                    {
                        if (exception == null && stream != null)
                        {
                            contentResponse = HelpWebServer.ReadContentFromStream(stream);
                            // We are not allowed to pass the URL's extension to GetMimeType because
                            // the QueryString (the trailing part of the URL after the file name) can contain values that should not be included.
                            contentResponse.MimeType = MimeAssistant.GetMimeType(url);
                        }
                        // The event is signalled on success and on failure alike, so the wait
                        // never relies only on the timeout when a callback fires.
                        readingStream.Set(); // Unblock await
                        stream?.Close();
                    });
                }, nameof(GetContent));

                readingStream.WaitOne(timeout);
            }

            // A missing item, a failed read or a timeout all produce the placeholder image.
            if (!contentResponse.ContentFound)
            {
                var imagePlaceholder = LongPath.Combine(HelpWebServer.HelpResourcesPath, "gh", "images", "imagePlaceholder_400x400.png");
                contentResponse = HelpWebServer.ReadContentFromFile(imagePlaceholder);
            }

            contentResponse.CacheControl = "no-store"; // Ensure that Screenshot updates when a user changes the image. Using 'no-cache' only updates content if it is out-of-date,
                                                       // so it is not appropriate for this scenario.
            return contentResponse;
        }

        /// <summary>
        /// Gets the slice of content of the specified URL.
        /// </summary>
        /// <param name="url">URL to the content.</param>
        /// <param name="startOffset">Start offset in bytes, if URL under requed returns a slice of the content.</param>
        /// <param name="endOffset">End offset in bytes, if URL under requed returns a slice of the content.</param>
        public HelpServerContentProviderResponse GetContent(string url, long startOffset, long endOffset)
        {
            // Range requests are not supported for screenshots.
            throw new NotSupportedException();
        }
    }
}
