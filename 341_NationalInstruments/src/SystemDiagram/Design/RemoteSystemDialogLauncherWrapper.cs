/*
 * Launches one of three remote-system dialogs (software management, disk format or firmware
 * update) for one target system. If the dialog is then hidden while it waits for input or runs an
 * operation, its changing state is mirrored as an alert in every open system diagram document that
 * has an alert manager, until the dialog closes. The public Create overloads resolve services from
 * the composition host and access information. LaunchDialogWithAlertAsync then launches the dialog
 * and hands off to a monitor loop, which awaits each state change, replaces the alerts, and tells
 * a per-wrapper tracker when to begin or end a system operation record. The alert commands either
 * reopen the hidden dialog or clean up a succeeded operation. The mutable fields _dialogType and
 * _dialogState are shared by all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides a wrapper around <see cref="IRemoteSystemDialogLauncher"/> that launches non-modal dialogs with corresponding alerts.
    /// </summary>
    public class RemoteSystemDialogLauncherWrapper
    {
        /// <summary>
        /// One alert ID per dialog type. AlertId picks one, and together with the persistent system
        /// ID it identifies the alert to add or remove in each alert manager.
        /// </summary>
        internal static readonly Guid ManageSoftwareDialogAlertId = new Guid("{98A7514C-A6B7-47C1-A7EE-C8343BE2D3CE}");
        internal static readonly Guid FormatDialogAlertId = new Guid("{A72B206E-B937-4043-8F01-3E936A584923}");
        internal static readonly Guid FirmwareDialogAlertId = new Guid("{65334CD5-5F86-45EB-ADE3-4559EF19931C}");

        private readonly IDocumentManager _documentManager;
        private readonly IScheduledActivityManager _activityManager;
        private readonly IRemoteSystemDialogLauncher _launcher;
        private readonly IRemoteSystemOperationStateQuery _stateQuery;
        private readonly RemoteSystemDialogOperationTracker _operationTracker;

        private readonly IRemoteSystemAccessInformation _accessInformation;
        private readonly string _persistentSystemId;

        /// <summary>
        /// Not readonly: a format-disk launch can switch this to ManageSoftware. From then on,
        /// AlertId, ShowHiddenDialogAsync and the cleanup command all act on the software dialog.
        /// </summary>
        private RemoteSystemDialogTypes _dialogType;

        /// <summary>
        /// Assigned by LaunchDialogWithAlertAsync and re-read by the monitor loop on every pass, so
        /// it must be set before monitoring starts.
        /// </summary>
        private MultistageDialogOperation _dialogState;

        /// <summary>
        /// Null when the wrapper was created from a persistent system ID alone. It is only passed
        /// on to FirmwareCommandContentModel.CreateIfSupported.
        /// </summary>
        private readonly ISystemModelContent _content;
        private readonly DocumentEditSite _editSite;

        internal RemoteSystemDialogLauncherWrapper(IDocumentManager documentManager,
            IScheduledActivityManager activityManager,
            IRemoteSystemDialogLauncher dialogLauncher,
            IRemoteSystemOperationStateQuery stateQuery,
            RemoteSystemDialogOperationTracker operationTracker,
            RemoteSystemDialogTypes dialogType,
            IRemoteSystemAccessInformation accessInformation,
            string persistentSystemId,
            ISystemModelContent diagramContent,
            DocumentEditSite editSite)
        {
            // Only ManageSoftware, FormatDisk and FirmwareUpdate pass. Any other value, including
            // a combination of flags, throws before any field is set.
            if (!IsDialogTypeSupported(dialogType))
            {
                throw new ArgumentException($"Launcher wrapper does not support {dialogType}", nameof(dialogType));
            }

            Verifier.VerifyArgumentIsNotNull(accessInformation, nameof(accessInformation));

            _documentManager = documentManager;
            _activityManager = activityManager;
            _launcher = dialogLauncher;
            _stateQuery = stateQuery;
            _operationTracker = operationTracker;
            _dialogType = dialogType;
            _accessInformation = accessInformation;
            _persistentSystemId = persistentSystemId;
            _content = diagramContent;
            _editSite = editSite;
        }

        /// <summary>
        /// Every wrapper gets its own new tracker, so tracking state is never shared between
        /// wrappers.
        /// </summary>
        private static RemoteSystemDialogLauncherWrapper Create(ICompositionHost host,
            RemoteSystemDialogTypes dialogType,
            IRemoteSystemAccessInformation accessInformation,
            string persistentSystemId,
            ISystemModelContent diagramContent,
            DocumentEditSite editSite)
        {
            return new RemoteSystemDialogLauncherWrapper(host.GetSharedExportedValue<IDocumentManager>(),
                host.GetSharedExportedValue<IScheduledActivityManager>(),
                host.GetSharedExportedValue<IRemoteSystemDialogLauncher>(),
                host.GetSharedExportedValue<IRemoteSystemOperationStateQuery>(),
                new RemoteSystemDialogOperationTracker(),
                dialogType,
                accessInformation,
                persistentSystemId,
                diagramContent,
                editSite);
        }

        /// <summary>
        /// Creates a new instance of <see cref="RemoteSystemDialogLauncherWrapper"/>.
        /// </summary>
        /// <param name="host">Composition host to obtain required dependencies.</param>
        /// <param name="dialogType">Dialog type to take over from/track. Must not be <c>null</c>.</param>
        /// <param name="accessInformation">Access information for the target RemoteSystem. Must not be <c>null</c>.</param>
        /// <param name="persistentSystemId">Persistent ID of target system. Must not be <c>null</c> or empty.</param>
        public static RemoteSystemDialogLauncherWrapper Create(ICompositionHost host,
            RemoteSystemDialogTypes dialogType,
            IRemoteSystemAccessInformation accessInformation,
            string persistentSystemId)
        {
            // No diagram content or edit site is available on this path, so the firmware model is
            // built from nulls.
            return Create(host, dialogType, accessInformation, persistentSystemId, null, null);
        }

        /// <summary>
        /// Derives the persistent ID and access information from the diagram content. If no
        /// controller is found for the content, GetAccessInformation throws ArgumentNullException.
        /// </summary>
        public static RemoteSystemDialogLauncherWrapper Create(ICompositionHost host,
            RemoteSystemDialogTypes dialogType,
            ISystemModelContent content,
            DocumentEditSite editSite)
        {
            string persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(content);
            ISystemModelContent controller = DiscoveredHardwareCollection.GetControllerOfSystem(content.Curator.Host.GetSharedExportedValue<IDiscoveryCatalog>(), content);
            IRemoteSystemAccessInformation accessInformation = GetAccessInformation(controller);

            return Create(host, dialogType, accessInformation, persistentSystemId, content, editSite);
        }

        private Guid AlertId
        {
            get
            {
                switch (_dialogType)
                {
                    case RemoteSystemDialogTypes.ManageSoftware:
                        return ManageSoftwareDialogAlertId;
                    case RemoteSystemDialogTypes.FormatDisk:
                        return FormatDialogAlertId;
                    case RemoteSystemDialogTypes.FirmwareUpdate:
                        return FirmwareDialogAlertId;
                    default:
                        return default(Guid);
                }
            }
        }

        /// <summary>
        /// Returns the operation that describes the dialog's final or hidden state. FirmwareUpdate
        /// shows nothing when no firmware model can be created, and then falls through to a Closed
        /// operation, so the caller adds no alert.
        /// </summary>
        private async Task<MultistageDialogOperation> LaunchSystemDialogAsync()
        {
            switch (_dialogType)
            {
                case RemoteSystemDialogTypes.ManageSoftware:
                    var firmwareCommandContentModel = FirmwareCommandContentModel.CreateIfSupported(_content, _editSite);
                    return await _launcher.LaunchManageSoftwareDialogAsync(_accessInformation, new ManageSoftwareDialogOptions
                    {
                        FirmwareModel = firmwareCommandContentModel
                    });
                case RemoteSystemDialogTypes.FormatDisk:
                    MultistageDialogOperation operation = await _launcher.LaunchFormatDiskDialogAsync(_accessInformation);
                    // A missing results service yields null, which the next line treats as false,
                    // so the format operation is returned unchanged.
                    bool? changeBaseSystemImageRequested = operation.QueryService<FormatDialogOperationResults>().FirstOrDefault()?.ChangeBaseSystemImageRequested;
                    if (changeBaseSystemImageRequested ?? false)
                    {
                        // Switch to software dialog, and reset _dialogType to best reflect which operation will be tracked from here
                        _dialogType = RemoteSystemDialogTypes.ManageSoftware;
                        // The software dialog opens on its base system image page. Its operation
                        // replaces the format operation as the one that is returned and monitored.
                        var model = FirmwareCommandContentModel.CreateIfSupported(_content, _editSite);
                        var softwareOptions = new ManageSoftwareDialogOptions { StartOnBaseSystemImagePage = true, FirmwareModel = model };
                        operation = await _launcher.LaunchManageSoftwareDialogAsync(_accessInformation, softwareOptions);
                    }
                    return operation;
                case RemoteSystemDialogTypes.FirmwareUpdate:
                    var firmwareContent = FirmwareCommandContentModel.CreateIfSupported(_content, _editSite);
                    if (firmwareContent != null)
                    {
                        return await _launcher.LaunchFirmwareUpdateDialogAsync(_accessInformation, firmwareContent);
                    }
                    break;
            }

            return new MultistageDialogOperation(MultistageDialogState.Closed);
        }

        /// <summary>
        /// Launches the system dialog and adds/updates an alert to correspond with its state while it is visible and any long running operations are continuing.
        /// </summary>
        public async Task LaunchDialogWithAlertAsync()
        {
            // Read before launching. When an operation of this type was already running for the
            // system, the method returns after the dialog, so no second monitor loop or duplicate
            // alert stream starts.
            bool wasAlreadyInProgress = _stateQuery.IsOperationInProgress(_dialogType, _accessInformation.Identifier);

            _dialogState = await LaunchSystemDialogAsync();

            // A dialog hidden while it waits for user input or runs an operation keeps an alert.
            // Dialogs that close or finish return without touching alerts.
            if (wasAlreadyInProgress
                || (_dialogState.State != MultistageDialogState.WaitingForUserInput
                    && _dialogState.State != MultistageDialogState.RunningShortOperation
                    && _dialogState.State != MultistageDialogState.RunningLongOperation))
            {
                return;
            }

            // Only reached when the dialog was hidden in the WaitingForUserInput,
            // RunningShortOperation or RunningLongOperation state.
            await MonitorDialogStateDuringLongOperationAsync();
        }

        private async Task MonitorDialogStateDuringLongOperationAsync()
        {
            // Moves to the UI context so that the alert and document updates in the loop run
            // there.
            await _activityManager.ContinueOnUI();

            // Disposing the handle ends any active system operation record when the loop exits,
            // including when an await throws.
            using (_operationTracker.BeginTrackingOperation(_dialogState))
            {
                while (_dialogState.State != MultistageDialogState.Closed)
                {
                    // Runs before each wait, so every intermediate state (for example, input
                    // wanted, then a long operation) is shown as it appears.
                    UpdateAlert(_dialogState);

                    // Wait for the dialog state to change before continuing.
                    await _dialogState.CurrentOperation;
                    // Begins tracking once the operation reports a registered system ID, and ends
                    // it when the state becomes Succeeded or Closed.
                    _operationTracker.UpdateOperationTracking(_dialogState);
                }
            }

            // If the operation is cancelled/closed, this is the final state.
            UpdateAlert(_dialogState);
        }

        /// <summary>
        /// Adds alert corresponding to a recently opened dialog's ongoing operation to a newly opened document's alert manager.
        /// </summary>
        /// <param name="document">Newly-opened document.</param>
        public void AddExistingAlertToNewDocument(Document document)
        {
            IRemoteSystemDialogStateProvider? stateProvider;
            // Only an operation of this wrapper's current dialog type on this system is looked up.
            // If none is found, or the document has no alert manager, nothing is added.
            if (_stateQuery.TryGetInProgressOperation(_dialogType, _accessInformation.Identifier, out stateProvider))
            {
                FilteredAlertManager? alertManager = document.QueryService<FilteredAlertManager>().FirstOrDefault();
                if (alertManager != null)
                {
                    CreateNewAlert(stateProvider.Operation, alertManager);
                }
            }
        }

        private void UpdateAlert(MultistageDialogOperation state)
        {
            // None and Closed leave no alert. Every other state, including Succeeded and Failed,
            // gets one.
            bool anyDialogStateExists = state.State != MultistageDialogState.None && state.State != MultistageDialogState.Closed;
            foreach (var systemDiagramDocument in OpenSystemDiagramDocuments)
            {
                var alertManager = systemDiagramDocument.QueryService<FilteredAlertManager>().FirstOrDefault();
                if (alertManager != null)
                {
                    // The old alert is removed before the new one is added, so each document holds
                    // at most one alert per system and dialog type.
                    alertManager.RemoveAlert(_persistentSystemId, AlertId);
                    if (anyDialogStateExists)
                    {
                        CreateNewAlert(state, alertManager);
                    }
                }
            }
        }

        /// <summary>
        /// Failed maps to an Error alert and every other state to a Status alert. For example,
        /// Succeeded gives a Status alert with a Close command and no dismiss button.
        /// </summary>
        private void CreateNewAlert(MultistageDialogOperation state, FilteredAlertManager alertManager)
        {
            RelayCommandEx? command = CreateCommandForAlert(alertManager, state.State);
            AlertCategory alertCategory = state.State == MultistageDialogState.Failed ? AlertCategory.Error : AlertCategory.Status;

            alertManager.AddAlert(_persistentSystemId,
                alertCategory.GetIcon(),
                state.Description,
                null,
                1,
                AlertId,
                string.Empty,
                alertCategory,
                AlertCloseBehavior.UserMustClose,
                ShouldShowDismissAlertButton(state.State),
                command);
        }

        /// <summary>
        /// Re-evaluated on each access, so documents opened or closed between updates are included
        /// or skipped.
        /// </summary>
        private IEnumerable<SystemDiagramDocument> OpenSystemDiagramDocuments
        {
            get { return _documentManager.OpenDocuments.OfType<SystemDiagramDocument>(); }
        }

        /// <summary>
        /// Returns null for None, Closed and any other unlisted state, giving an alert without a
        /// command.
        /// </summary>
        private RelayCommandEx? CreateCommandForAlert(FilteredAlertManager alertManager, MultistageDialogState state)
        {
            switch (state)
            {
                case MultistageDialogState.WaitingForUserInput:
                    return CreateShowDialogCommand(LocalizedStrings.SoftwareDialogAlert_ContinueCommandLabel);
                case MultistageDialogState.RunningShortOperation:
                case MultistageDialogState.RunningLongOperation:
                    return CreateShowDialogCommand(LocalizedStrings.SoftwareDialogAlert_ShowProgressCommandLabel);
                case MultistageDialogState.Failed:
                    return CreateShowDialogCommand(LocalizedStrings.SoftwareDialogAlert_ShowDetailsCommandLabel);
                case MultistageDialogState.Succeeded:
                    // The weak reference keeps the command from holding the alert manager alive
                    // after its document is gone.
                    return CreateCleanupCompletedInstallCommand(new WeakReference<FilteredAlertManager>(alertManager));
                default:
                    return null;
            }
        }

        private static bool ShouldShowDismissAlertButton(MultistageDialogState state)
        {
            // A succeeded alert can only be closed through its Close command, which also cleans up
            // the completed operation.
            return state != MultistageDialogState.Succeeded;
        }

        private RelayCommandEx CreateShowDialogCommand(string label)
        {
            // The reopen task is not awaited, so the command returns at once. The name is passed
            // to IgnoreAwait along with the task.
            return new RelayCommandEx(_ => AsyncHelpers.IgnoreAwait(ShowHiddenDialogAsync(), nameof(CreateShowDialogCommand))) { LabelTitle = label };
        }

        /// <summary>
        /// Reads _dialogType when the command runs, so after a format-to-software switch the
        /// software dialog is the one reopened.
        /// </summary>
        private async Task<MultistageDialogOperation> ShowHiddenDialogAsync()
        {
            switch (_dialogType)
            {
                case RemoteSystemDialogTypes.ManageSoftware:
                    return await _launcher.ShowHiddenManageSoftwareDialogAsync(_accessInformation.Identifier);
                case RemoteSystemDialogTypes.FormatDisk:
                    return await _launcher.ShowHiddenFormatDiskDialogAsync(_accessInformation.Identifier);
                case RemoteSystemDialogTypes.FirmwareUpdate:
                    return await _launcher.ShowHiddenFirmwareUpdateDialogAsync(_accessInformation.Identifier);
            }

            return new MultistageDialogOperation(MultistageDialogState.Closed);
        }

        private RelayCommandEx CreateCleanupCompletedInstallCommand(WeakReference<FilteredAlertManager> alertManagerReference)
        {
            return new RelayCommandEx(_ => CleanupSucceededOperationAndCloseAlert(alertManagerReference)) { LabelTitle = LocalizedStrings.CloseButtonText };
        }

        private void CleanupSucceededOperationAndCloseAlert(WeakReference<FilteredAlertManager> alertManagerReference)
        {
            // The cleanup runs even when the alert manager has been collected. In that case, only
            // the alert removal is skipped.
            _launcher.CleanupCompletedOperation(_dialogType, _accessInformation.Identifier);
            ClearAlert(alertManagerReference);
        }

        private void ClearAlert(WeakReference<FilteredAlertManager> alertManagerReference)
        {
            if (alertManagerReference.TryGetTarget(out FilteredAlertManager? alertManager))
            {
                alertManager.RemoveAlert(_persistentSystemId, AlertId);
            }
        }

        /// <summary>
        /// Prefers access information from the controller's service. Otherwise it builds simple
        /// access information from the selected system filter's ID.
        /// </summary>
        private static IRemoteSystemAccessInformation GetAccessInformation(ISystemModelContent? controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException(nameof(controller));
            }

            var remoteSystemAccessInformation = controller.QueryService<IRemoteSystemAccessInformationService>()
                .FirstOrDefault()?
                .GetAccessInformation(controller);
            if (remoteSystemAccessInformation != null)
            {
                return remoteSystemAccessInformation;
            }

            string systemId = GetSystemId(controller.Curator.Host);
            return new SimpleRemoteSystemAccessInformation(systemId);
        }

        private static string GetSystemId(ICompositionHost host)
        {
            // Falls back to "localhost" when there is no live system definition, no filter manager
            // or no selected filter.
            return GetCurrentSystem(host)?.Id ?? "localhost";
        }

        private static SystemFilterOption? GetCurrentSystem(ICompositionHost host)
        {
            var filterManager = LiveSystemDefinition.FindLiveSystemDefinition(host.GetSharedExportedValue<IDocumentManager>().ActiveProject)?.QueryService<ISystemFilterManager>().FirstOrDefault();
            return filterManager?.SelectedSystemFilter;
        }

        private static bool IsDialogTypeSupported(RemoteSystemDialogTypes dialogType)
        {
            return dialogType == RemoteSystemDialogTypes.ManageSoftware
                   || dialogType == RemoteSystemDialogTypes.FormatDisk
                   || dialogType == RemoteSystemDialogTypes.FirmwareUpdate;
        }
    }

    /// <summary>
    /// Holds at most one system operation handle, together with the ID of the system it tracks, for
    /// one wrapper's monitor loop.
    /// </summary>
    internal class RemoteSystemDialogOperationTracker
    {
        private IDisposable? _operation;
        private string? _operationSystemId;

        public IDisposable BeginTrackingOperation(MultistageDialogOperation operation)
        {
            // Synchronizes with the operation's current state at once, so an operation that is
            // already running on a registered system starts being tracked immediately.
            UpdateOperationTracking(operation);
            return new DisposeAction(EndOperation);
        }

        public void UpdateOperationTracking(MultistageDialogOperation operation)
        {
            string systemToTrack = GetSystemToTrack(operation);
            // A new handle is only opened when none is held. While one is held, a different
            // non-empty system ID does not replace it.
            if (_operation == null && !String.IsNullOrEmpty(systemToTrack))
            {
                _operation = TrackSystemOperation(systemToTrack);
                _operationSystemId = systemToTrack;
                // Asks command bindings to re-query their CanExecute state after tracking changes.
                CommandExtensions.InvalidateRequerySuggested();
            }

            if (_operation != null && String.IsNullOrEmpty(systemToTrack))
            {
                EndOperation();
                CommandExtensions.InvalidateRequerySuggested();
            }
        }

        private string? GetSystemToTrack(MultistageDialogOperation operation)
        {
            // Succeeded and Closed stop tracking. Failed and the running states keep it as long as
            // the identifier is a registered system.
            if (operation.State == MultistageDialogState.Succeeded || operation.State == MultistageDialogState.Closed)
            {
                return null;
            }

            if (operation.SystemIdentifier is RegisteredSystemAccessIdentifier registeredSystemAccessIdentifier)
            {
                return registeredSystemAccessIdentifier.PersistentSystemId;
            }
            return null;
        }

        /// <summary>
        /// Safe to call repeatedly: after the first call, _operation is null and the dispose step
        /// does nothing.
        /// </summary>
        private void EndOperation()
        {
            _operation?.Dispose();
            _operation = null;
            _operationSystemId = null;
        }

        /// <summary>
        /// Protected virtual, so a subclass can supply the handle instead of the shared deployment
        /// status tracker.
        /// </summary>
        protected virtual IDisposable TrackSystemOperation(string persistentSystemId)
        {
            return DeploymentOperationStatusTracker.Instance.BeginSystemOperation(persistentSystemId);
        }
    }
}
