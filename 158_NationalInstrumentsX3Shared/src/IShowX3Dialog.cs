using System;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// An interface for showing X3Dialogs (currently used on the desktop code only)
    /// </summary>
    public interface IShowX3Dialog
    {
        /// <summary>
        /// Show an error X3Dialog with the specified error type.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        void ShowErrorDialog(ErrorType errorType);

        /// <summary>
        /// Show a crash dialog.
        /// </summary>
        /// <param name="crashPath">The crash path.</param>
        /// <param name="action">The action to execute if the user decides to report the crash.</param>
        void ShowCrashDialog(string crashPath, Action action);
    }
}
