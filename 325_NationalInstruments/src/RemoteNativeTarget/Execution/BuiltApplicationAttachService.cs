/*
 * Tracks debug sessions for built applications. AttachAsync picks or creates a DebugSessionManager
 * for an identifier, shares one in-flight attach task among repeated calls with the same
 * identifier, and records the resulting debug target against its manager. The abort paths and
 * project close take entries out of that map and abort their sessions. Both dictionaries are
 * unsynchronized, and the thread check only logs, so correct state relies on UI-thread callers.
 * The exception type at the end formats a localized mismatch message around a component debug
 * file's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Service that handles the attachment and abortion of <see cref="ITargetScopeService"/> for debug.
    /// </summary>
    internal class BuiltApplicationAttachService : EnvoyService, IBuiltApplicationAttachService
    {
        /// <summary>
        /// Holds one entry per debug target returned by a completed attach. Several targets may
        /// share one manager, and an entry leaves only through an abort path or project close.
        /// </summary>
        private readonly IDictionary<ITargetScopeService, DebugSessionManager> _debugSessionManagerMap =
            new Dictionary<ITargetScopeService, DebugSessionManager>();
        /// <summary>
        /// Holds only attaches still in flight. The DisposeAction in AttachAsync removes the entry
        /// whether the attach succeeds, throws or is cancelled.
        /// </summary>
        private readonly IDictionary<NativeDebugAttachableIdentifier, Task<ITargetScopeService>> _debugAttachmentTasks =
            new Dictionary<NativeDebugAttachableIdentifier, Task<ITargetScopeService>>();

        /// <inheritdoc />
        public async Task<ITargetScopeService> AttachAsync(
            DebugAttachableIdentifier debugAttachableIdentifier,
            CompileCancellationToken cancellationToken)
        {
            // A call from another thread is logged but still proceeds.
            AssertCalledFromUIThread(nameof(AttachAsync));

            if (Project.IsClosing)
            {
                throw new ShutdownException();
            }

            // Any identifier that is not a NativeDebugAttachableIdentifier makes this cast throw
            // InvalidCastException before anything is recorded.
            var nativeDebugAttachableIdentifier = (NativeDebugAttachableIdentifier)debugAttachableIdentifier;
            // Since we allow retries when deploying to the built application, we don't want to start multiple debug sessions
            // manager attachment for the same attachable identifier, since that might cause duplicated debug sessions.
            if (_debugAttachmentTasks.TryGetValue(nativeDebugAttachableIdentifier, out var ongoingAttachmentTask))
            {
                // A repeated call awaits the same task. It gets the same debug target, or the same
                // exception, and no second manager is created.
                return await ongoingAttachmentTask;
            }

            // Removal on exit means a failed or cancelled attach leaves no entry, so a later retry
            // with the same identifier starts a fresh attach.
            using (new DisposeAction(() => _debugAttachmentTasks.Remove(nativeDebugAttachableIdentifier)))
            {
                var debugSession = GetOrCreateDebugSessionManager(nativeDebugAttachableIdentifier);

                // The task is stored before it is awaited, so a re-entrant call made during the
                // await finds it in the dictionary.
                var attachmentTask = debugSession.AttachAsync(nativeDebugAttachableIdentifier, cancellationToken);
                _debugAttachmentTasks[nativeDebugAttachableIdentifier] = attachmentTask;
                var debugTarget = await attachmentTask;

                // When a launched application reuses a group's manager, the new target is mapped
                // to that same manager.
                _debugSessionManagerMap[debugTarget] = debugSession;
                return debugTarget;
            }
        }

        private DebugSessionManager GetOrCreateDebugSessionManager(NativeDebugAttachableIdentifier debugAttachableIdentifier)
        {
            // Launched identifiers go through the debugging-group lookup, which may reuse a
            // tracked manager. Other identifiers always get a new manager after a duplicate check
            // that only logs.
            if (debugAttachableIdentifier is LaunchedDebugAttachableIdentifier launchedDebugAttachableIdentifier)
            {
                return GetOrCreateDebugSessionManager(launchedDebugAttachableIdentifier.OriginalApplicationEnvoy);
            }

            AssertNoDuplicatedDebugSessionManager(debugAttachableIdentifier);
            return new DebugSessionManager(Project);
        }

        /// <inheritdoc />
        public async Task AbortDebugSessionAsync(ITargetScopeService debugTarget)
        {
            AssertCalledFromUIThread(nameof(AbortDebugSessionAsync));
            
            if (Project.IsClosing)
            {
                throw new ShutdownException();
            }

            // A target that fails the debug-target check throws here, before the map is consulted.
            if (debugTarget == null || !debugTarget.Envoy.IsDebugTarget())
            {
                throw new ArgumentException("Debug target envoy expected. The input is null or not a debug target envoy.");
            }

            // An unknown target is only logged, and there is no session to abort.
            if (!_debugSessionManagerMap.TryGetValue(debugTarget, out var debugSessionManager))
            {
                var message = $"Trying to abort the debug session with an unexpected debug target {debugTarget}." +
                    $" All debug target should have been tracked by {nameof(_debugSessionManagerMap)}, but the given debug target is not found.";
                Log.ReportError(2549111930u, message);
                return;
            }
            await debugSessionManager.AbortDebugSessionAsync();
            // The entry is removed only after the abort completes, so an abort that throws leaves
            // its target tracked.
            _debugSessionManagerMap.Remove(debugTarget);
        }

        /// <inheritdoc />
        public bool IsAttachedAndDebugging => _debugSessionManagerMap.Any();

        /// <inheritdoc />
        public async Task AbortAllDebugSessionsAsync()
        {
            // As at project close: the tracked sessions are taken out first, then each is aborted.
            var debugSessionManagers = _debugSessionManagerMap.Values.ToList();
            // The map is cleared before the first await, so a failing abort leaves no stale
            // entries. The loop runs over the copied list and is unaffected by later changes to
            // the map.
            _debugSessionManagerMap.Clear();
            foreach (var debugSessionManager in debugSessionManagers)
            {
                await debugSessionManager.AbortDebugSessionAsync();
            }
        }

        /// <inheritdoc />
        protected override async Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            // The pairs are copied before clearing, so each tracked manager is aborted once per
            // target that maps to it.
            var executedSessionManagerMap = _debugSessionManagerMap.ToList();
            _debugSessionManagerMap.Clear();

            foreach (var debugSessionManagerMapKeyValuePair in executedSessionManagerMap)
            {
                await debugSessionManagerMapKeyValuePair.Value.AbortDebugSessionAsync();
            }

            // The map was emptied before the aborts, so this reports only entries added while
            // those aborts were awaited, for example by an attach that completed meanwhile.
            if (_debugSessionManagerMap.Any())
            {
                Log.ReportError(317094250u, "Not all debug session aborted!");
            }

            await base.OnProjectCloseAsync(associatedEnvoy);
        }

        private void AssertNoDuplicatedDebugSessionManager(NativeDebugAttachableIdentifier debugAttachableIdentifier)
        {
            // This uses reference equality, so an equal but distinct identifier instance does not
            // count as a duplicate. A match is only logged and does not stop a new manager from
            // being created.
            var sessionAlreadyExist = _debugSessionManagerMap
                .Values
                .Any(d => ReferenceEquals(d.DebugAttachableIdentifier, debugAttachableIdentifier));
            if (sessionAlreadyExist)
            {
                Log.ReportError(2891278355u, $"The current UX workflow does not support attaching while the debug session still exists. The debug session should have been deleted immediately when detaching from the built application. Debug service: {debugAttachableIdentifier.DebugServiceName}");
            }
        }

        private void AssertCalledFromUIThread(string methodName)
        {
            if (!Host.CheckAccess())
            {
                // The message carries the managed thread id of the offending caller.
                Log.ReportError(4037018490u, $"Calling {methodName} on a non-UI thread is not currently supported. Calling thread id: {System.Threading.Thread.CurrentThread.ManagedThreadId}");
            }
        }

        /// <summary>
        /// Without a linked debugging-group scope a new manager is created. If the scope exists but
        /// is untracked, it is logged and a new manager is created.
        /// </summary>
        private DebugSessionManager GetOrCreateDebugSessionManager(Envoy originalApplicationEnvoy)
        {
            var debuggableEnvoyInDebuggingGroup = originalApplicationEnvoy.GetLinkedEnvoyInDebuggingGroup();
            // With no linked envoy in a debugging group the scope is null, and a new, untracked
            // manager is returned.
            var trueTargetScope = debuggableEnvoyInDebuggingGroup?.GetOwningTrueTargetScope();
            if (trueTargetScope == null)
            {
                return new DebugSessionManager(Project);
            }

            // The owning scope is used as a debug-target key, so a manager is reused only when an
            // earlier attach returned that scope as its target.
            if (!_debugSessionManagerMap.TryGetValue(trueTargetScope, out var debugSessionManager))
            {
                Log.ReportError(3633308713u, $"Cannot find debug target {trueTargetScope} of application {originalApplicationEnvoy} in {nameof(_debugSessionManagerMap)}.");
                debugSessionManager = new DebugSessionManager(Project);
            }
            return debugSessionManager;
        }
    }

    /// <summary>
    /// Exception caused by an detected incompatibility between expected and actual contents of a component debug file
    /// </summary>
    [Serializable]
    internal class ComponentDebugFileMismatchException : UserVisibleException
    {
        private ComponentDebugFileMismatchException() { }

        /// <summary>
        /// Constructs a <see cref="ComponentDebugFileMismatchException"/> for the given component debug file
        /// </summary>
        /// <param name="componentDebugFile">Mismatched component debug file</param>
        public ComponentDebugFileMismatchException(ComponentDebugFile componentDebugFile)
            : this(GetUserVisibleMessage(componentDebugFile))
        { }

        /// <summary>
        /// Constructs a <see cref="ComponentDebugFileMismatchException"/> with the given localized message
        /// </summary>
        public ComponentDebugFileMismatchException(string localizedMessage)
            : base(localizedMessage)
        { }

        /// <summary>
        /// Constructs a <see cref="ComponentDebugFileMismatchException"/> with the given localized message and inner exception.
        /// </summary>
        public ComponentDebugFileMismatchException(string localizedMessage,
                                                   Exception innerException)
            : base(localizedMessage,
                   innerException)
        { }

        /// <summary>
        /// Serialization required constructor for ComponentDebugFileMismatchException.
        /// </summary>
        protected ComponentDebugFileMismatchException(System.Runtime.Serialization.SerializationInfo info,
                                                      System.Runtime.Serialization.StreamingContext context)
            : base(info,
                   context)
        { }

        private static string GetUserVisibleMessage(ComponentDebugFile componentDebugFile)
        {
            // The localized template is formatted with the current culture, and only the component
            // name is substituted.
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                NationalInstruments.Restricted.RemoteNativeTarget.Resources.LocalizedStrings.DebugFileMismatchWhenAttachingDebuggerMessage,
                componentDebugFile.ComponentName);
        }
    }
}
