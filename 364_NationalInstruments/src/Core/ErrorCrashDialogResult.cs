namespace NationalInstruments.Core
{
    #region ErrorCrashDialogResult Enumeration
    /// <summary>
    /// Specifies the event result.
    /// </summary>
    public enum ErrorCrashDialogResult
    {
        /// <summary>
        /// The crash report is saved.
        /// </summary>
        Save,
        /// <summary>
        /// The crash report is discarded.
        /// </summary>
        Discard
    }
    #endregion
}
