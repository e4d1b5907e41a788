using System;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Resources;
using NationalInstruments.Shell;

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
                                          NIMessageBoxButton.Close,
                                          null,
                                          null,
                                          null,
                                          null,
                                          NIMessageBoxImage.SpinningProgress,
                                          null,
                                          MessageBoxResult.None,
                                          false) { CloseButtonVisible = false };
        }

        /// <summary>
        /// Runs the activity and shows the busy dialog until it has run; closing the dialog first cancels the activity.
        /// </summary>
        /// <param name="site">The edit site whose composition runs the activity.</param>
        /// <param name="activity">The activity.</param>
        /// <param name="messageText">Message text for dialog's text block</param>
        /// <param name="caption">Dialog caption/title</param>
        /// <returns>The dialog.</returns>
        internal static NIMessageBoxWindow ShowIndeterminateBusyDialog(DocumentEditSite site, ScheduledActivity activity, string messageText, string caption)
        {
            var dialog = Create(messageText, caption);
            var running = site.Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity);
            running.ContinueWith(task => dialog.Dispatcher.BeginInvoke(new Action(dialog.Close)), TaskScheduler.Default);
            if (!running.IsCompleted)
            {
                dialog.ShowModal();
                if (!activity.IsComplete)
                {
                    activity.Cancel();
                }
            }
            return dialog;
        }
    }
}
