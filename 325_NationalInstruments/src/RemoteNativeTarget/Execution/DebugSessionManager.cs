/*
 * Runs one debug attach session for a project: AttachAsync schedules the attach as a UI activity,
 * and AbortDebugSessionAsync cancels it and tears it down. The attach builds a service container,
 * connects to the debug service, loads the application onto the debug target and begins the
 * attach, under a token linked to the caller's token, an internal abort token and the attachable's
 * exit. A failed attach disposes everything it created, and an abort waits for the attach task
 * before detaching.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;
using Resources = NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    internal class DebugSessionManager
    {
        public DebugSessionManager(Project project)
        {
            _project = project;
        }

        public NativeDebugAttachableIdentifier DebugAttachableIdentifier { get; private set; }

        /// <summary>
        /// Stores the identifier and the scheduled task so that AbortDebugSessionAsync can later
        /// wait on this attach.
        /// </summary>
        public Task<ITargetScopeService> AttachAsync(NativeDebugAttachableIdentifier debugAttachableIdentifier, CompileCancellationToken cancellationToken)
        {
            DebugAttachableIdentifier = debugAttachableIdentifier;

            _attachTask = _project.ScheduledActivityManager.RunUIActivityAsync("Attach to debug attachable",
                () => AttachCoreAsync(DebugAttachableIdentifier, cancellationToken));
            return _attachTask;
        }

        private async Task<ITargetScopeService> AttachCoreAsync(NativeDebugAttachableIdentifier debugAttachableIdentifier, CompileCancellationToken cancellationToken)
        {
            _debugAttachmentServiceContainer = debugAttachableIdentifier.CreateServiceContainer(_project);

            // Cancels its token as soon as the attachable exits, so a process dying mid-attach
            // interrupts the awaits below.
            var attachableExitedTokenSource = new AttachableTerminatedCancellationTokenSource(_debugAttachmentServiceContainer.DebugAttachable);
            _internalCancellationTokenSource = new CancellationTokenSource<CompileCancellationToken>();
            // Any one of three sources cancels the attach: an abort, the caller, or the attachable
            // exiting.
            var linkedCancellationToken = CompileCancellationToken.CreateNewSource(_internalCancellationTokenSource.Token, cancellationToken, attachableExitedTokenSource.Token).Token;
            var attachmentSuccessful = false;
            try
            {
                await _debugAttachmentServiceContainer.ConnectToDebugServiceAsync(debugAttachableIdentifier.DebugServiceName.ServiceName, linkedCancellationToken);

                // An application already loaded by an earlier session is reused rather than loaded
                // again.
                if (_debugTargetLoadedApplication == null)
                {
                    _debugTargetLoadedApplication = await _debugAttachmentServiceContainer.DebugTargetApplicationLoader.LoadApplicationOntoDebugTargetAsync(_debugAttachmentServiceContainer, linkedCancellationToken);
                }

                var attachService = _debugAttachmentServiceContainer.ApplicationAttachDebugService;
                try
                {
                    await attachService.BeginAttachAsync(linkedCancellationToken);
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    // Detaching uses a non-cancellable token so that cleanup still runs when the
                    // attach failed because of cancellation.
                    await attachService.DetachAsync(CompileCancellationToken.NonCancellableToken);
                    throw;
                }

                attachmentSuccessful = true;
                return _debugAttachmentServiceContainer.DebugTargetScope;
            }
            catch (OperationCanceledException)
            {
                // Turns a cancellation into a user-visible termination error only when neither the
                // caller nor an abort caused it and the attachable has in fact exited.
                if (HasAttachableExitedUnexpectedly(_debugAttachmentServiceContainer.DebugAttachable, cancellationToken))
                {
                    ThrowAttachableTerminatedUnexpectedlyException();
                }

                throw;
            }
            catch (FailedToDebugApplicationException)
            {
                throw;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                throw new FailedToDebugApplicationException("Failed to attach to built application", e);
            }
            finally
            {
                attachableExitedTokenSource.Dispose();
                // On any failure the loaded application and container are released and nulled,
                // which is why the abort path checks them for null afterwards.
                if (!attachmentSuccessful)
                {
                    _debugTargetLoadedApplication?.Dispose();
                    _debugTargetLoadedApplication = null;

                    _debugAttachmentServiceContainer.Dispose();
                    _debugAttachmentServiceContainer = null;
                }
            }
        }

        private static void ThrowAttachableTerminatedUnexpectedlyException()
        {
            throw new FailedToDebugApplicationException("process terminated unexpectedly",
                (new UserVisibleException(Restricted.RemoteNativeTarget.Resources.LocalizedStrings.BuiltApplicationProcessTerminatedUnexpectedly)));
        }

        /// <summary>
        /// Returns false for a null attachable and whenever the cancellation was requested
        /// deliberately, so only an unexplained exit counts.
        /// </summary>
        private bool HasAttachableExitedUnexpectedly(IDebugAttachable attachable, CompileCancellationToken callerCancellationToken)
        {
            if (attachable is null)
            {
                return false;
            }

            if (callerCancellationToken.IsCancellationRequested || _internalCancellationTokenSource.Token.IsCancellationRequested)
            {
                return false;
            }

            return attachable.HasExited;
        }

        /// <summary>
        /// Aborts the debug session.
        /// </summary>
        /// <returns>
        /// A task representing the asynchronous operation of aborting the debug session.
        /// </returns>
        public async Task AbortDebugSessionAsync()
        {
            // Skips work when no attach has ever started, because the internal source is created
            // inside AttachCoreAsync, or when an abort has already cancelled it; the source is
            // never reset, so repeat calls return at once.
            if (NotAttachedToBuiltApplication() || AbortDebuggingSessionInProgress())
            {
                return;
            }

            // Cancelling makes an in-progress attach fail through its linked token; its own
            // finally block then cleans up.
            _internalCancellationTokenSource.Cancel();

            await WaitForAttachTaskToCompleteAsync();

            if (_debugTargetLoadedApplication != null)
            {
                // Both fields are still set only when the attach succeeded, so a live session is
                // detached before the container is disposed.
                await _debugAttachmentServiceContainer.ApplicationAttachDebugService.DetachAsync(CompileCancellationToken.NonCancellableToken);

                _debugTargetLoadedApplication.Dispose();
                _debugTargetLoadedApplication = null;
            }
            _debugAttachmentServiceContainer?.Dispose();
            _debugAttachmentServiceContainer = null;
        }

        /// <summary>
        /// WhenAny on the single task completes when the attach ends without rethrowing its fault
        /// or cancellation, so the abort never fails because the attach failed.
        /// </summary>
        private Task WaitForAttachTaskToCompleteAsync()
        {
            return Task.WhenAny(_attachTask);
        }

        private bool AbortDebuggingSessionInProgress()
        {
            return _internalCancellationTokenSource?.IsCancellationRequested ?? false;
        }

        private bool NotAttachedToBuiltApplication()
        {
            return _internalCancellationTokenSource is null;
        }

        private readonly Project _project;

        private DebugAttachmentServiceContainer _debugAttachmentServiceContainer;
        private IDisposable _debugTargetLoadedApplication;

        private CancellationTokenSource<CompileCancellationToken> _internalCancellationTokenSource;
        private Task<ITargetScopeService> _attachTask;

        /// <summary>
        /// Turns the attachable's Exited event into a cancellation token and unsubscribes from the
        /// event when it fires or when disposed.
        /// </summary>
        private class AttachableTerminatedCancellationTokenSource : Disposable
        {
            private readonly CancellationTokenSource<CompileCancellationToken> _cancellationTokenSource;
            private readonly IDebugAttachable _attachable;

            public AttachableTerminatedCancellationTokenSource(IDebugAttachable attachable)
            {
                _cancellationTokenSource = new CancellationTokenSource<CompileCancellationToken>();

                _attachable = attachable;
                attachable.Exited += OnExited;
                // Subscribing first and then checking HasExited means an exit that happened before
                // construction still cancels the token.
                if (attachable.HasExited)
                {
                    OnExited(this, EventArgs.Empty);
                }
            }

            public CompileCancellationToken Token => _cancellationTokenSource.Token;

            protected override void DisposeManagedResources()
            {
                _attachable.Exited -= OnExited;

                base.DisposeManagedResources();
            }

            /// <summary>
            /// Unsubscribes after the first exit, so later events do not cancel the token again.
            /// </summary>
            private void OnExited(object sender, EventArgs e)
            {
                _cancellationTokenSource.Cancel();
                _attachable.Exited -= OnExited;
            }
        }
    }
}
