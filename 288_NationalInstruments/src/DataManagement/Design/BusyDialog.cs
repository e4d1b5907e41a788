using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A class that holds information about the Busy Dialog window
    /// </summary>
    internal class BusyDialog
    {
        /// <summary>
        /// Creates the busy dialog
        /// </summary>
        /// <param name="messageText">Message text for dialog's text block</param>
        /// <param name="caption">Dialog caption/title</param>
        /// <returns>NIMessageBoxWindow</returns>
        internal static NIMessageBoxWindow Create(string messageText, string caption)
        {
            // Only a Cancel button is offered and the close button is hidden, so Cancel is the
            // user's only way to dismiss the dialog. Most optional arguments are left null and the
            // default result is None.
            return new NIMessageBoxWindow(null,
                                          messageText,
                                          caption,
                                          NIMessageBoxButton.Cancel,
                                          null,
                                          null,
                                          null,
                                          null,
                                          NIMessageBoxImage.Global,
                                          null,
                                          MessageBoxResult.None,
                                          false) { CloseButtonVisible = false, ShowCloseButton = false };
        }
    }
}
