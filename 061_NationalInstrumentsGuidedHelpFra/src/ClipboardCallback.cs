namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Delegate which calls back with clipboard contents.
    /// </summary>
    /// <param name="clipboardDataType">Type of data on clipboard.</param>
    /// <param name="clipboardText">The clipboard text.</param>
    public delegate void ClipboardCallback(string clipboardDataType, string clipboardText);
}
