using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherShared;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// X3 implementation of the ICopyPasteHelper
    /// </summary>
    [Export(typeof(ICopyPasteHelper))]
    public class CopyPasteHelper : ICopyPasteHelper
    {
        /// <summary>
        /// Gets or sets the service used to talk to the launcher.
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Gets the CF helper clipboard 
        /// </summary>
        /// <param name="callback">The callback to invoke to set the clipboard</param>
        public void GetClipboardContents(ClipboardCallback callback)
        {
            Client.IssueRequest(
            new GetClipboardRequest(),
            (s, e) =>
            {
                // The callback runs only on a successful, uncancelled response. On error or cancel
                // it is never called, so callers must not wait for it.
                if (e.Error == null && !e.Cancelled)
                {
                    var response = e.Response as GetClipboardResponse;
                    callback(response.ClipboardDataType, response.ClipboardContents);
                }
            }
            );
        }
    }
}
