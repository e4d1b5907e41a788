/*
 * Lets the user type a remote hardware address, validates it to enable a Connect button, and
 * starts a connection through the base view model. Each change of address first clears any
 * chosen-hardware grid that is showing, resetting the password, the authentication layer, the
 * dialog state and the detail rows. It then re-checks the address to set EnableConnectButton.
 * Connecting disables the button, copies the typed address into HardwareAddress, shows the grid
 * and awaits the base class's network connection.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class AddRemoteHardwareViewModel : AddChosenHardwareViewModel
    {
        private string _remoteHardwareAddress = string.Empty;
        private bool _enableConnectButton;
        private bool _showAddChosenHardwareGrid;

        /// <summary>
        /// The pattern accepts one or more ASCII letters, digits, hyphens, periods or underscores,
        /// so an empty string or one with spaces or colons does not match.
        /// </summary>
        private static readonly Regex _legalAddressRegex = new Regex("^[0-9a-zA-Z\\-\\._]+$");

        public AddRemoteHardwareViewModel(AddHardwareDialogModel addHardwareDialogModel)
            : base(addHardwareDialogModel)
        { }

        public string RemoteHardwareAddress
        {
            get { return _remoteHardwareAddress; }
            set
            {
                // Assigning the same text returns early, so it neither notifies, resets the grid
                // nor re-validates.
                if (_remoteHardwareAddress == value)
                {
                    return;
                }

                _remoteHardwareAddress = value;
                NotifyPropertyChanged("RemoteHardwareAddress");
                // The grid is reset before validation, so editing the address after a connection
                // attempt discards that attempt's state.
                ResetAddChosenHardwareGridIfNeeded();
                EnableConnectButtonIfNeeded();
            }
        }

        private void ResetAddChosenHardwareGridIfNeeded()
        {
            // Nothing is reset unless a connection attempt has already shown the grid.
            if (!ShowAddChosenHardwareGrid)
            {
                return;
            }

            Password = string.Empty;
            ShowAddChosenHardwareGrid = false;
            ShowAuthenticationLayer = false;
            AddChosenHardwareDialogState = AddChosenHardwareDialogState.Initial;
            HardwareDetailsRows = new System.Collections.Generic.List<HardwareDetails>();
        }

        public bool ShowAddChosenHardwareGrid
        {
            get { return _showAddChosenHardwareGrid; }
            set
            {
                _showAddChosenHardwareGrid = value;
                NotifyPropertyChanged("ShowAddChosenHardwareGrid");
            }
        }

        private void EnableConnectButtonIfNeeded()
        {
            // For example, "lab-cRIO_01.local" has 17 characters and matches, which enables the
            // button. A 64-character name fails the length check, and "lab device" fails the
            // pattern because of the space.
            bool validAddress = _remoteHardwareAddress.Length < 64 && _legalAddressRegex.IsMatch(_remoteHardwareAddress);
            EnableConnectButton = validAddress;
        }

        public bool EnableConnectButton
        {
            get { return _enableConnectButton; }
            set
            {
                _enableConnectButton = value;
                NotifyPropertyChanged("EnableConnectButton");
            }
        }

        public async Task ConnectToRemoteHardwareAddressAsync()
        {
            // Within this class the button is enabled again only by a later change of address.
            EnableConnectButton = false;

            HardwareAddress = RemoteHardwareAddress;
            ShowAddChosenHardwareGrid = true;
            await ConnectToNetworkHardwareAsync();
        }
    }
}
