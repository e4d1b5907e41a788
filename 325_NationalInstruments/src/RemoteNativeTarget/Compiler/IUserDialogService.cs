namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Service that provides information about whether a modal dialog is already displayed.
    /// </summary>
    internal interface IUserDialogService
    {
        /// <summary>
        /// Gets a value indicating whether a dialog has already been opened and is not yet closed.
        /// </summary>
        bool IsDialogBlockedByUserInput { get; }
    }
}
