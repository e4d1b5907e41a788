/*
 * Drives the add-hardware dialog through a connect, authenticate and add sequence, with the bound
 * properties reflecting each step. A connect call first sets a Connecting or Authenticating state,
 * then asks the dialog model for the hardware at the typed address. It wraps the result in
 * HardwareDetails rows and records the discovery agent that later performs the add. Every change
 * to AddChosenHardwareDialogState recomputes the Add button, the busy flag, the wait cursor and
 * the status text layout, so state should only be changed through that property. Known connect
 * failures become a state and a status message, and a successful add closes the dialog window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// View model bound by the add-hardware dialog; it shares the dialog model and the discovery
    /// agent across connect and add calls, so those calls are expected to run one after another.
    /// </summary>
    internal class AddChosenHardwareViewModel : ViewModelBase
    {
        /// <summary>
        /// Fixed user name sent with every connect and add request; only the password comes from
        /// the user.
        /// </summary>
        private static readonly string _userName = LocalizationHelpers.NotLocalized("root");

        private const int HardwareConnectionTimeOut = 30000;
        /// <summary>
        /// Status text width used while centered; the left-aligned width below replaces it only in
        /// the ReadyToAdd state.
        /// </summary>
        private const double ConnectionStatusCenteredWidth = 320d;
        private const double ConnectionStatusLeftAlignedWidth = 500d;

        private string _hardwareAddress;
        private AddChosenHardwareDialogState _addChosenHardwareDialogState;
        private string _connectionStatus;
        private bool _isLegalPassword;
        private string _password;
        private IReadOnlyList<HardwareDetails> _hardwareDetailsRows;
        private bool _showMiscellaneousInformationColumn;
        private bool _showIncludeCheckboxColumn;
        private bool _showAuthenticationLayer;
        private bool _showHostSelection;
        private IEnumerable<SelectableHost> _selectableHosts;
        private bool _enableAddButton;
        private INetworkHardwareDiscovery _hardwareAgent;
        private IReadOnlyList<HardwareDetails> _selectedDiscoveredSystems;
        private bool _showContinueButton;
        private string _otherMaster;
        private bool _isBusy;
        /// <summary>
        /// Starts in the centered layout to match the Initial state.
        /// </summary>
        private double _connectionStatusWidth = ConnectionStatusCenteredWidth;
        private HorizontalAlignment _connectionStatusHorizontalAlignment = HorizontalAlignment.Center;
        private TextAlignment _connectionStatusTextAlignment = TextAlignment.Center;
    
        /// <summary>
        /// Starts in the Initial state so the first connect attempt is treated as identification
        /// rather than password verification.
        /// </summary>
        public AddChosenHardwareViewModel(AddHardwareDialogModel addHardwareDialogModel)
        {
            AddHardwareDialogModel = addHardwareDialogModel;
            _addChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
            HelpCommand = new ShellRelayCommand(OnLaunchNIHelpLink);
        }

        /// <summary>
        /// Builds the help id from the help domain and the dialog's key, resolves it to a link
        /// through the composition host and opens that link.
        /// </summary>
        private static void OnLaunchNIHelpLink(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            string helpLink = HelpCommonHelpers.GetMoreHelpLink(HelpCommonHelpers.CreateFullHelpId(ContextHelpHelper.DomainId, LocalizationHelpers.NotLocalized("AddHardwareDialog")), host);
            HelpCommonHelpers.InvokeNIHelpLink(host, helpLink);
        }

        /// <summary>
        /// Supplies the discovery agent up front, which AddHardwareAsync otherwise gets only from a
        /// successful connect; the state is left at its default value.
        /// </summary>
        internal AddChosenHardwareViewModel(AddHardwareDialogModel addHardwareDialogModel,
            INetworkHardwareDiscovery agent)
        {
            AddHardwareDialogModel = addHardwareDialogModel;
            _hardwareAgent = agent;
        }

        public ICommandEx HelpCommand { get; }
        
        /// <summary>
        /// Exposes platform brushes to the view's bindings.
        /// </summary>
        public Brush NiBlueBrush
        {
            get
            {
                return PlatformBrushes.NIBlueBrush.Brush;
            }
        }

        public Brush NiGrayNeutral68Brush
        {
            get
            {
                return PlatformBrushes.NIGrayNeutral68.Brush;
            }
        }

        public Brush NiGrayCool92Brush
        {
            get
            {
                return PlatformBrushes.NIGrayCool92.Brush;
            }
        }

        public AddHardwareDialogModel AddHardwareDialogModel
        {
            get;
            set;
        }

        public string HardwareAddress
        {
            get => _hardwareAddress;
            set
            {
                _hardwareAddress = value;
                NotifyPropertyChanged(nameof(HardwareAddress));
            }
        }
        
        /// <summary>
        /// The setter always notifies and then recomputes navigation and layout, even when the new
        /// value equals the old one.
        /// </summary>
        public AddChosenHardwareDialogState AddChosenHardwareDialogState
        {
            get => _addChosenHardwareDialogState;
            set
            {
                _addChosenHardwareDialogState = value;
                NotifyPropertyChanged(nameof(AddChosenHardwareDialogState));
                UpdateNavigationStates(_addChosenHardwareDialogState);
                UpdateConnectionStatusPosition(_addChosenHardwareDialogState);
            }
        }

        /// <summary>
        /// ShowAuthenticationLayer is only ever turned on here, so once the password prompt appears
        /// it stays visible for later states.
        /// </summary>
        private void UpdateNavigationStates(AddChosenHardwareDialogState addChosenHardwareDialogState)
        {
            if (addChosenHardwareDialogState == AddChosenHardwareDialogState.PromptForPassword)
            {
                ShowAuthenticationLayer = true;
            }

            EnableAddButton = addChosenHardwareDialogState == AddChosenHardwareDialogState.ReadyToAdd;
            // Connecting, Authenticating and Adding count as busy; every other state, including
            // AddFailed, clears the busy flag.
            IsBusy = addChosenHardwareDialogState == AddChosenHardwareDialogState.Connecting
                     || addChosenHardwareDialogState == AddChosenHardwareDialogState.Authenticating
                     || addChosenHardwareDialogState == AddChosenHardwareDialogState.Adding;
            
            // Overriding the cursor for the whole application shows the wait cursor anywhere
            // during busy states; null restores normal cursor handling.
            Mouse.OverrideCursor = IsBusy ? Cursors.Wait : null;
        }

        /// <summary>
        /// ReadyToAdd widens the status text and aligns it left; every other state centers it at
        /// the narrower width.
        /// </summary>
        private void UpdateConnectionStatusPosition(AddChosenHardwareDialogState addChosenHardwareDialogState)
        {
            if (addChosenHardwareDialogState == AddChosenHardwareDialogState.ReadyToAdd)
            {
                ConnectionStatusHorizontalAlignment = HorizontalAlignment.Left;
                ConnectionStatusWidth = ConnectionStatusLeftAlignedWidth;
                ConnectionStatusTextAlignment = TextAlignment.Left;
            }
            else
            {
                ConnectionStatusHorizontalAlignment = HorizontalAlignment.Center;
                ConnectionStatusWidth = ConnectionStatusCenteredWidth;
                ConnectionStatusTextAlignment = TextAlignment.Center;
            }
        }

        public string ConnectionStatus
        {
            get => _connectionStatus;
            set
            {
                _connectionStatus = value;
                NotifyPropertyChanged(nameof(ConnectionStatus));
            }
        }

        public double ConnectionStatusWidth
        {
            get => _connectionStatusWidth;
            set
            {
                _connectionStatusWidth = value;
                NotifyPropertyChanged(nameof(ConnectionStatusWidth));
            }
        }
        
        public HorizontalAlignment ConnectionStatusHorizontalAlignment
        {
            get => _connectionStatusHorizontalAlignment;
            set
            {
                _connectionStatusHorizontalAlignment = value;
                NotifyPropertyChanged(nameof(ConnectionStatusHorizontalAlignment));
            }
        }

        public TextAlignment ConnectionStatusTextAlignment
        {
            get => _connectionStatusTextAlignment;
            set
            {
                _connectionStatusTextAlignment = value;
                NotifyPropertyChanged(nameof(ConnectionStatusTextAlignment));
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                NotifyPropertyChanged(nameof(IsBusy));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                // Any non-empty password counts as legal, so the validity flag changes before the
                // password change itself is announced.
                IsLegalPassword = !string.IsNullOrEmpty(Password);
                NotifyPropertyChanged(nameof(Password));
            }
        }

        public bool IsLegalPassword
        {
            get => _isLegalPassword;
            set
            {
                _isLegalPassword = value;
                NotifyPropertyChanged(nameof(IsLegalPassword));
            }
        }

        /// <summary>
        /// The value must not be null, because UpdateHardwareProperties reads its Count before
        /// notifying.
        /// </summary>
        public IReadOnlyList<HardwareDetails> HardwareDetailsRows
        {
            get => _hardwareDetailsRows;
            set
            {
                _hardwareDetailsRows = value;
                UpdateHardwareProperties(_hardwareDetailsRows);
                NotifyPropertyChanged(nameof(HardwareDetailsRows));
            }
        }

        public IReadOnlyList<HardwareDetails> SelectedDiscoveredSystems
        {
            get => _selectedDiscoveredSystems;
            set
            {
                _selectedDiscoveredSystems = value;
                NotifyPropertyChanged(nameof(SelectedDiscoveredSystems));
            }
        }
        
        /// <summary>
        /// For example, three rows show the include checkbox column so the user can pick some; one
        /// row hides that column and expands the row so its details stay visible.
        /// </summary>
        private void UpdateHardwareProperties(IReadOnlyList<HardwareDetails> hardwareDetails)
        {
            ShowIncludeCheckboxColumn = hardwareDetails.Count > 1;
            
            // Do not hide the details if only one row is shown, expand the row as a result
            if (hardwareDetails.Count == 1)
            {
                hardwareDetails[0].IsExpanded = true;
            }
        }

        public bool ShowMiscellaneousInformationColumn
        {
            get => _showMiscellaneousInformationColumn;
            protected set
            {
                _showMiscellaneousInformationColumn = value;
                NotifyPropertyChanged(nameof(ShowMiscellaneousInformationColumn));
            }
        }

        public bool ShowIncludeCheckboxColumn
        {
            get => _showIncludeCheckboxColumn;
            set
            {
                _showIncludeCheckboxColumn = value;
                NotifyPropertyChanged(nameof(ShowIncludeCheckboxColumn));
            }
        }

        public bool ShowAuthenticationLayer
        {
            get => _showAuthenticationLayer;
            set
            {
                _showAuthenticationLayer = value;
                NotifyPropertyChanged(nameof(ShowAuthenticationLayer));
            }
        }

        public bool ShowHostSelection
        {
            get => _showHostSelection;
            set
            {
                _showHostSelection = value;
                NotifyPropertyChanged(nameof(ShowHostSelection));
            }
        }
        
        public IEnumerable<SelectableHost> SelectableHosts
        {
            get => _selectableHosts;
            set
            {
                _selectableHosts = value;
                NotifyPropertyChanged(nameof(SelectableHosts));
            }
        }

        public SelectableHost SelectedHost
        {
            get;
            set;
        }

        public bool EnableAddButton
        {
            get => _enableAddButton;
            set
            {
                _enableAddButton = value;
                NotifyPropertyChanged(nameof(EnableAddButton));
            }
        }

        public bool ShowContinueButton
        {
            get => _showContinueButton;
            set
            {
                _showContinueButton = value;
                NotifyPropertyChanged(nameof(ShowContinueButton));
            }
        }

        /// <summary>
        /// Sets the pre-connect state before the guarded operation starts, so the status message
        /// and busy cursor appear before any await; failures from the lookup itself are handled by
        /// PerformConnectOperationAsync.
        /// </summary>
        public Task ConnectToNetworkHardwareAsync()
        {
            SetDialogStateBeforeConnecting();
            
            return PerformConnectOperationAsync(async () =>
            {
                // Get all the hardware that could be added to this target.
                var hardwareAgentPair = await AddHardwareDialogModel.GetHardwareAtAddressAsync(HardwareAddress, _userName, Password, HardwareConnectionTimeOut, Enumerable.Empty<INetworkHardwareDiscovery>());

                // Kept for AddHardwareAsync, which performs the add through the same agent that
                // found the hardware.
                _hardwareAgent = hardwareAgentPair.NetworkHardwareAgent;
                HardwareDetailsRows = hardwareAgentPair.AvailableHardware.Select(system => new HardwareDetails(system, _hardwareAgent)).ToList();
                // The miscellaneous column appears if at least one row has such text.
                ShowMiscellaneousInformationColumn = HardwareDetailsRows.Any(vm => !string.IsNullOrEmpty(vm.MiscellaneousInformation));
                
                // Must run before the success message is picked, because that message depends on
                // ShowHostSelection.
                UpdateSelectableHostsIfPossible(_hardwareAgent);

                var addSuccessMessage = ShowHostSelection
                    ? LocalizedStrings.AddHardwareDialog_ClickToAddDeviceToHost
                    : LocalizedStrings.AddHardwareDialog_ClickToAdd;
                
                _otherMaster = GetOtherRegisteredMasterOfSystem(HardwareDetailsRows);
                
                // A system registered to another master replaces the success message with a
                // warning that names that master.
                ConnectionStatus = string.IsNullOrEmpty(_otherMaster)
                    ? addSuccessMessage
                    : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_SystemRegisteredToAnother, _otherMaster);

                // Set last, so the Add button becomes enabled only after rows, hosts and status
                // text are all in place.
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.ReadyToAdd;
            });
        }
        
        /// <summary>
        /// The specific exceptions are caught before the general RegistrationException, so a bad
        /// password returns to the password prompt while an unreachable target or other
        /// registration error returns to Initial. Any exception not listed here reaches the caller
        /// through the returned task.
        /// </summary>
        private async Task PerformConnectOperationAsync(Func<Task> connectTask)
        {
            try
            {
                await connectTask();
            }
            catch (InvalidTargetRegistrationException)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
                ConnectionStatus = LocalizedStrings.AddHardwareDialog_TargetNotReached;
            }
            catch (InvalidCredentialsRegistrationException)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.PromptForPassword;
                ConnectionStatus = LocalizedStrings.AddHardwareDialog_InvalidPassword;
            }
            catch (RegistrationException)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
                ConnectionStatus = LocalizedStrings.AddHardwareDialog_SkylineNotInstalled;
            }
            catch (AvailableHardwareNotFoundException e)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
                ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_SystemNotFound, e.Message);
            }
        }

        /// <summary>
        /// Any state other than Initial, such as PromptForPassword, is treated as a retry with a
        /// new password.
        /// </summary>
        private void SetDialogStateBeforeConnecting()
        {
            if (AddChosenHardwareDialogState == AddChosenHardwareDialogState.Initial)
            {
                ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_AttemptingToIdentifyHardware, HardwareAddress);
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Connecting;
            }
            else
            {
                // Clears the password validity flag while the password is checked; it becomes true
                // again the next time Password is set.
                IsLegalPassword = false;
                
                ConnectionStatus =
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_VerifyingPassword, HardwareAddress);
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Authenticating;
            }
        }

        /// <summary>
        /// When host selection is unsupported, SelectableHosts keeps whatever value it had before.
        /// </summary>
        private void UpdateSelectableHostsIfPossible(INetworkHardwareDiscovery networkHardwareAgent)
        {
            ShowHostSelection = SupportsAddToRemoteSystems(networkHardwareAgent);
            if (ShowHostSelection)
            {
                // The local PC entry always comes first, followed by every remote system
                // registered to the current system.
                var selectableHosts = new List<SelectableHost>{new SelectableHost()};
                var selfRegisteredRemoteSystems = AddHardwareDialogModel.RemoteSystemsManager?.RemoteSystems
                                                                        .Where(rs => rs.RegistrationState == RegistrationState
                                                                                         .RegisteredToCurrentSystem);
                if (selfRegisteredRemoteSystems is not null)
                {
                    selectableHosts.AddRange(selfRegisteredRemoteSystems.Select(system => new SelectableHost(system)));
                }
                SelectableHosts = selectableHosts;
            }
        }

        /// <summary>
        /// The conditions short-circuit, so RemoteSystems is read only when a manager exists and
        /// reports Initialized; a missing manager makes the result false.
        /// </summary>
        private bool SupportsAddToRemoteSystems(INetworkHardwareDiscovery networkHardwareAgent)
        {
            return networkHardwareAgent.SupportsAddToRemoteSystems
                   && AddHardwareDialogModel.RemoteSystemsManager?.InitializationState == RemoteSystemsManagerState.Initialized
                   && AddHardwareDialogModel.RemoteSystemsManager.RemoteSystems.Any(rs =>
                       rs.RegistrationState == RegistrationState.RegisteredToCurrentSystem);
        }
        
        /// <summary>
        /// Only the first row is examined. An empty list, or a first row whose info is not
        /// remote-system info, means no other master.
        /// </summary>
        private string GetOtherRegisteredMasterOfSystem(IEnumerable<HardwareDetails> systemList)
        {
            if (systemList.FirstOrDefault()?.HardwareInfo is not AvailableRemoteSystemInfo remoteSystemInfo)
            {
                return string.Empty;
            }
            
            var remoteSystem = remoteSystemInfo.RemoteSystem;
            // A disconnected system reports its stored master regardless of its current
            // registration state.
            if (remoteSystem.ConnectionState == RemoteSystemConnectionState.NotConnected)
            {
                // In this case, the RegisteredMaster field holds the persistent ID of the first system the remote
                // system was registered to during a previous aggregation.
                return remoteSystemInfo.RegisteredMaster;
            }

            // For a connected system, a master is reported only when it is registered to another
            // system.
            if (remoteSystem.RegistrationState != RegistrationState.RegisteredToOther)
            {
                return string.Empty;
            }

            return remoteSystemInfo.RegisteredMaster;
        }

        /// <summary>
        /// Unlike ConnectToNetworkHardwareAsync, the pre-connect state is set inside the guarded
        /// operation, and an add is attempted straight after a successful connect.
        /// </summary>
        public Task ConnectToNetworkHardwareAndTryToAddAsync()
        {
            return PerformConnectOperationAsync(async () =>
            {
                SetDialogStateBeforeConnecting();
                // SelectedDiscoveredSystems must be set here, because its agents are passed to the
                // lookup.
                var hardwareAgentPair = await AddHardwareDialogModel.GetHardwareAtAddressAsync(HardwareAddress,
                    _userName, Password, HardwareConnectionTimeOut,
                    SelectedDiscoveredSystems.Select(s => s.HardwareAgent));

                // Set before the master check so the state is ReadyToAdd whether the dialog then
                // waits for Continue or goes on to add.
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.ReadyToAdd;
                _hardwareAgent = hardwareAgentPair.NetworkHardwareAgent;

                // These rows are used only for the master check and are not published as
                // HardwareDetailsRows.
                var systemList = hardwareAgentPair
                    .AvailableHardware
                    .Select(system => new HardwareDetails(system, _hardwareAgent)).ToList();
                
                _otherMaster = GetOtherRegisteredMasterOfSystem(systemList);

                if (!string.IsNullOrEmpty(_otherMaster))
                {
                    ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_SystemRegisteredToAnother, _otherMaster);
                    // The add is deferred until the user confirms with the Continue button.
                    ShowContinueButton = true;
                }
                else
                {
                    await AddHardwareAndCloseDialogAsync();
                }
            });
        }

        /// <summary>
        /// On success, resetting to Initial clears the busy cursor before the window closes. A
        /// deployment or registration failure leaves the dialog open in AddFailed with the address
        /// and the error text.
        /// </summary>
        public async Task AddHardwareAndCloseDialogAsync()
        {
            try
            {
                await AddHardwareAsync();
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
                CloseAddHardwareDialog();
            }
            catch (DeploymentException e)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.AddFailed;
                ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ErrorAddingDevice, HardwareAddress, e.Message);
            }
            catch (RegistrationException e)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.AddFailed;
                ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ErrorAddingDevice, HardwareAddress, e.Message);
            }
        }

        public async Task AddHardwareAsync()
        {
            // When the 'Continue' button is visible, `SelectedDiscoveredSystems` is null, so `HardwareDetailsRows` will be used
            var selectedRows = (SelectedDiscoveredSystems ?? HardwareDetailsRows).Where(d => d.Include);
            var availableHardware = selectedRows.Select(r => r.HardwareInfo);
            
            AddChosenHardwareDialogState = AddChosenHardwareDialogState.Adding;
            
            ConnectionStatus = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_AddingDevice, HardwareAddress);
            // With no host chosen, the add targets the same local id that the default
            // SelectableHost uses.
            var persistentId = SelectedHost?.PersistentSystemId ?? "localhost";
            
            // The result is stored on the shared dialog model. A null password is sent as an empty
            // string, since no password may have been entered.
            AddHardwareDialogModel.NewlyAddedHardware =
                await _hardwareAgent.AddHardwareToSystemAsync(persistentId, availableHardware, _userName, Password ?? string.Empty);
        }

        /// <summary>
        /// Does nothing when there is no current application or no open AddHardwareDialog;
        /// otherwise it closes the first such window found.
        /// </summary>
        protected static void CloseAddHardwareDialog()
        {
            var mainWindow = Application.Current;
            mainWindow?.Windows.OfType<AddHardwareDialog>().FirstOrDefault()?.Close();
        }
    }
    
    /// <summary>
    /// One entry in the host list: either a remote system registered to the current system or the
    /// local PC, identified by the persistent id passed to the add call.
    /// </summary>
    internal class SelectableHost
    {
        public SelectableHost(IRemoteSystem remoteSystem)
        {
            // A null system is rejected up front rather than failing on the first property read.
            if (remoteSystem == null)
            {
                throw new ArgumentNullException(nameof(remoteSystem));
            }
            
            Hostname = remoteSystem.Hostname;
            // The model name is derived from the vendor and product names rather than read
            // directly from the system.
            ModelName = new NationalInstruments.SystemModel.HardwareIdentifier(
                remoteSystem.VendorName, remoteSystem.ProductName).ModelName;
            SerialNumber = remoteSystem.SerialNumber;
            PersistentSystemId = remoteSystem.PersistentSystemId;
        }

        /// <summary>
        /// The local PC entry has no serial number, and its id equals the fallback used by
        /// AddHardwareAsync.
        /// </summary>
        public SelectableHost()
        {
            Hostname = LocalizedStrings.AddHardwareDialog_Localhost;
            ModelName = LocalizedStrings.AddHardwareDialog_PC;
            PersistentSystemId = "localhost";
        }

        public string Hostname { get; }
        public string ModelName { get; }
        public string SerialNumber { get; }
        public string PersistentSystemId { get; }
    }
}
