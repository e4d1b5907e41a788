/*
 * View model for a tab that lists the dialog model's discovered and unsupported hardware.
 * Connecting to a chosen item makes it the single selection, takes its network address, shows the
 * chosen-hardware grid and then runs the base connect. Forgetting an item asks for OK/Cancel
 * confirmation first, then reports registration or deployment failures in a message box. The
 * constructor subscribes to changes in the unsupported collection to raise ShowUnsupportedHardware
 * notifications, and OnDialogClosing detaches that handler again.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Data;
    using System.Windows.Input;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.SystemDesigner.Resources;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemManagement;

    internal sealed class AddDiscoveredHardwareTabViewModel : AddNetworkHardwareTabViewModel
    {
        public AddDiscoveredHardwareTabViewModel(AddHardwareDialogViewModel addHardwareDialogViewModel)
            : base(addHardwareDialogViewModel)
        {
            // Only the first composition host is used; with no host the name is an empty string,
            // so GetUnsupportedHeader can still call ToUpper.
            _applicationName = DialogModel.QueryService<ICompositionHost>().FirstOrDefault()?.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName ?? string.Empty;

            AvailableDiscoveredSystems = DialogModel.AvailableDiscoveredHardware;

            // Available Hardware is populated on a background thread so enable synchronization to prevent cross thread exception on clear/add
            BindingOperations.EnableCollectionSynchronization(AvailableDiscoveredSystems, _lock);
            // The handler attached here is removed in OnDialogClosing, so that call is needed to
            // release the subscription.
            UnsupportedHardware = DialogModel.UnsupportedHardware;
            UnsupportedHardware.CollectionChanged += UnsupportedHardware_CollectionChanged;

            // The install action is shown only when running on Windows.
            ShowInstallAction = OSInformation.OSType == OSType.Windows;
            ShowDetailsInTable = true;

            // CanExecuteConnect enables Connect only for a HardwareDetails parameter, so a null or
            // other parameter disables it.
            ConnectCommand = new RelayCommand(ExecuteConnect, CanExecuteConnect);
            ForgetHardwareCommand = new RelayCommand(ForgetHardware);
        }

        public ObservableCollection<HardwareDetails> AvailableDiscoveredSystems { get; }

        public ObservableCollection<HardwareDetails> UnsupportedHardware { get; }

        /// <summary>
        /// Gets UI text for Unsupported Header with Application Name
        /// </summary>
        public string UnsupportedHeader => GetUnsupportedHeader();

        public bool ShowAddChosenHardwareGrid
        {
            get
            {
                return _showAddChosenHardwareGrid;
            }

            set
            {
                // Raises the notification on every set, even when the value is unchanged.
                _showAddChosenHardwareGrid = value;
                NotifyPropertyChanged(nameof(ShowAddChosenHardwareGrid));
            }
        }

        /// <summary>
        /// Any() is evaluated on each read, and UnsupportedHardware_CollectionChanged raises the
        /// notification so bindings read it again after every add, remove or clear.
        /// </summary>
        public bool ShowUnsupportedHardware => UnsupportedHardware.Any();

        public bool ShowInstallAction { get; }

        public ICommand ForgetHardwareCommand { get; }

        protected override bool ShouldAddAfterConnect => true;

        public override void OnDialogClosing()
        {
            UnsupportedHardware.CollectionChanged -= UnsupportedHardware_CollectionChanged;
            base.OnDialogClosing();
        }

        #region "Overrides"

        protected override string HardwareAddressOrigin => DiscoveredTabSource;
        #endregion

        #region "Command Handling"

        private bool CanExecuteConnect(object parameter)
        {
            return parameter is HardwareDetails;
        }

        private void ExecuteConnect(object parameter)
        {
            // Execute can be called without a CanExecute check, so the type is tested again, and
            // any other parameter is silently ignored.
            if (parameter is HardwareDetails hardwareDetails)
            {
                AsyncHelpers.IgnoreAwait(ConnectAndAddDiscoveredHardwareAsync(hardwareDetails));
            }
        }

        private Task ConnectAndAddDiscoveredHardwareAsync(HardwareDetails hardwareDetails)
        {
            // The selection becomes a one-element array holding just this item, and it is set
            // together with the address before the base connect starts.
            SelectedHardwareDetails = new[] { hardwareDetails };
            HardwareAddress = hardwareDetails.HardwareInfo.NetworkConnectionAddress;
            ShowAddChosenHardwareGrid = true;
            return ConnectToSelectedHardwareAsync();
        }

        private void ForgetHardware(object parameter)
        {
            if (parameter is HardwareDetails hardwareDetails)
            {
                AsyncHelpers.IgnoreAwait(ForgetHardwareAsync(hardwareDetails));
            }
        }

        /// <summary>
        /// Does nothing when the user cancels. Only RegistrationException and DeploymentException
        /// are caught and shown. Any other exception faults the returned task, which ForgetHardware
        /// passes to IgnoreAwait.
        /// </summary>
        internal async Task ForgetHardwareAsync(HardwareDetails hardwareDetails)
        {
            if (ConfirmForgetHardware(hardwareDetails))
            {
                var hardwareInfo = hardwareDetails.HardwareInfo;
                try
                {
                    await hardwareDetails.HardwareAgent.ForgetHardwareAsync(hardwareInfo);
                }
                catch (RegistrationException registrationException)
                {
                    HandleRemovalException(hardwareInfo, registrationException);
                }
                catch (DeploymentException deploymentException)
                {
                    HandleRemovalException(hardwareInfo, deploymentException);
                }
            }
        }

        private bool ConfirmForgetHardware(HardwareDetails hardwareDetails)
        {
            string content = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ForgetDialogMessage, hardwareDetails.HardwareInfo.DisplayName);
            // Only an OK result confirms, so any other result keeps the hardware.
            return (NIMessageBoxResult)NIMessageBox.Show(content, LocalizedStrings.AddHardwareDialog_ForgetDialogCaption, NIMessageBoxButton.OKCancel) == NIMessageBoxResult.OK;
        }

        private void HandleRemovalException(AvailableHardwareInfo hardwareInfo, Exception e)
        {
            // The message combines the hardware's display name with the exception's message text.
            string content = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ForgetDialogException, hardwareInfo.DisplayName, e.Message);
            NIMessageBox.Show(content, LocalizedStrings.AddHardwareDialog_ForgetDialogCaption);
        }

        #endregion

        #region "Helpers"

        private string GetUnsupportedHeader()
        {
            // The application name is upper-cased in the current culture before it is inserted
            // into the localized header format.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_Header_UnsupportedHardware, _applicationName.ToUpper(CultureInfo.CurrentCulture));
        }

        private void UnsupportedHardware_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(ShowUnsupportedHardware));
        }

        /// <summary>
        /// The lock is static, so all instances share one object for the collection synchronization
        /// enabled in the constructor.
        /// </summary>
        private static readonly object _lock = new();
        private const string DiscoveredTabSource = "DiscoveredTab";
        private bool _showAddChosenHardwareGrid;
        private readonly string _applicationName;
        #endregion
    }
}
