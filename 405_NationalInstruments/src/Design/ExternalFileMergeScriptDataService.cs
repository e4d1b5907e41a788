using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (no part declares it in this namespace; the left-out Restricted ExternalFileSupport one has no format):
    // the clipboard format in which a file of the project's files pane is dragged, its qualified name as text, which
    // 318's PanelConvertClipboardDataHelper reads from a drop.

    /// <summary>The clipboard format of an external file dragged from the files pane.</summary>
    public static class ExternalFileMergeScriptDataService
    {
        /// <summary>The format: its data is the file's qualified name, as text.</summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            LocalizationHelpers.NotLocalized("NI_ExternalFile"), LocalizationHelpers.NotLocalized("External File"));
    }
}
