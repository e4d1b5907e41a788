/*
 * Runs the network tab of the add-hardware dialog: the user enters an address, the code connects
 * to it, shows what was found, and then adds the hardware or explains why it can't be added.
 * ConnectToSelectedHardwareAsync validates the address and asks the dialog model for hardware at
 * that address. It then moves AddChosenHardwareDialogState through Connecting or Authenticating to
 * ReadyToAdd, PromptForPassword or back to Initial. AddHardwareAndCloseDialogAsync adds the
 * included details to the selected host and closes the dialog. Every outcome reaches the view only
 * through ConnectionStatus, ShowWarningIndicator and the column flags, and is also logged as usage
 * data. Because the state property drives IsBusy, IsAdding and the can-execute of
 * AddHardwareCommand, every step goes through its setter rather than the field.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.UsageDataLogging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// View model for tab to add network hardware
    /// </summary>
    internal class AddNetworkHardwareTabViewModel : AddHardwareTabViewModelBase
    {
        /// <summary>
        /// HardwareAddressOrigin reports one of these two values as the Source entry of the add
        /// usage event.
        /// </summary>
        private const string HostnameSource = "Hostname";
        private const string IpAddressSource = "IpAddress";
        /// <summary>
        /// Keys for the custom metadata that LogAddNetworkHardwareData attaches to the add usage
        /// event.
        /// </summary>
        private const string SourceKey = "Source";
        private const string ConnectDurationKey = "ConnectDuration";
        private const string AddDurationKey = "AddDuration";
        private const string RemoteSystemsCountKey = "RemoteSystemsCount";
        private const string IsRemoteSystemKey = "IsRemoteSystem";
        /// <summary>
        /// Event key, location and id shared by every error log in this class: failed connections,
        /// rejected passwords, deployment and registration failures.
        /// </summary>
        private const string CeipErrorKey = "NG_ADD_HARDWARE_ERROR";
        private const string CeipLocationKey = "NG_ADD_HARDWARE_DIALOG";
        private const string ErrorCeipUniqueId = "]NKSKRPYNfH\\TL\\aV\\";
        /// <summary>
        /// Internal so other code can log the same user-action ids for the launch and learn-more
        /// actions.
        /// </summary>
        internal const string LaunchNiMaxCeipUniqueId = "AddDialogLaunchNIMax";
        internal const string LearnMoreLinkCeipUniqueId = "AddDialogLearnMoreLink";

        /// <summary>
        /// Served to the view through ConnectionStatusWidth.
        /// </summary>
        private const double ConnectionStatusBoxWidth = 500;

        /// <summary>
        /// Passed as the timeout argument to both GetHardwareAtAddressAsync calls, the connect path
        /// and the setup reachability check.
        /// </summary>
        private const int HardwareConnectionTimeOut = 30000;
        /// <summary>
        /// These two stopwatches time the last connect attempt and the last add, and
        /// LogAddNetworkHardwareData reports both in seconds.
        /// </summary>
        private readonly Stopwatch _connectStopwatch = new Stopwatch();
        private readonly Stopwatch _addHardwareStopwatch = new Stopwatch();

        /// <summary>
        /// Initializes a new instance of the <see cref="AddNetworkHardwareTabViewModel"/> class.
        /// </summary>
        /// <param name="addHardwareDialogViewModel">Parent view model of the add hardware dialog</param>
        public AddNetworkHardwareTabViewModel(AddHardwareDialogViewModel addHardwareDialogViewModel)
            : base(addHardwareDialogViewModel)
        {
            AddHardwareHelpCommand = AddHardwareDialogCommands.AddHardwareHelpCommand;
            UnsupportedHardwareHelpCommand = new RelayCommand(OnLaunchUnsupportedHardwareHelpLink);

            // Each command with a Can* method is enabled or disabled by that method, which is
            // given the same command parameter, usually a HardwareDetails row.
            SetupCommand = new RelayCommand(ExecuteSetup, CanSetup);
            LaunchMaxCommand = new RelayCommand(ExecuteLaunchMax, CanLaunchMax);
            InstallSupportCommand = new RelayCommand(ExecuteInstallSupport, CanInstallSupport);
            AddHardwareCommand = new RelayCommand(ExecuteAddHardware, CanAddHardware);
            UsbProvisioningHelpCommand = new RelayCommand(ExecuteUsbProvisioningHelp);
            LearnMoreCommand = new RelayCommand(LaunchLearnMoreHelp);

            // With no Host, the name is empty, so FormatWithApplicationName puts an empty string
            // into its messages.
            _applicationName = Host?.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName
                               ?? string.Empty;
        }

        /// <summary>
        /// Gets the boolean value indicating whether the launch max text is to show
        /// </summary>
        public bool ShowLaunchMaxText
        {
            // The launch text is tied to the OS type, so it is hidden on any OS other than
            // Windows.
            get { return OSInformation.OSType == OSType.Windows; }
        }

        /// <summary>
        /// Gets the boolean value indicating whether the real-time not supported text is to show
        /// </summary>
        public bool ShowRealTimeNotSupportedText => !NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled;

        /// <summary>
        /// Gets the command for installing support for specific hardware
        /// </summary>
        public ICommand InstallSupportCommand { get; }

        /// <summary>
        /// Gets the command for launching MAX
        /// </summary>
        public ICommand LaunchMaxCommand { get; }

        /// <summary>
        /// Gets or sets the command for connecting to the hardware
        /// </summary>
        public ICommand ConnectCommand { get; protected set; }

        /// <summary>
        /// Gets the command for adding the hardware to the host
        /// </summary>
        public ICommand AddHardwareCommand { get; }

        /// <summary>
        /// Gets the command for setting up hardware support on the target
        /// </summary>
        public ICommand SetupCommand { get; }

        /// <summary>
        /// Gets the command for opening the Linux tool for hardware support on the target
        /// </summary>
        public ICommand UsbProvisioningHelpCommand { get; }

        /// <summary>
        /// Gets the command for learning more about hardware support on the target
        /// </summary>
        public ICommand LearnMoreCommand { get; }

        /// <summary>
        /// Returns whether the hardware should be added to the hierarchy right after successfully connecting.
        /// </summary>
        protected virtual bool ShouldAddAfterConnect => false;

        /// <summary>
        /// Gets the command to launch help topic for more information for adding hardware providing addressable.
        /// </summary>
        public ICommandEx AddHardwareHelpCommand { get; }
        
        /// <summary>
        /// Gets the command to launch help topic for more information for adding hardware providing addressable.
        /// </summary>
        public ICommand UnsupportedHardwareHelpCommand { get; }
        
        /// <summary>
        /// Gets or sets the current address for the hardware
        /// </summary>
        public string HardwareAddress
        {
            get
            {
                return _hardwareAddress;
            }
            set
            {
                // No validation here; the address is checked only when a connect starts in the
                // Initial state.
                _hardwareAddress = value;
                NotifyPropertyChanged(nameof(HardwareAddress));
            }
        }

        /// <summary>
        /// Gets or sets the current state of the dialog
        /// </summary>
        public AddChosenHardwareDialogState AddChosenHardwareDialogState
        {
            get
            {
                return _addChosenHardwareDialogState;
            }
            set
            {
                // The old value is kept so IsAdding is announced only when the state enters or
                // leaves Adding, e.g. ReadyToAdd to Adding or Adding to AddFailed, but not
                // Connecting to ReadyToAdd.
                var oldValue = _addChosenHardwareDialogState;
                _addChosenHardwareDialogState = value;
                NotifyPropertyChanged(nameof(AddChosenHardwareDialogState));

                if (value == AddChosenHardwareDialogState.Adding || oldValue == AddChosenHardwareDialogState.Adding)
                    NotifyPropertyChanged(nameof(IsAdding));

                // Runs on every assignment, even an unchanged one, so IsBusy always matches the
                // current state.
                UpdateNavigationStates(_addChosenHardwareDialogState);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system is being added.
        /// </summary>
        public bool IsAdding => AddChosenHardwareDialogState == AddChosenHardwareDialogState.Adding;
        /// <summary>
        /// Only the three in-flight states mark the dialog busy; Initial, PromptForPassword,
        /// ReadyToAdd, AddFailed and any other state clear IsBusy.
        /// </summary>
        private void UpdateNavigationStates(AddChosenHardwareDialogState addChosenHardwareDialogState)
        {
            switch (addChosenHardwareDialogState)
            {
                case AddChosenHardwareDialogState.Connecting:
                case AddChosenHardwareDialogState.Authenticating:
                case AddChosenHardwareDialogState.Adding:
                    IsBusy = true;
                    break;
                default:
                    IsBusy = false;
                    break;
            }
        }
        
        /// <summary>
        /// Gets or sets the message displayed in the connecting status window
        /// </summary>
        public string ConnectionStatus
        {
            get
            {
                return _connectionStatus;
            }
            set
            {
                _connectionStatus = value;
                NotifyPropertyChanged(nameof(ConnectionStatus));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the connecting status should show warning indicator.
        /// </summary>
        public bool ShowWarningIndicator
        {
            // No setter: ShowWarning and ShowStatus change the backing field and raise the
            // notification together with the message.
            get { return _showWarningIndicator; }
        }

        /// <summary>
        /// Gets or sets the message displayed for more information on adding unconnected hardware
        /// </summary>
        public string LearnMoreMessage
        {
            get
            {
                return _learnMoreMessage;
            }
            set
            {
                _learnMoreMessage = value;
                NotifyPropertyChanged(nameof(LearnMoreMessage));
            }
        }

        /// <summary>
        /// Gets or sets the link for more information on adding unconnected hardware
        /// </summary>
        public string LearnMoreHelpLink
        {
            get
            {
                return _learnMoreHelpLink;
            }
            set
            {
                _learnMoreHelpLink = value;
                NotifyPropertyChanged(nameof(LearnMoreHelpLink));
            }
        }

        /// <summary>
        /// Exposed for the view for binding to size.
        /// </summary>
        public double ConnectionStatusWidth
        {
            get
            {
                return ConnectionStatusBoxWidth;
            }
        }

        /// <summary>
        /// Gets or sets the password to access the remote system.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                // Any non-empty text counts as legal, so the password input is enabled as soon as
                // one character is typed; an empty or null value disables it.
                IsLegalPassword = !string.IsNullOrEmpty(Password);
                NotifyPropertyChanged(nameof(Password));

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the password is legal
        /// </summary>
        public bool IsLegalPassword
        {
            get
            {
                return _isLegalPassword;
            }
            set
            {
                _isLegalPassword = value;
                NotifyPropertyChanged(nameof(IsLegalPassword));
            }
        }

        /// <summary>
        /// Gets or sets the hardware details that are selected to be added
        /// </summary>
        public IReadOnlyList<HardwareDetails> SelectedHardwareDetails
        {
            get
            {
                return _selectedHardwareDetails;
            }

            set
            {
                _selectedHardwareDetails = value;
                // The column flags are updated before the list change is announced; the value must
                // be non-null, since its Count is read, which is why ResetState assigns an empty
                // list.
                UpdateHardwareProperties(_selectedHardwareDetails);
                NotifyPropertyChanged(nameof(SelectedHardwareDetails));
            }
        }

        private void UpdateHardwareProperties(IReadOnlyList<HardwareDetails> hardwareDetails)
        {
            // With zero or one row there is nothing to choose between, so the include checkboxes
            // only appear for two or more rows, and a single row is expanded instead.
            ShowIncludeCheckboxColumn = hardwareDetails.Count > 1;

            if (hardwareDetails.Count == 1)
            {
                hardwareDetails[0].IsExpanded = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the miscellaneous information column is visible
        /// </summary>
        public bool ShowMiscellaneousInformationColumn
        {
            get
            {
                return _showMiscellaneousInformationColumn;
            }

            protected set
            {
                _showMiscellaneousInformationColumn = value;
                NotifyPropertyChanged(nameof(ShowMiscellaneousInformationColumn));
            }
        }

        /// <summary>
        /// Gets a value indicating whether hardware details are shown in table or hardware support panel
        /// </summary>
        public bool ShowDetailsInTable
        {
            get
            {
                return _showDetailsInTable;
            }

            internal set
            {
                _showDetailsInTable = value;
                NotifyPropertyChanged(nameof(ShowDetailsInTable));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the include column checkbox are visible
        /// </summary>
        public bool ShowIncludeCheckboxColumn
        {
            get
            {
                return _showIncludeCheckboxColumn;
            }

            set
            {
                _showIncludeCheckboxColumn = value;
                NotifyPropertyChanged(nameof(ShowIncludeCheckboxColumn));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the host selection combo box is visible
        /// </summary>
        public bool ShowHostSelection
        {
            get
            {
                return _showHostSelection;
            }

            set
            {
                _showHostSelection = value;
                NotifyPropertyChanged(nameof(ShowHostSelection));
            }
        }

        /// <summary>
        /// Gets or sets the host the hardware is added to
        /// </summary>
        public SelectableHost SelectedHost { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the action column is visible
        /// </summary>
        public bool ShowActionColumn
        {
            get
            {
                return _showActionColumn;
            }

            internal set
            {
                _showActionColumn = value;
                NotifyPropertyChanged(nameof(ShowActionColumn));
            }
        }

        /// <summary>
        /// Return dialog to base state.
        /// </summary>
        protected void ResetState()
        {
            // Clears everything a previous connect set, and returning to Initial means the next
            // connect validates the address again instead of treating it as a password retry.
            Password = string.Empty;
            ShowDetailsInTable = false;
            ShowActionColumn = false;
            AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
            SelectedHardwareDetails = new List<HardwareDetails>();
            ShowHostSelection = false;
            SelectableHosts = null;
            ShowMiscellaneousInformationColumn = false;
            ShowIncludeCheckboxColumn = false;
            LearnMoreHelpLink = string.Empty;
            LearnMoreMessage = string.Empty;
            // ShowStatus rather than a plain assignment, so any warning indicator left from a
            // failure is cleared too.
            ShowStatus(string.Empty);
        }

        /// <summary>
        /// Determines from where a value for hardware address originated: Hostname entered by the user or IP Address coming from
        /// the discovered hardware.
        /// </summary>
        protected virtual string HardwareAddressOrigin
        {
            get
            {
                IPAddress ipv4Address;
                return IPAddress.TryParse(HardwareAddress, out ipv4Address) ? IpAddressSource : HostnameSource;
            }
        }

        /// <summary>
        /// Connects to selected hardware.
        /// </summary>
        public Task ConnectToSelectedHardwareAsync()
        {
            // Address validation or the status change to Connecting or Authenticating happens
            // synchronously, so the busy state shows before the first await; an invalid address
            // ends here with a warning.
            if (!TrySetDialogStateBeforeConnecting())
            {
                return Task.CompletedTask;
            }

            return PerformConnectOperationAsync(async () =>
            {
                HardwareAgentResults hardwareAgentResults;
                try
                {
                    // Restart, not Start, so a password retry replaces the earlier attempt's time
                    // instead of adding to it.
                    _connectStopwatch.Restart();

                    // The agents of the rows already selected go along: none right after
                    // ResetState, but on a password retry the agents found by the earlier attempt.
                    hardwareAgentResults = await DialogModel.GetHardwareAtAddressAsync(HardwareAddress, Password, HardwareConnectionTimeOut,
                        SelectedHardwareDetails.ToSafeEnumerable().Select(details => details.HardwareAgent));
                }
                finally
                {
                    // Stops timing even when the call throws, e.g. with invalid credentials.
                    _connectStopwatch.Stop();
                }

                var hardwareAgent = hardwareAgentResults.NetworkHardwareAgent;
                // Assigning through the property rebuilds the include and expand flags for the new
                // rows.
                SelectedHardwareDetails = hardwareAgentResults.AvailableHardware.Select(
                    system => DialogModel.CreateHardwareDetails(system, hardwareAgent)).ToList();
                
                // A result with no rows also counts as a failure, since Any is false on an empty
                // list; the first row, if any, is passed on to explain why it can't be added.
                if (hardwareAgentResults.Failed || !SelectedHardwareDetails.Any(details => details.SupportsAdd))
                {
                    LogFailedHardwareResults(hardwareAgentResults, SelectedHardwareDetails.FirstOrDefault());
                    DisplayFailedHardwareAgentResults(hardwareAgentResults);
                    return;
                }

                // The extra column only appears when at least one row has text to put in it.
                ShowMiscellaneousInformationColumn = SelectedHardwareDetails.Any(vm => !string.IsNullOrEmpty(vm.MiscellaneousInformation));
                // Setting ReadyToAdd enables AddHardwareCommand, because CanAddHardware accepts
                // only this state.
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.ReadyToAdd;

                // The || short-circuits, so host selection is never set up while a registration
                // confirmation is pending; either branch leaves the dialog waiting for the user.
                if (UpdateConfirmRegistration() || UpdateSelectableHosts(hardwareAgent))
                {
                    return;
                }

                // False in this class, so the user clicks Add; a subclass that overrides it to
                // true adds and closes as soon as the connection succeeds.
                if (ShouldAddAfterConnect)
                {
                    await AddHardwareAndCloseDialogAsync();
                }
                else
                {
                    ShowStatus(LocalizedStrings.AddHardwareDialog_ClickToAdd);
                }
            });
        }

        /// <summary>
        /// Only a rejected password is handled here; it moves the dialog to PromptForPassword, so
        /// the next connect takes the Authenticating branch. Any other exception reaches the caller
        /// of ConnectToSelectedHardwareAsync.
        /// </summary>
        private async Task PerformConnectOperationAsync(Func<Task> connectTask)
        {
            try
            {
                await connectTask();
            }
            catch (InvalidCredentialsRegistrationException)
            {
                // Only log the user entered a password that didn't work.
                if (!string.IsNullOrEmpty(Password))
                {
                    // The exception name is the only entry and its value is empty; its presence is
                    // the whole record.
                    var ceipExceptionData = new Dictionary<string, string>
                    {
                        {
                            nameof(InvalidCredentialsRegistrationException),
                            string.Empty
                        },
                    };

                    CoreEventSource.Log.LogUsage(CeipErrorKey, ceipExceptionData, ErrorCeipUniqueId);
                }

                AddChosenHardwareDialogState = AddChosenHardwareDialogState.PromptForPassword;
                ShowWarning(LocalizedStrings.AddHardwareDialog_InvalidPassword);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1502: ComplexMethod",
            Justification = "Non issue, it is just a failed connection logging")]
        private void LogFailedHardwareResults(HardwareAgentResults results, HardwareDetails details)
        {
            // Each part is added only when its data exists, and nothing is logged when none of
            // them does.
            var ceipDataDictionary = new Dictionary<string, object>();

            if (results.MissingDrivers.ToSafeEnumerable().Any())
            {
                // Only package names are recorded for the missing drivers, nested under the
                // MissingDrivers key.
                var packageNames = results.MissingDrivers.Select(d => d.PackageName).ToList();
                var missingDrivers = new Dictionary<string, object>
                {
                    ["PackageNames"] = packageNames
                };
                ceipDataDictionary.Add(nameof(results.MissingDrivers), missingDrivers);
            }

            var system = results.AvailableHardware.FirstOrDefault();
            if (system != null)
            {
                // Vendor, model and registration state are taken from the first hardware found
                // only.
                var identifier = system.HardwareIdentifier.NameIdentifier;
                ceipDataDictionary[nameof(identifier.VendorName)] = identifier.VendorName;
                ceipDataDictionary[nameof(identifier.ModelName)] = identifier.ModelName;
                ceipDataDictionary[nameof(system.RegistrationState)] = system.RegistrationState.ToString();
            }

            if (details != null)
            {
                // These flags come from the first detail row, the same row
                // FormatFailedHardwareAgentResults uses to pick its message.
                ceipDataDictionary["RequiresSetup"] = details.SupportsAddWithSetup;
                ceipDataDictionary["RequiresProvisioning"] = details.SupportsAddWithUsbProvisioning;
            }

            if (ceipDataDictionary.Count > 0)
            {
                CoreEventSource.Log.LogUsage(CeipErrorKey, ceipDataDictionary, ErrorCeipUniqueId);
            }
        }

        private void DisplayFailedHardwareAgentResults(HardwareAgentResults results)
        {
            // Back to Initial, so a retry validates the address again rather than asking for a
            // password.
            AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;

            (var message, var warning) = FormatFailedHardwareAgentResults(results, SelectedHardwareDetails.FirstOrDefault());

            // The same message becomes a warning or a plain status depending on the flag from the
            // formatter; only the setup-in-tool case is plain.
            if (warning) 
                ShowWarning(message);
            else 
                ShowStatus(message);
        }

        /// <summary>
        /// An unsupported row takes priority over error messages, which take priority over the
        /// generic unreachable text. A missing-drivers note is then appended to whichever was
        /// chosen; e.g. errors "A" and "B" become the SystemNotFound text with "A\n\nB" filled in.
        /// </summary>
        private (string message, bool warning) FormatFailedHardwareAgentResults(HardwareAgentResults results, HardwareDetails unsupportedHardware)
        {
            string message;
            bool warning = true;

            if (unsupportedHardware != null)
            {
                // Besides returning the message, this branch switches on the detail table and
                // action column and sets both learn-more properties, which also happens when
                // called from the setup check.
                ShowDetailsInTable = true;
                ShowActionColumn = true;
                (message, warning, LearnMoreMessage, LearnMoreHelpLink) = GetUnsupportedHardwareMessagesAndHelpLink(unsupportedHardware);
            }
            else if (results.ErrorMessages.Any())
            {
                message = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_SystemNotFound, String.Join("\n\n", results.ErrorMessages));
            }
            else
            {
                message = LocalizedStrings.AddHardwareDialog_SystemNotReached;
            }

            if (results.MissingDrivers.ToSafeEnumerable().Any())
            {
                // The missing-drivers note always names the local machine.
                var computerName = "localhost";
                message += "\n\n";
                message += FormatMissingDriversMessage(computerName, results.MissingDrivers);
            }

            return (message, warning);
        }

        /// <summary>
        /// The checks run in a fixed order, so a row that supports both setup and USB provisioning
        /// gets the setup message; a row matching none of them gets the generic text and empty
        /// learn-more values.
        /// </summary>
        private (string message, bool warning, string learnMoreMessage, string learnMoreHelpLink)
            GetUnsupportedHardwareMessagesAndHelpLink(HardwareDetails unsupportedHardware)
        {
            if (unsupportedHardware.SupportsAddWithSetup)
            {
                return (
                    message: FormatWithApplicationName(LocalizedStrings.AddHardwareDialog_SetupInMaxDescription),
                    warning: false, 
                    learnMoreMessage: FormatWithApplicationName(LocalizedStrings.AddHardwareDialog_LearnMoreAboutSetupTargetForUse), 
                    learnMoreHelpLink: "http://help.vendor.example/r/targetsetup");
            }

            if (unsupportedHardware.SupportsAddWithUsbProvisioning)
            {
                return (
                    message: LocalizedStrings.AddHardwareDialog_SetupWithLinuxRTRecoveryDriveDescription,
                    warning: true, 
                    learnMoreMessage: FormatWithApplicationName(LocalizedStrings.AddHardwareDialog_LearnMoreAboutNILinuxRecoveryUsbTool), 
                    learnMoreHelpLink: "http://help.vendor.example/r/recoveryusb");
            }

            if (unsupportedHardware.NotSupported)
            {
                // The help link comes from the help system through Host, not from a fixed address.
                var learnMoreHelpLink = HelpCommonHelpers.GetMoreHelpLink(AddHardwareDialogCommands.UnsupportedHardwareHelpId, Host);
                return (
                    message: FormatWithApplicationName(LocalizedStrings.AddHardwareDialog_NotSupportedDescription), 
                    warning: true, 
                    learnMoreMessage: FormatWithApplicationName(LocalizedStrings.AddHardwareDialog_LearnMoreAboutSupportedHardware), 
                    learnMoreHelpLink: learnMoreHelpLink);
            }
            
            return (
                message: LocalizedStrings.AddHardwareDialog_UnsupportedHardwareAtAddress, 
                warning: true, 
                learnMoreMessage: string.Empty, 
                learnMoreHelpLink: string.Empty);
        }

        /// <summary>
        /// The base message's first format slot receives the application name, or an empty string
        /// when there was no Host.
        /// </summary>
        private string FormatWithApplicationName(string baseMessage)
        {
            return string.Format(CultureInfo.CurrentCulture, baseMessage, _applicationName);
        }

        private bool TrySetDialogStateBeforeConnecting()
        {
            // Initial means a fresh connect; any other state, e.g. PromptForPassword, means the
            // user is retrying with a password.
            if (AddChosenHardwareDialogState == AddChosenHardwareDialogState.Initial)
            {
                if (!ValidateHardwareAddress())
                {
                    ShowWarning(LocalizedStrings.AddHardwareDialog_UnknownAddressFormat);
                    return false;
                }

                ShowStatus(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_AttemptingToIdentifyHardware, HardwareAddress));
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Connecting;
            }
            else
            {
                // Disables the password action until the user edits the password again, which
                // blocks a second submit while this one runs.
                IsLegalPassword = false;

                ShowStatus(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_VerifyingPassword, HardwareAddress));
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.Authenticating;
            }

            return true;
        }

        private bool ValidateHardwareAddress()
        {
            return IPAddress.TryParse(HardwareAddress, out var ipv4Address)
                ? ipv4Address.AddressFamily == AddressFamily.InterNetwork
                : Uri.CheckHostName(HardwareAddress) == UriHostNameType.Dns;
        }

        /// <summary>
        /// Returns true only when the host choice is shown, which tells the caller to stop and let
        /// the user pick a host before adding.
        /// </summary>
        private bool UpdateSelectableHosts(INetworkHardwareDiscovery networkHardwareAgent)
        {
            ShowHostSelection = SupportsAddToRemoteSystems(networkHardwareAgent);

            if (!ShowHostSelection)
            {
                return false;
            }

            UpdateSelectableHosts();
            return true;
        }

        protected override void UpdateSelectableHosts()
        {
            // The base class fills the host list first; this override then tells the user to pick
            // a host and add.
            base.UpdateSelectableHosts();
            ShowStatus(LocalizedStrings.AddHardwareDialog_ClickToAddDeviceToHost);
        }

        private bool SupportsAddToRemoteSystems(INetworkHardwareDiscovery networkHardwareAgent)
        {
            // A null manager gives a null state, which fails the comparison and short-circuits
            // before RemoteSystems is read; at least one connected remote system is required.
            return networkHardwareAgent.SupportsAddToRemoteSystems
                && DialogModel.RemoteSystemsManager?.InitializationState == RemoteSystemsManagerState.Initialized
                && DialogModel.RemoteSystemsManager.RemoteSystems.Any(rs => rs.IsConnected());
        }

        private bool UpdateConfirmRegistration()
        {
            // Only the first row is checked; an empty list or a row without HardwareInfo yields a
            // null state, so no confirmation is needed.
            var deviceViewModel = SelectedHardwareDetails.FirstOrDefault();
            var systemNode = deviceViewModel?.HardwareInfo;
            if (systemNode?.RegistrationState != RegistrationState.RegisteredToOther)
            {
                return false;
            }

            // The row is flagged for confirmation and the action column is shown so the user can
            // confirm taking the hardware over.
            deviceViewModel.ConfirmRegistration = true;
            ShowActionColumn = true;

            var registeredToName = systemNode.RegisteredTo;
            // The status names the current owner when one is known and otherwise uses the
            // unknown-owner text.
            ShowStatus(string.IsNullOrEmpty(registeredToName)
                ? LocalizedStrings.AddHardwareDialog_RegisteredToUnknown
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_RegisteredToAnother, registeredToName));

            return true;
        }

        /// <summary>
        /// Adds hardware and close dialog.
        /// </summary>
        public async Task AddHardwareAndCloseDialogAsync()
        {
            try
            {
                // Restart gives a fresh add duration for each attempt, e.g. a retry after
                // AddFailed.
                _addHardwareStopwatch.Restart();

                await AddHardwareAsync();
                // The dialog closes only after the add finishes without throwing, and the add is
                // logged only after the close is requested; this also happens when no row was
                // included and nothing was added.
                RequestClose();
                _addHardwareStopwatch.Stop();

                LogAddNetworkHardwareData();
            }
            catch (DeploymentException deploymentEx)
            {
                // Both handled failures move to AddFailed, which clears IsBusy, log the error and
                // show the address plus the exception message as a warning. Any other exception
                // leaves the state at Adding.
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.AddFailed;

                var ceipExceptionData = new Dictionary<string, object>
                {
                    { nameof(DeploymentException), deploymentEx.StatusCode  }
                };

                CoreEventSource.Log.LogUsage(CeipErrorKey, ceipExceptionData, ErrorCeipUniqueId);

                ShowWarning(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ErrorAddingDevice, HardwareAddress, deploymentEx.Message));
            }
            catch (RegistrationException regEx)
            {
                AddChosenHardwareDialogState = AddChosenHardwareDialogState.AddFailed;

                var ceipExceptionData = new Dictionary<string, object>();
                ceipExceptionData.Add(nameof(RegistrationException), regEx.GetType().Name);
                // Model, vendor and registration state are logged only when the exception is an
                // UnsupportedRegistrationException that carries a remote system.
                if ((regEx as UnsupportedRegistrationException)?.RemoteSystem is IRemoteSystem remoteSystem)
                {
                    ceipExceptionData["ModelName"] = remoteSystem.ProductName;
                    ceipExceptionData[nameof(remoteSystem.VendorName)] = remoteSystem.VendorName;
                    ceipExceptionData[nameof(remoteSystem.RegistrationState)] = remoteSystem.RegistrationState.ToString();
                }

                CoreEventSource.Log.LogUsage(CeipErrorKey, ceipExceptionData, ErrorCeipUniqueId);

                ShowWarning(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ErrorAddingDevice, HardwareAddress, regEx.Message));
            }
            finally
            {
                // Runs on every path; calling Stop on an already stopped Stopwatch has no effect.
                _addHardwareStopwatch.Stop();
            }
        }

        /// <summary>
        /// Add hardware.
        /// </summary>
        public Task AddHardwareAsync()
        {
            // The filter is lazy, so it runs once for the Any check and again when the dialog
            // model enumerates it.
            var hardwareDetailsToAdd = SelectedHardwareDetails.Where(d => d.Include);

            // With no included rows the state stays as it was and nothing is shown.
            if (!hardwareDetailsToAdd.Any())
            {
                return Task.CompletedTask;
            }

            AddChosenHardwareDialogState = AddChosenHardwareDialogState.Adding;
            ShowStatus(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_AddingDevice, HardwareAddress));
            // Without a chosen host the hardware goes to the local system;
            // LogAddNetworkHardwareData applies the same fallback to decide whether a remote
            // system was used.
            var systemId = SelectedHost?.PersistentSystemId ?? "localhost";
            return DialogModel.AddHardwareToSystemAsync(hardwareDetailsToAdd, systemId, Password ?? string.Empty);
        }

        private bool CanLaunchMax(object parameter)
        {
            // Also requires the previous launch to have finished, so the command stays disabled
            // while a launch is pending.
            return NiMaxLauncherUtilities.IsInstalled && NiMaxLauncherUtilities.LastLaunch.IsCompleted;
        }

        private void ExecuteLaunchMax(object parameter)
        {
            // The launch is not awaited, so the user action is logged straight away, whether or
            // not the launch later succeeds.
            AsyncHelpers.IgnoreAwait(LaunchMaxAsync(parameter), nameof(ExecuteLaunchMax));
            LogLaunchMaxExecuted(parameter as HardwareDetails);
        }

        private async Task LaunchMaxAsync(object parameter)
        {
            string maxArgument = null;
            // A HardwareDetails parameter gets an argument built for that hardware; any other
            // parameter, or a null built argument, falls back to the fixed argument.
            if (parameter is HardwareDetails details)
            {
                maxArgument = await NiMaxLauncherUtilities.FormatMaxArgumentAsync(Host, details.HardwareInfo);
            }
            await NiMaxLauncherUtilities.LaunchApplicationAsync(maxArgument 
                ?? "{445BED7A-A46D-419A-83AF-EB9A5F6E63ED}", 5000);
        }

        internal void LogLaunchMaxExecuted(HardwareDetails details)
        {
            // The model name is added only when the action came from a specific row.
            var action = UserActionMetadataHelper.Create(LaunchNiMaxCeipUniqueId, CommandSourceType.Menu, CeipLocationKey);

            if (details != null)
            {
                action.AddCustomMetadata("ModelName", details.ModelName);
            }

            UserActionUsageEvent.LogUserAction(action);
        }

        private void OnLaunchUnsupportedHardwareHelpLink(object parameter)
        {
            // The help page opens only when a link can be resolved, but the click is logged either
            // way.
            var learnMoreHelpLink = HelpCommonHelpers.GetMoreHelpLink(AddHardwareDialogCommands.UnsupportedHardwareHelpId, Host);
            if (!string.IsNullOrEmpty(learnMoreHelpLink))
            {
                HelpCommonHelpers.LaunchHelpLink(Host, learnMoreHelpLink);
            }
            UserActionUsageEvent.LogUserAction(UserActionMetadataHelper.Create(LearnMoreLinkCeipUniqueId, CommandSourceType.Menu, CeipLocationKey));
        }

        private bool CanInstallSupport(object parameter)
        {
            // Disabled when there is no package manager interface or the row has no hardware
            // identifier. Rows with store results need the command-mode application, other rows
            // the interactive one.
            var hardwareDetails = parameter as HardwareDetails;
            var packageManagerUserInterface = DialogModel.PackageManagerUserInterface;

            if (packageManagerUserInterface == null || hardwareDetails?.HardwareIdentifier == null)
            {
                return false;
            }

            return hardwareDetails.StoreQueryResults == null
                ? packageManagerUserInterface.CanShowInteractiveApplication()
                : packageManagerUserInterface.CanRunCommandModeApplication;
        }

        private void ExecuteInstallSupport(object parameter)
        {
            AsyncHelpers.IgnoreAwait(ExecuteInstallSupportAsync(parameter as HardwareDetails), nameof(ExecuteInstallSupport));
        }

        private async Task ExecuteInstallSupportAsync(HardwareDetails hardwareDetails)
        {
            try
            {
                // Same split as CanInstallSupport: rows with store query results install the store
                // item directly, others open the package manager filtered to this hardware's
                // support strings.
                if (hardwareDetails.StoreQueryResults != null)
                {
                    await DialogModel.InstallStoreItemAsync(hardwareDetails);
                }
                else
                {
                    var supportStrings = hardwareDetails.HardwareIdentifier.GetHardwareSupportStrings();
                    var inputParameters = VelleviaGuiInputParameters.CreateBuilder()
                        .WithDefaults()
                        .WithFilter(supportStrings)
                        .Build();
                    DialogModel.PackageManagerUserInterface.LaunchApplication(inputParameters);
                }
            }
            catch (UserVisibleException exc)
            {
                NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageManagerLaunchFailure, exc.UserVisibleMessage),
                    LocalizedStrings.AddHardwareDialog_AddHardwareDialogTitle);
            }
        }

        private bool CanAddHardware(object parameter)
        {
            // Reads the field directly; the value is the same one IsAdding and the busy flag
            // follow.
            return _addChosenHardwareDialogState == AddChosenHardwareDialogState.ReadyToAdd;
        }

        private void ExecuteAddHardware(object parameter)
        {
            AsyncHelpers.IgnoreAwait(AddHardwareAndCloseDialogAsync(), nameof(ExecuteAddHardware));
        }

        private bool CanSetup(object parameter)
        {
            if (!(parameter is HardwareDetails hardwareDetails))
            {
                return false;
            }

            var accessIdentifier = new UnregisteredSystemAccessIdentifier(hardwareDetails.HardwareInfo);
            var queryService = Host.GetSharedExportedValueOrDefault<IRemoteSystemOperationStateQuery>();

            // Parsed as (service present && operation in progress) || AddWithSetupEnabled, so a
            // row whose setup is already running stays enabled even when setup is otherwise off.
            return queryService != null && queryService.IsOperationInProgress(RemoteSystemDialogTypes.ManageSoftware, accessIdentifier) || hardwareDetails.AddWithSetupEnabled;
        }

        private void ExecuteSetup(object parameter)
        {
            AsyncHelpers.IgnoreAwait(ExecuteSetupCoreAsync(parameter), nameof(ExecuteSetup));
        }

        private async Task ExecuteSetupCoreAsync(object parameter)
        {
            if (!(parameter is HardwareDetails hardwareDetails))
            {
                return;
            }

            // The hardware is contacted again first, and setup stops if it can't be reached or
            // lacks drivers.
            if (!await CanConnectToHardwareAsync(hardwareDetails))
            {
                return;
            }

            var accessIdentifier = new UnregisteredSystemAccessIdentifier(hardwareDetails.HardwareInfo);
            // The setup dialog is given the row's own network address and the password currently
            // typed in this dialog.
            var accessInfo = new SimpleRemoteSystemAccessInformation(hardwareDetails.HardwareInfo.NetworkConnectionAddress, "admin", Password, accessIdentifier);
            // An unregistered device has no persistent system ID to key the dialog's alerts by.
            AsyncHelpers.IgnoreAwait(RemoteSystemDialogLauncherWrapper.Create(
                Host, RemoteSystemDialogTypes.ManageSoftware, accessInfo, string.Empty).LaunchDialogWithAlertAsync(), nameof(ExecuteSetupCoreAsync));

            // The setup dialog's launch is not awaited, so this dialog closes right after starting
            // it.
            RequestClose();
        }

        private async Task<bool> CanConnectToHardwareAsync(HardwareDetails hardwareDetails)
        {
            try
            {
                // No earlier agents are passed, so discovery starts fresh at the row's own address
                // instead of HardwareAddress.
                var hardwareAgentResults = await DialogModel.GetHardwareAtAddressAsync(hardwareDetails.HardwareInfo.NetworkConnectionAddress, Password, HardwareConnectionTimeOut,
                    Enumerable.Empty<INetworkHardwareDiscovery>());

                if (hardwareAgentResults.MissingDrivers.ToSafeEnumerable().Any()
                    || hardwareAgentResults.Failed)
                {
                    // Only the message part of the formatter is used, but that call still updates
                    // this dialog's detail table and learn-more properties.
                    NIMessageBox.Show(FormatFailedHardwareAgentResults(hardwareAgentResults, hardwareDetails).message,
                        LocalizedStrings.AddHardwareDialog_SetupDialogCaption);
                    return false;
                }
            }
            catch (InvalidCredentialsRegistrationException)
            {
                // Deliberately ignore Invalid Credentials exception as system might already been in registered to current system state.
                // In such case we want to move forward and trigger Setup using available credentials.
            }

            return true;
        }

        private void ExecuteUsbProvisioningHelp(object parameter)
        {
            // Always opens the same fixed recovery-USB help page, whatever row is clicked.
            LaunchWebBrowserHelpers.LaunchWebBrowser(new Uri("http://help.vendor.example/r/recoveryusb"));
        }

        private void LaunchLearnMoreHelp(object parameter)
        {
            // Opens whatever link the last failed connect stored; ResetState leaves it empty.
            HelpCommonHelpers.LaunchHelpLink(Host, LearnMoreHelpLink);
        }

        private void LogAddNetworkHardwareData()
        {
            // Every selected row is counted here, included or not, since the Include flag is not
            // checked.
            var hardwareNames = SelectedHardwareDetails.Select(hardware => hardware.ModelName);
            // True when any row was found through RemoteSystemsDiscoveryAgent.
            var usedHostname = SelectedHardwareDetails.Any(
                hardware => hardware.HardwareAgent is RemoteSystemsDiscoveryAgent);
            bool addedToRemoteSystem = (SelectedHost?.PersistentSystemId ?? "localhost") != "localhost";
            var connectDurationInSeconds = _connectStopwatch.Elapsed.TotalSeconds;
            var addDurationInSeconds = _addHardwareStopwatch.Elapsed.TotalSeconds;
            // Counts only systems registered to this one, and 0 when there is no remote systems
            // manager.
            var remoteSystemsCount = DialogModel.RemoteSystemsManager?.RemoteSystems
                .Count(rs => rs.RegistrationState == RegistrationState.RegisteredToCurrentSystem) ?? 0;
            var action = UserActionMetadataHelper.Create("AddHardwareDialog:Add", CommandSourceType.Menu, "AddHardwareDialog");
            action.AddCustomMetadata(ModelKey, hardwareNames);
            // Taken from the address as it reads now, so it reflects the last text the user
            // connected with.
            action.AddCustomMetadata(SourceKey, HardwareAddressOrigin);
            action.AddCustomMetadata(IsRemoteSystemKey, usedHostname);
            action.AddCustomMetadata(IsAddedInRemoteSystemKey, addedToRemoteSystem);
            action.AddCustomMetadata(ConnectDurationKey, connectDurationInSeconds);
            action.AddCustomMetadata(AddDurationKey, addDurationInSeconds);
            action.AddCustomMetadata(RemoteSystemsCountKey, remoteSystemsCount);
            UserActionUsageEvent.LogUserAction(action);
        }

        private void ShowWarning(string message)
        {
            // The indicator flag is set and announced before the message changes, so the message
            // appears with the matching indicator.
            _showWarningIndicator = true;
            NotifyPropertyChanged(nameof(ShowWarningIndicator));
            ConnectionStatus = message;
        }

        private void ShowStatus(string message)
        {
            // Same as ShowWarning but clears the indicator; ResetState uses it with an empty
            // message to clear both.
            _showWarningIndicator = false;
            NotifyPropertyChanged(nameof(ShowWarningIndicator));
            ConnectionStatus = message;
        }

        private string _hardwareAddress;
        private AddChosenHardwareDialogState _addChosenHardwareDialogState;
        private string _connectionStatus;
        private bool _showWarningIndicator;
        private string _learnMoreMessage;
        private string _learnMoreHelpLink;
        private bool _isLegalPassword;
        private string _password;
        private IReadOnlyList<HardwareDetails> _selectedHardwareDetails;
        private bool _showDetailsInTable;
        private bool _showMiscellaneousInformationColumn;
        private bool _showIncludeCheckboxColumn;
        private bool _showHostSelection;
        private bool _showActionColumn;
        /// <summary>
        /// Set once in the constructor and used only by FormatWithApplicationName.
        /// </summary>
        private readonly string _applicationName;
    }
}
