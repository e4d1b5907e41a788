namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A help class for copy and paste.
    /// </summary>
    public interface ICopyPasteHelper
    {
        /// <summary>
        /// Gets the clipboard contents and calls back with them.
        /// </summary>
        /// <param name="callback">Callback method.</param>
        void GetClipboardContents(ClipboardCallback callback);
    }
}
