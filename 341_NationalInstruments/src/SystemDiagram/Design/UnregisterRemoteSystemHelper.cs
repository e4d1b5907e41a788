/*
 * Unregisters a remote system identified by its persistent id. The remote systems manager is taken
 * from the composition host and initialized if needed, and the first system with a matching id is
 * unregistered. The method does nothing when the manager is absent, does not reach the initialized
 * state, or has no matching system. A RegistrationException is shown to the user when it carries a
 * message and is logged otherwise; other exceptions propagate to the caller.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design
{
/// <summary>
///     Helper class to unregister standalone RTOS system.
/// </summary>
public static class UnregisterRemoteSystemHelper
{
    /// <summary>
    ///     Unregisters remote system.
    /// </summary>
    public static async Task UnregisterRemoteSystemAsync(string remoteSystemPersistentId, ICompositionHost host)
    {
        var remoteSystemsManager = host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();
        // Short-circuiting means initialization is only awaited when a manager exists.
        if (remoteSystemsManager != null
            && await remoteSystemsManager.InitializeIfNeededAsync() == RemoteSystemsManagerState.Initialized)
        {
            // Only the first system with this id is used; any other match is ignored.
            var remoteSystem = remoteSystemsManager.RemoteSystems.FirstOrDefault(system => system.PersistentSystemId == remoteSystemPersistentId);
            if (remoteSystem != null)
            {
                try
                {
                    await remoteSystemsManager.UnregisterSystemAsync(remoteSystem);
                }
                catch (RegistrationException ex)
                {
                    // The dialog title is formatted with the hostname so the user can see which
                    // system failed.
                    if (!ex.Message.IsNullOrEmpty())
                    {
                        NIMessageBox.Show(ex.Message, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SkylineUnregistrationErrorDialogTitle, remoteSystem.Hostname), NIMessageBoxButton.OK);
                    }
                    else
                    {
                        // This logs the failure because there is no message text to show in a
                        // dialog.
                        Log.ReportErrorInternal(2221805166u, "Failed to unregister remote system " + remoteSystem.Hostname);
                    }
                }
            }
        }
    }
}
}
