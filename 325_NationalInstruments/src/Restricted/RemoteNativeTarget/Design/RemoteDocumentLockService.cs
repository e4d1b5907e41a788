/*
 * Locks a VI document on a remote execution target or a built-application debug target while the
 * interactive session is unstable and execution is reserved. While it is locked, delete, rename,
 * move, execution commands, debugging commands and keeping wire values are all refused. The
 * factory binds only when the envoy's owning true target scope is one of those two kinds. The
 * service subscribes to session state changes when it attaches and unsubscribes when it detaches.
 * Changes to IsLocked raise PropertyChanged on the host dispatcher thread. Locking also stores the
 * master executable's execution state at that moment.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [ProvidedInterface(typeof(IDebuggingCommandsAvailability))]
    [ProvidedInterface(typeof(IExecutionCommandsAvailability))]
    [ProvidedInterface(typeof(IRemoteExecutionStateCacheService))]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    public sealed class RemoteDocumentLockServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteDocumentLockService();
        }

        /// <summary>
        /// Refuses to bind when the envoy has no owning true target scope.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            var owningTrueTargetScope = envoy.GetOwningTrueTargetScope();
            if (owningTrueTargetScope == null)
            {
                return false;
            }

            return IsRemoteNativeTarget(owningTrueTargetScope) ||
                   BuiltApplicationDebugTargetUtilities.IsDebugTarget(owningTrueTargetScope);
        }

        private bool IsRemoteNativeTarget(ITargetScopeService targetScope)
        {
            // A scope counts as remote native when its envoy carries the RemoteExecutionTarget
            // binding keyword.
            return targetScope.Envoy.BindingKeywords.Any(keyword => keyword.Equals((BindingKeyword)"RemoteExecutionTarget"));
        }
    }

    internal class RemoteDocumentLockService : EnvoyService, ILockDocument, INotifyPropertyChanged, IExecutionCommandsAvailability,
        IDebuggingCommandsAvailability, IRemoteExecutionStateCacheService
    {
        /// <summary>
        /// The factory uses this constructor; the services are filled in later by OnAttached.
        /// </summary>
        public RemoteDocumentLockService()
        {
        }

        /// <summary>
        /// Takes the services directly and subscribes at once, without waiting for OnAttached.
        /// </summary>
        protected RemoteDocumentLockService(IExecutionService executionService,
            IInteractiveSessionStateService interactiveSessionStateService)
        {
            _executionService = executionService;
            _interactiveSessionStateService = interactiveSessionStateService;
            _interactiveSessionStateService.InteractiveSessionStateChanged += OnInteractiveSessionStateChanged;
        }

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // The execution service must be on this envoy itself, while the session state service
            // may come from an ancestor, because it is queried as inherited.
            _executionService = AssociatedEnvoy.QueryService<IExecutionService>().First();
            _interactiveSessionStateService = associatedEnvoy.QueryInheritedService<IInteractiveSessionStateService>().First();
            _interactiveSessionStateService.InteractiveSessionStateChanged += OnInteractiveSessionStateChanged;
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribes before clearing the fields, so no later state change reaches a handler
            // whose services are null.
            _interactiveSessionStateService.InteractiveSessionStateChanged -= OnInteractiveSessionStateChanged;
            _interactiveSessionStateService = null;
            _executionService = null;
            
            base.OnDetach(associatedEnvoy);
        }

        protected void OnInteractiveSessionStateChanged(object sender, InteractiveSessionStateChangedArgs args)
        {
            try
            {
                // Only UnstableAndAlertShown can lock, and only while execution is reserved; every
                // other state unlocks. An unstable state without a reservation leaves IsLocked as
                // it is.
                if (args.NewState == InteractiveSessionState.UnstableAndAlertShown)
                {
                    if (_executionService.IsReserved)
                    {
                        IsLocked = true;
                        // Becomes null when there is no master executable.
                        LastKnownSimpleExecutionState = _executionService.MasterExecutable?.CurrentSimpleExecutionState;
                    }
                }
                else
                {
                    IsLocked = false;
                }
            }
            catch (OperationCanceledException)
            {
                // Workaround for CAR 749153. We may refactor this to better
                // satisfy cross-object consistency.
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool CanDeleteLockedDocument => !IsLocked;
        public bool CanRenameLockedDocument => !IsLocked;
        public bool CanMoveLockedDocument => !IsLocked;

        public bool IsLocked
        {
            get { return _isLocked; } 
            private set
            {
                // Notifies only on a real change, so repeated unlocks raise nothing.
                if (_isLocked != value)
                {
                    _isLocked = value;
                    OnIsLockedChanged();
                }
            }
        }

        private void OnIsLockedChanged()
        {
            // Does nothing when there are no subscribers.
            if(PropertyChanged != null)
            {
                var dispatcher = GetAssociatedEnvoyIfAttached().Host.Dispatcher;
                if (dispatcher.CheckAccess())
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLocked")); 
                }
                else
                {
                    // Posts itself back to the host dispatcher when called off its thread; the
                    // retry checks PropertyChanged again there.
                    GetAssociatedEnvoyIfAttached().Host.BeginInvoke(new Action(OnIsLockedChanged), "OnIsLockedChanged");
                }
            }
        }

        public ISimpleExecutionState LastKnownSimpleExecutionState { get; private set; }

        /// <summary>
        /// A mismatched envoy is only logged; the answer still depends only on IsLocked.
        /// </summary>
        public bool CanExecuteExecutionCommands(Envoy envoy)
        {
            // There are situations that one RDLS is attached to two Envoys at the same time.
            // For example, if a huge file is split into two sub-files, two File Envoys will be attached to the same RDLS.
            if (AssociatedEnvoy != envoy)
            {
                Log.ReportErrorInternal(1013197771,
                    $"The envoy is not what we expected. expecting {AssociatedEnvoy.Name}, but we got {envoy.Name}");
            }

            return !IsLocked;
        }

        public bool CanExecuteDebuggingCommands(object sender, object commandParameter, DocumentEditSite editSite)
        {
            // Both overloads reduce to the document or flag's envoy and share the same lock check.
            return CanExecuteDebuggingCommandsCore(editSite.ActiveDocument.Envoy);
        }

        public bool CanExecuteDebuggingCommands(DiagramFlag diagramFlag)
        {
            return CanExecuteDebuggingCommandsCore(diagramFlag.Envoy);
        }

        bool CanExecuteDebuggingCommandsCore(Envoy envoy)
        {
            // There are situations that one RDLS is attached to two Envoys at the same time.
            // For example, if a huge file is split into two sub-files, two File Envoys will be attached to the same RDLS.
            if (AssociatedEnvoy != envoy)
            {
                Log.ReportErrorInternal(3712677495,
                    $"The envoy is not what we expected. expecting {AssociatedEnvoy.Name}, but we got {envoy.Name}");
            }

            return !IsLocked;
        }

        public bool CanRetainWireValues()
        {
            return !IsLocked;
        }

        private IExecutionService _executionService;
        private IInteractiveSessionStateService _interactiveSessionStateService;
        private bool _isLocked;
    }
}
