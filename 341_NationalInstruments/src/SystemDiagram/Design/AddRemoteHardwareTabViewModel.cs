using NationalInstruments.Core;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design
{
    #region AddRemoteHardwareTabViewModel Class

    /// <summary>
    /// The ViewModel for the Remote Hardware tab on the add hardware dialog
    /// </summary>
    internal sealed class AddRemoteHardwareTabViewModel : AddNetworkHardwareTabViewModel
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the AddRemoteHardwareTabViewModel class
        /// </summary>
        /// <param name="addHardwareDialogViewModel">The add hardware dialog ViewModel associated with this tab</param>
        public AddRemoteHardwareTabViewModel(AddHardwareDialogViewModel addHardwareDialogViewModel) : base(addHardwareDialogViewModel)
        {
            ConnectCommand = new RelayCommand(ExecuteConnect, CanExecuteConnect);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Regex to determine legality of the hardware address
        /// </summary>
        private static readonly Regex _legalAddressRegex = new Regex("^[0-9a-zA-Z\\-\\._:]+$");

        /// <summary>
        /// Boolean to determine when it's legal to press the connect button
        /// </summary>
        private bool _enableConnectButton;

        /// <summary>
        /// keeps track of the remote hardware address
        /// </summary>
        private string _remoteHardwareAddress = string.Empty;

        /// <summary>
        /// Gets or sets the remote hardware address entered by the user
        /// </summary>
        public string RemoteHardwareAddress
        {
            get { return _remoteHardwareAddress; }
            set
            {
                // An unchanged value returns early, so rebinding the same text does not reset the
                // panel.
                if (_remoteHardwareAddress == value)
                {
                    return;
                }

                _remoteHardwareAddress = value;
                NotifyPropertyChanged(nameof(RemoteHardwareAddress));
                // Any edit after a connect hides the chosen-hardware panel and resets state, so
                // the panel never shows results for an address other than the one typed.
                ResetAddChosenHardwareGridIfNeeded();
                EnableConnectButtonIfNeeded();
            }
        }

        private void ResetAddChosenHardwareGridIfNeeded()
        {
            // ResetState runs only while the panel is shown, so typing before any connect does not
            // reset anything.
            if (ShowAddChosenHardwareGrid)
            {
                ShowAddChosenHardwareGrid = false;
                ResetState(); 
            }
        }

        /// <summary>
        /// Backing field for ShowAddChosenHardwareGrid
        /// </summary>
        private bool _showAddChosenHardwareGrid = false;

        /// <summary>
        /// Determines whether or not to show to the ChosenAddHardwareControl
        /// </summary>
        public bool ShowAddChosenHardwareGrid
        {
            get { return _showAddChosenHardwareGrid; }
            set
            {
                _showAddChosenHardwareGrid = value;
                NotifyPropertyChanged(nameof(ShowAddChosenHardwareGrid));
            }
        }

        /// <summary>
        /// Called when the state of _remoteHardwareAddress changes to determine
        /// whether or not the connect button should be enabled
        /// </summary>
        private void EnableConnectButtonIfNeeded()
        {
            var isLegalAddress = _remoteHardwareAddress.Length < 255 && _legalAddressRegex.IsMatch(_remoteHardwareAddress);
            _enableConnectButton = isLegalAddress;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Determines whether or not the _connectCommand can execute
        /// </summary>
        /// <param name="parameter">Optional parameter only used by commands that don't take a valued paramter</param>
        /// <returns>Returns 'true' if _connectCommand can execute, otherwise 'false'</returns>
        private bool CanExecuteConnect(object parameter)
        {
            return _enableConnectButton;
        }

        /// <summary>
        /// Executes the _connectCommand
        /// </summary>
        /// <param name="parameter">Optional parameter only used by commands that don't take a valued paramter</param>
        private void ExecuteConnect(object parameter)
        {
            // Fire-and-forget: the command returns at once, and callers that must wait for the
            // connect use ConnectToRemoteHardwareAddressAsync directly.
            AsyncHelpers.IgnoreAwait(ConnectToRemoteHardwareAddressAsync());
        }

        /// <summary>
        /// Contains logic to connect to the hardware address the user provides.
        /// 
        /// Kept in an awaitable method so that callers can wait for the connect operation to complete
        /// </summary>
        /// <returns>An asynchronous task that tracks the ConnectToRemoteHardwareAddressAsync operation</returns>
        public async Task ConnectToRemoteHardwareAddressAsync()
        {
            // A direct caller that bypasses the command gets the same check, so an empty, too-long
            // or illegal address never starts a connection.
            if (_enableConnectButton)
            {
                // Cleared before the await so the command stays disabled while connecting; it
                // comes back only when the address is edited again, because this is the only other
                // place _enableConnectButton is set.
                _enableConnectButton = false;
                // Copied before showing the panel so the connect uses the address as it was when
                // the command ran.
                HardwareAddress = RemoteHardwareAddress;
                ShowAddChosenHardwareGrid = true;
                await ConnectToSelectedHardwareAsync();
            }
        }
        #endregion
    }
    #endregion
}
