using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Presents conflicts that are found during attempts to attach to remote targets.
    /// </summary>
    internal interface IConflictPresenter
    {
        /// <summary>
        /// Displays a dialog letting the user know that there is a conflict and that the conflict must be resolved
        /// in order to proceed. Returns the resolution option chosen by the user.
        /// </summary>
        /// <param name="conflictType">The <see cref="ConflictType"/> that the user is being asked to resolve.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The selected resolution option by user.</returns>
        Task<ConflictResolutionOption> ShowConflictDialogAsync(ConflictType conflictType,
            CompileCancellationToken cancellationToken);

        /// <summary>
        /// Closes the conflict dialog. This is a best effort technique meant to clean up the UI, and is not
        /// meant to enforce errors in any way.
        /// </summary>
        void ClearDisplayedConflictDialog();

        /// <summary>
        /// This generates an <see cref="IDisposable"/> object that will, until disposed, ensure that the user interface
        /// is put into a disabled state. This is done by generating modal two-button dialogs with the specified content.
        /// </summary>
        /// <param name="resolutionOption">The action that this is supposed to present to the user.</param>
        /// <returns>An <see cref="IDisposable"/> scoping object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "This is an [internal] interface and not used on the Native side.")]
        IDisposable TemporarilyDisableInteractivity(ConflictResolutionOption resolutionOption);

        /// <summary>
        /// Displays an error dialog if an exception has occurred during pull sync.
        /// </summary>
        /// <param name="exception">The exception that need to be displayed.</param>
        Task ShowExceptionDialogAsync(Exception exception);
    }
}
