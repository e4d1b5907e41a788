using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Base class for <see cref="IConnectionStateDialogHelper"/>.
    /// </summary>
    /// <remarks>
    /// Implements connection style dependent things.
    /// <para />
    /// Note that this class is used by IWB, but there are additional dependencies on WPF windows.
    /// </remarks>
    internal abstract class ConnectionDialogsHelperBase
    {
        /// <summary>
        /// A required default constructor.
        /// </summary>
        protected ConnectionDialogsHelperBase()
        {

        }

        /// <summary>
        /// The constructor of <see cref="ConnectionDialogsHelperBase"/>
        /// </summary>
        /// <param name="connectionService">The associated connection service.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="targetInfo">The instance of <see cref="IRemoteNativeTargetInformation"/>.</param>
        protected ConnectionDialogsHelperBase(RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo)
        {
            // Initialize also serves the parameterless constructor path; it must run before any
            // dialog is shown.
            Initialize(connectionService, scheduledActivityManager, targetInfo);
        }

        internal void Initialize(RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo)
        {
            ConnectionService = connectionService;
            ScheduledActivityManager = scheduledActivityManager;
            TargetInfo = targetInfo;
            // The owner window is captured once at initialization, so it reflects the envoy
            // present at that time.
            OwningApplicationWindow = GetOwningWindow();
        }

        internal DependencyObject OwningApplicationWindow { get; set; }

        /// <summary>
        /// The scheduled activity manager that created this RemoteNativeTargetConnectionService.
        /// </summary>
        protected IScheduledActivityManager ScheduledActivityManager { get; set; }

        /// <summary>
        /// The instance of <see cref="IRemoteNativeTargetInformation"/>.
        /// </summary>
        protected IRemoteNativeTargetInformation TargetInfo { get; set; }

        /// <summary>
        /// The associated connection service.
        /// </summary>
        protected RemoteNativeTargetConnectionService ConnectionService { get; set; }

        internal void ClearDisplayedDialog()
        {
            // During shutdown no UI activity is scheduled; the close request is fire-and-forget.
            if (ScheduledActivityManager != null && !ScheduledActivityManager.IsShuttingDown)
            {
                AsyncHelpers.IgnoreAwait(ScheduledActivityManager.RunUIActivityAsync("Close current displayed dialog", DoCloseCurrentDisplayedDialog));
            }
        }

        /// <summary>
        /// Used by the IWB version of this class to close modeless dialogs.
        /// </summary>
        protected virtual void DoCloseCurrentDisplayedDialog()
        {
            // Runs on the UI thread through ClearDisplayedDialog, and the reference is cleared so
            // the dialog is not closed twice.
            if (ConnectionService.CurrentlyDisplayedDialog != null)
            {
                ConnectionService.CurrentlyDisplayedDialog.Close();
                ConnectionService.CurrentlyDisplayedDialog = null;
            }

        }

        /// <summary>
        /// Displays the provided <see cref="MessageBox"/> and returns the result.  If there
        /// is a provided owner window, the dialog window is owned by that window.
        /// </summary>
        /// <param name="message">The <see cref="RemoteNativeTargetConnectionMessage"/>. The message box to display.</param>
        /// <returns>Returns the message box selected result.</returns>
        protected ConnectionMessageResult? ShowRadioButtonDialogAndReturnSelectedResult(
            RemoteNativeTargetConnectionMessage message)
        {
            // The dialog is recorded while it is open so ClearDisplayedDialog can close it from
            // elsewhere; it is cleared again once Show returns.
            ConnectionService.CurrentlyDisplayedDialog = message;
            ConnectionMessageResult? result = message.ShowRadioButton(OwningApplicationWindow);
            ConnectionService.CurrentlyDisplayedDialog = null;
            return result;
        }

        /// <summary>
        /// Displays the provided <see cref="MessageBox"/> and returns the result.  If there
        /// is a provided owner window, the dialog window is owned by that window.
        /// </summary>
        /// <param name="message">The <see cref="RemoteNativeTargetConnectionMessage"/>. The message box to display.</param>
        /// <returns>Returns the message box selected result.</returns>
        protected MessageBoxResult? ShowDialogAndReturnSelectedResult(
            RemoteNativeTargetConnectionMessage message)
        {
            ConnectionService.CurrentlyDisplayedDialog = message;
            MessageBoxResult? result = message.Show(OwningApplicationWindow);
            ConnectionService.CurrentlyDisplayedDialog = null;
            return result;
        }

        internal DependencyObject GetOwningWindow()
        {
            DocumentEditSite editSite = null;
            // Without an associated envoy or edit site, the null visual is used, and the dialog
            // then has no owner.
            if (ConnectionService.AssociatedEnvoy != null)
            {
                editSite = DocumentEditSite.GuessEditSite(ConnectionService.AssociatedEnvoy.Host);
            }

            return (editSite != null ? editSite.RootVisual : PlatformVisual.NullVisual).Visual;
        }
    }
}
