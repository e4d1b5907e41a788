using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    /// <summary>
    /// Locks document based on the interactive session state.
    /// </summary>
    internal class RemoteDocumentLockService : EnvoyService,
        ILockDocument,
        INotifyPropertyChanged,
        IExecutionCommandsAvailability,
        IRemoteExecutionStateCacheService
    {
        /// <summary>
        /// Guards both sets; events can arrive on threads other than the UI thread.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Locked while at least one registered session is unstable.
        /// </summary>
        private readonly HashSet<IInteractiveSessionStateService> _unstableSessionServices =
            new HashSet<IInteractiveSessionStateService>();

        /// <summary>
        /// Sessions whose state events are currently handled; a duplicate registration is logged.
        /// </summary>
        private readonly HashSet<IInteractiveSessionStateService> _registeredSessionServices =
            new HashSet<IInteractiveSessionStateService>();

        public RemoteDocumentLockService() { }

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            var sessionStateService = associatedEnvoy.QueryInheritedService<IInteractiveSessionStateService>().FirstOrDefault();
            
            if (sessionStateService != null)
            {
                RegisterSessionService(sessionStateService);
            }
        }

        private void RegisterSessionService(IInteractiveSessionStateService sessionService)
        {
            // First register the session. Theoretically, it is possible for an event to
            // fire between registering and checking the state of the session. To avoid
            // handling the new state of the session in two places (in the event handler
            // and here), we register the session first to make sure we don't miss any
            // state changes
            bool wasAdded;
            bool didExcludeSelectiveExecution = false;
            lock (_lock)
            {
                wasAdded = _registeredSessionServices.Add(sessionService);
                // The state is checked under the same lock as the subscription, so a change cannot
                // be counted twice.
                if (sessionService.CurrentInteractiveSessionState == InteractiveSessionState.Unstable)
                {
                    didExcludeSelectiveExecution = AddSessionToUnstableSessions(sessionService);
                }
                sessionService.InteractiveSessionStateChanged += OnInteractiveSessionStateChanged;
            }

            // The property change is raised outside the lock to avoid running handlers while
            // holding it.
            if (didExcludeSelectiveExecution)
            {
                OnIsLockedChanged();
            }

            if (!wasAdded)
            {
                // This means that the target registered for a session twice.
                // We should always have one session per target
                Log.ReportErrorInternal(1994125241, "Each session service in a linked VI group should be unique");
            }
        }

        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            var interactiveSessionStateService = associatedEnvoy.QueryInheritedService<IInteractiveSessionStateService>().FirstOrDefault();
           
            if (interactiveSessionStateService != null)
            {
                // We only have one session service per target, so we can directly unregister
                UnregisterSessionService(interactiveSessionStateService);
            }

            base.OnDetaching(associatedEnvoy);
        }

        private void UnregisterSessionService(IInteractiveSessionStateService sessionService)
        {
            // First make sure we stop receiving updates before unregistering
            // this will make sure we don't miss any updates
            bool wasRemoved, didIncludeSelectiveExecution;
            // The handler is removed under the lock so no event can add the session back after its
            // removal.
            lock (_lock)
            {
                wasRemoved = _registeredSessionServices.Remove(sessionService);
                sessionService.InteractiveSessionStateChanged -= OnInteractiveSessionStateChanged;
                didIncludeSelectiveExecution = RemoveSessionFromUnstableSessions(sessionService);
            }

            if (didIncludeSelectiveExecution)
            {
                OnIsLockedChanged();
            }

            if (!wasRemoved)
            {
                Log.ReportErrorInternal(1084012528, "Session service should have been registered");
            }
        }

        private void OnInteractiveSessionStateChanged(object sender, InteractiveSessionStateChangedEventArgs args)
        {
            bool isLockedChanged = false;
            lock (_lock)
            {
                // Events from sessions that are not registered, such as late events after
                // unregistering, are ignored.
                if (!_registeredSessionServices.Contains(args.SessionStateService))
                {
                    // This should not happen because we register the event before
                    // checking the current session state.
                    return;
                }

                // If we go from stable->unstable then we have to exclude this VI from
                // selective execution.
                if (args.NewState == InteractiveSessionState.Unstable
                    && args.OldState != InteractiveSessionState.Unstable)
                {
                    isLockedChanged = AddSessionToUnstableSessions(args.SessionStateService);
                }
                // unstable->stable means that it no longer has to be excluded
                else if (args.OldState == InteractiveSessionState.Unstable
                         && args.NewState != InteractiveSessionState.Unstable)
                {
                    isLockedChanged = RemoveSessionFromUnstableSessions(args.SessionStateService);
                }
            }

            if (isLockedChanged)
            {
                OnIsLockedChanged();
            }
        }

        /// <summary>
        /// Returns true only when the locked state flips, for example when the set size goes from 0
        /// to 1.
        /// </summary>
        private bool AddSessionToUnstableSessions(IInteractiveSessionStateService sessionService)
        {
            // We have 0, now we have at least one unstable session
            return _unstableSessionServices.Add(sessionService) && _unstableSessionServices.Count == 1;
        }

        /// <summary>
        /// Returns true only when the last unstable session leaves, for example when the size goes
        /// from 1 to 0.
        /// </summary>
        private bool RemoveSessionFromUnstableSessions(IInteractiveSessionStateService sessionService)
        {
            // No longer have any unstable services
            return _unstableSessionServices.Remove(sessionService) && _unstableSessionServices.Count == 0;
        }

        #region ILockDocument

        public bool CanDeleteLockedDocument => !IsLocked;
        public bool CanRenameLockedDocument => !IsLocked;
        public bool CanMoveLockedDocument => !IsLocked;
        /// <summary>
        /// Read without the lock; a reader may see a value one change behind until the notification
        /// arrives.
        /// </summary>
        public bool IsLocked => _unstableSessionServices.Count != 0;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnIsLockedChanged()
        {
            if (PropertyChanged != null)
            {
                var dispatcher = Host;
                // The notification must reach listeners on the UI thread, so it is posted there
                // when raised on another thread.
                if (dispatcher.Dispatcher.CheckAccess())
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLocked)));
                }
                else
                {
                    dispatcher.BeginInvoke(new Action(() => OnIsLockedChanged()), nameof(OnIsLockedChanged));
                }
            }
        }

        #endregion

        public bool CanExecuteExecutionCommands(Envoy envoy)
        {
            // Envoys without a session service are never blocked from execution.
            var serviceForEnvoy = envoy.QueryInheritedService<IInteractiveSessionStateService>().FirstOrDefault();
            if (serviceForEnvoy == null)
            {
                return true;
            }

            lock (_lock)
            {
                // Execution is blocked only for envoys whose own session is unstable, not for
                // every unstable session.
                return !_unstableSessionServices.Contains(serviceForEnvoy);
            }
        }

        public ISimpleExecutionState LastKnownSimpleExecutionState { get; private set; }
    }
}
