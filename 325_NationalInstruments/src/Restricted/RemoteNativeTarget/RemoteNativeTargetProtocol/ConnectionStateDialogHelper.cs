/*
 * Shows the connection-not-permitted and duplicate-host-name messages on the UI thread. Instances
 * come only from Create, because the constructor is private. The base class sets the owning window
 * at construction time. Each public method queues a UI activity on ScheduledActivityManager, which
 * builds a RemoteNativeTargetConnectionMessage and shows it through
 * ShowDialogAndReturnSelectedResult. While the message is open it is recorded as
 * ConnectionService.CurrentlyDisplayedDialog, so ClearDisplayedDialog can close it. The button the
 * user picks is discarded.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class ConnectionStateDialogHelper : ConnectionDialogsHelperBase, IConnectionStateDialogHelper
    {
        public static ConnectionStateDialogHelper Create(RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo)
        {
            return new ConnectionStateDialogHelper(connectionService, scheduledActivityManager, targetInfo);
        }

        public async Task ShowConnectionNotPermittedDialogAsync()
        {
            // During shutdown nothing is queued and the returned task completes at once.
            if (!ScheduledActivityManager.IsShuttingDown)
            {
                
                await ScheduledActivityManager.RunUIActivityAsync(
                    "Show connection not permitted dialog",
                    () =>
                    {
                        if (ConnectionService.CurrentInteractiveSessionState.IsConnected())
                        {
                            // Being connected is only logged as an error here; the message is
                            // still shown afterwards.
                            Log.ReportError(2213095410, "Why are we connected when the connection is not permitted?");
                        }
                        CreateAndShowConnectionNotPermittedMessage();
                    });
            }
        }

        

        /// <summary>
        /// Unlike the method above, this does not check for shutdown, and it returns the activity's
        /// task directly rather than awaiting it.
        /// </summary>
        public Task ShowHostNameIsDuplicateDialogAsync()
        {
            return ScheduledActivityManager.RunUIActivityAsync(
                    "Show hostname is duplicate dialog",
                    () =>
                    {
                        CreateAndShowHostNameIsDuplicateMessage();
                    });
        }

        private void CreateAndShowConnectionNotPermittedMessage()
        {
            var message = RemoteNativeTargetConnectionMessage.CreateAsTargetConnectionNotPermittedMessage();
            ShowDialogAndReturnSelectedResult(message);
        }

        /// <summary>
        /// Private, so Create is the only way to build an instance, and the base constructor always
        /// gets all three services.
        /// </summary>
        private ConnectionStateDialogHelper(RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager scheduledActivityManager, IRemoteNativeTargetInformation targetInfo) : base(connectionService, scheduledActivityManager, targetInfo)
        {
        }

        private void CreateAndShowHostNameIsDuplicateMessage()
        {
            var message = RemoteNativeTargetConnectionMessage.CreateAsHostNameIsDuplicateMessage();
            ShowDialogAndReturnSelectedResult(message);
        }
    }

}
