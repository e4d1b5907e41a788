using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (no part declares it; 259's and 390's palette editor categories name it): the clipboard format in which
    // the entries of a palette being edited carry their merge script, as ExternalFileMergeScriptDataService's format is
    // registered.

    /// <summary>The palette editor's clipboard format.</summary>
    public static class PaletteEditor
    {
        /// <summary>The format: its data is the merge script of a palette editor's entry, as text.</summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            LocalizationHelpers.NotLocalized("NI_PaletteEditor"), LocalizationHelpers.NotLocalized("Palette Editor"));
    }
}
