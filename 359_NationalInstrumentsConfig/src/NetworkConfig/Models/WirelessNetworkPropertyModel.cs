/*
 * Models the wireless network choice for an adapter. It keeps an observable list of network
 * options and a current selection, and writes that selection back to the system property bag. The
 * constructor seeds the list with the connected WLAN network, if there is one, and the manual
 * connection entry. BeginChoiceUpdate asks the owner to scan. OnUpdateComplete reads the scan
 * results from the bag, merges duplicates and hands the list to SetNewAvailableNetworks, which
 * rebuilds the collection in place around the selected item. CacheConnectedNetwork and
 * RestoreConnectedNetworkSelection sync the list with the connected network, and the saved-network
 * checks read the bag's saved list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Config.Constants;
using NationalInstruments.SystemApi;
using NationalInstruments.Config.Data.SystemApi;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    public class WirelessNetworkPropertyModel : SysApiPropertyModel, IGetChoicesAsync
    {
        private NetworkAdapterSource _owner;
        private WirelessNetworkOption _selectedNetwork;
        private ObservableCollection<WirelessNetworkOption> _availableNetworks;
        private bool _isUpdating;
        private NetworkID _connectedNetwork;
        private AdapterMode _connectedNetworkAdapterMode;

        public WirelessNetworkPropertyModel(SysPropertyBag bag, NetworkAdapterSource owner)
            : base(bag)
        {
            _connectedNetwork = new NetworkID(bag);
            _connectedNetworkAdapterMode = (AdapterMode)bag.GetProperty<uint>(NetworkAttribute.AdapterMode);
            _owner = owner;
            _availableNetworks = new ObservableCollection<WirelessNetworkOption>();
            // The connected network is pre-selected by setting the field directly, so construction
            // raises no change notification and writes nothing to the bag.
            if (!_connectedNetwork.IsEmpty && _connectedNetworkAdapterMode == AdapterMode.TcpIpWlan)
            {
                var initialOption = new WirelessNetworkOption(bag);
                _availableNetworks.Add(initialOption);
                _selectedNetwork = initialOption;
            }
            // The manual connection entry is always in the list, whatever else is present.
            _availableNetworks.Add(WirelessNetworkOption.ManualConnectionOption);
            this.IsWritable = true;
        }

        #region Model Properties

        public WirelessNetworkOption SelectedNetwork
        {
            get
            {
                return _selectedNetwork;
            }
            set
            {
                InternalSetSelectedNetwork(value, true, false);
            }
        }

        /// <summary>
        /// Replacing the selection with a different instance always saves it. Setting the same
        /// instance saves only if forceSaveSelection is true. userInitiated decides whether the
        /// full WlanCurrent attributes are written too. The public setter passes (true, false), so
        /// re-assigning the current option writes nothing.
        /// </summary>
        private void InternalSetSelectedNetwork(WirelessNetworkOption value, bool userInitiated, bool forceSaveSelection)
        {
            if (!ReferenceEquals(_selectedNetwork, value))
            {
                _selectedNetwork = value;
                forceSaveSelection = true;
                OnPropertyChanged("SelectedNetwork");
            }
            if (forceSaveSelection)
            {
                SaveSelectionToBag(userInitiated);
            }
        }

        private void SaveSelectionToBag(bool saveAllNetworkInfo)
        {
            string newValue;
            // A null selection clears the SSID and the connection, security and EAP types to empty
            // and 0. It leaves the link quality attribute as it was.
            if (_selectedNetwork == null)
            {
                if (saveAllNetworkInfo)
                {
                    Bag.SetProperty(NetworkAttribute.WlanCurrentSsid, string.Empty);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentConnectionType, 0u);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentSecurityType, 0u);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentEapType, 0u);
                }
                newValue = string.Empty;
            }
            else if (ReferenceEquals(_selectedNetwork, WirelessNetworkOption.ManualConnectionOption))
            {
                newValue = _selectedNetwork.ToString();
            }
            else
            {
                if (saveAllNetworkInfo)
                {
                    Bag.SetProperty(NetworkAttribute.WlanCurrentSsid, _selectedNetwork.SSID);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentSecurityType, (uint)_selectedNetwork.SecurityType);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentConnectionType, (uint)_selectedNetwork.ConnectionType);
                    Bag.SetProperty(NetworkAttribute.WlanCurrentLinkQuality, (uint)_selectedNetwork.SignalQuality, false);
                }
                newValue = _selectedNetwork.SSID;
            }
            Bag.SetProperty(NetworkAttribute.WirelessNetworkSelection, newValue, false);
        }

        public ObservableCollection<WirelessNetworkOption> AvailableNetworks
        {
            get
            {
                return _availableNetworks;
            }
        }

        public bool IsUpdating
        {
            get
            {
                return _isUpdating;
            }
            private set
            {
                _isUpdating = value;
                OnPropertyChanged("IsUpdating");
            }
        }

        public void BeginChoiceUpdate()
        {
            // The flag is cleared again at the start of OnUpdateComplete, so a new scan can start
            // only after the previous callback has run.
            if (!IsUpdating) //safety to prevent multiple updates overlapping
            {
                IsUpdating = true;
                _owner.UpdateAvailableWirelessNetworks(OnUpdateComplete);
            }
        }

        private void OnUpdateComplete()
        {
            IsUpdating = false;

            // A missing WlanAvailableCount reads as 0. The loop then adds nothing, and the list
            // shrinks to the manual entry plus the current selection.
            int count = (int)Bag.GetPropertyOrDefault<uint>(NetworkAttribute.WlanAvailableCount, 0);
            List<WirelessNetworkOption> networks = new List<WirelessNetworkOption>(count);
            for (int i = 0; i < count; i++)
            {
                WirelessNetworkOption option = new WirelessNetworkOption(Bag, i);

                // Only process networks w/ a valid SSID
                if (!(option.SSID == string.Empty))
                {
                    // IndexOf uses the option's Equals, so repeated scan entries collapse into
                    // one. For example, two "Lab" entries with qualities 40 and then 70 leave one
                    // entry with quality 70.
                    int index = networks.IndexOf(option);

                    // If the network is new or an SSID/security type combination is newly discovered, add the network
                    if (index == -1)
                    {
                        // If this is a connected network, mark the option as such
                        if (option.Equals(_connectedNetwork))
                        {
                            option.IsConnected = true;
                        }
                        networks.Add(option);
                    }
                    // Otherwise if the network exists, but has a weaker signal, take over the stronger signal quality
                    else if (networks[index].SignalQuality < option.SignalQuality)
                    {
                        networks[index].SignalQuality = option.SignalQuality;
                    }
                }
            }
            SetNewAvailableNetworks(networks);
        }

        private void SetNewAvailableNetworks(List<WirelessNetworkOption> newList)
        {
            newList.Add(WirelessNetworkOption.ManualConnectionOption);
            // The selection is added when missing, so the in-place rebuild below always finds an
            // item equal to it in newList.
            if (_selectedNetwork != null && !newList.Contains(_selectedNetwork))
            {
                newList.Add(_selectedNetwork);
            }
            newList.Sort();
            int i;

            // Removes every item except the one equal to the selection. The kept item stays at
            // index 0, so its object, and the binding to it, survive the rebuild.
            for (i = 0; i < AvailableNetworks.Count; i++)
            {
                if (!AvailableNetworks[i].Equals(_selectedNetwork))
                {
                    AvailableNetworks.RemoveAt(i--); //don't double increment
                }
            }

            // Walks the sorted list and inserts each entry at its own index. With [B(selected)]
            // left and newList [A, B, Manual], A goes in at 0, B is skipped but shifts i, and
            // Manual goes in at 2, giving [A, B, Manual]. With a null selection, nothing matches
            // and the whole sorted list is inserted.
            i = 0;
            foreach (WirelessNetworkOption network in newList)
            {
                if (network.Equals(_selectedNetwork))
                {
                    if (!ReferenceEquals(_selectedNetwork, WirelessNetworkOption.ManualConnectionOption))
                    {
                        // The matching scan entry is not inserted. Only its signal quality is
                        // copied onto the kept selected object, and the shared manual entry is
                        // never changed.
                        _selectedNetwork.SignalQuality = network.SignalQuality;
                    }
                }
                else
                {
                    AvailableNetworks.Insert(i, network);
                }
                i++;
            }
        }

        internal NetworkID ConnectedNetwork
        {
            get
            {
                return _connectedNetwork;
            }
        }

        internal AdapterMode ConnectedNetworkAdapterMode
        {
            get
            {
                return _connectedNetworkAdapterMode;
            }
        }

        internal bool IsSelectedNetworkConnected
        {
            get
            {
                return (_selectedNetwork != null && _selectedNetwork.IsConnected);
            }
        }

        internal bool IsConnectedNetworkRemoved
        {
            // True only when a connected network exists, the adapter is not in access point mode,
            // and the network is not in the saved list. A bag without WlanSavedNetworksCount makes
            // IsNetworkSaved return false, so a connected network then counts as removed.
            get
            {
                if (_connectedNetwork.IsEmpty)
                {
                    return false;
                }
                if (_connectedNetworkAdapterMode == AdapterMode.TcpIpAccessPoint)
                {
                    return false; // access points aren't saved networks per se
                }
                return !IsNetworkSaved(_connectedNetwork);
            }
        }

        internal bool IsSelectedNetworkSaved
        {
            get
            {
                if (_selectedNetwork == null || ReferenceEquals(_selectedNetwork, WirelessNetworkOption.ManualConnectionOption))
                {
                    return false;
                }
                // Without a saved-network list from the device, a connected selection counts as
                // saved. A selection that is not connected then counts as not saved.
                if (!Bag.HasProperty(NetworkAttribute.WlanSavedNetworksCount) && IsSelectedNetworkConnected)
                {
                    return true; // show "Remove" button based only on local connection data, if device is not returning "list of saved networks"
                }
                return IsNetworkSaved(_selectedNetwork.WirelessNetwork);
            }
        }

        private bool IsNetworkSaved(NetworkID network)
        {
            if (network.IsEmpty || !Bag.HasProperty(NetworkAttribute.WlanSavedNetworksCount))
            {
                return false;
            }
            int count = (int)Bag.GetPropertyOrDefault<uint>(NetworkAttribute.WlanSavedNetworksCount, 0);
            for (int i = 0; i < count; i++)
            {
                // Saved entries are read by index from the bag. Empty entries are skipped rather
                // than matched.
                NetworkID testNetwork = new NetworkID(Bag, i, NetworkIDSource.Saved);
                if (!testNetwork.IsEmpty && testNetwork.Equals(network))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// In access point mode, only the cached connected network and mode change, and the list
        /// and selection are left alone. Otherwise each listed option's IsConnected flag is
        /// recomputed. The list is then rebuilt down to the connected option, the manual entry and
        /// the current selection, so other scan results are dropped.
        /// </summary>
        internal void CacheConnectedNetwork(SysPropertyBag bagToRead, bool changeSelection)
        {
            _connectedNetwork = new NetworkID(bagToRead);
            _connectedNetworkAdapterMode = (AdapterMode)bagToRead.GetProperty<uint>(NetworkAttribute.AdapterMode);

            if (_connectedNetworkAdapterMode != AdapterMode.TcpIpAccessPoint)
            {
                WirelessNetworkOption option = null;
                List<WirelessNetworkOption> networks = new List<WirelessNetworkOption>();
                if (!_connectedNetwork.IsEmpty)
                {
                    foreach (WirelessNetworkOption candidateOption in AvailableNetworks)
                    {
                        candidateOption.IsConnected = candidateOption.Equals(_connectedNetwork);
                        if (candidateOption.IsConnected)
                        {
                            if (Bag.HasProperty(NetworkAttribute.WlanCurrentLinkQuality))
                            {
                                // The fresh link quality comes from this model's own Bag, not from
                                // bagToRead.
                                candidateOption.SignalQuality = (int)Bag.GetProperty<uint>(NetworkAttribute.WlanCurrentLinkQuality);
                            }
                            option = candidateOption;
                        }
                    }
                    if (option == null)
                    {
                        // When no listed option matches, a new option is built from bagToRead and
                        // appended, so the rebuild below keeps it.
                        option = new WirelessNetworkOption(bagToRead);
                    }
                    networks.Add(option);
                    if (!AvailableNetworks.Contains(option))
                    {
                        AvailableNetworks.Add(option);
                    }
                }
                if (changeSelection)
                {
                    // option is still null when no network is connected, so changeSelection then
                    // clears the selection. With userInitiated false, only the selection string is
                    // written.
                    InternalSetSelectedNetwork(option, false, false);
                }
                SetNewAvailableNetworks(networks);
            }
        }

        internal void RestoreConnectedNetworkSelection()
        {
            WirelessNetworkOption newOption = null;
            // Only a non-empty connection in TcpIpWlan mode gets a selection. In every other case
            // the selection becomes null.
            if (!_connectedNetwork.IsEmpty && _connectedNetworkAdapterMode == AdapterMode.TcpIpWlan)
            {
                foreach (WirelessNetworkOption option in AvailableNetworks)
                {
                    if (option.Equals(_connectedNetwork))
                    {
                        newOption = option;
                        break;
                    }
                }
                if (newOption == null)
                {
                    WirelessNetworkOption option = new WirelessNetworkOption(Bag);
                    // A connected network missing from the list is inserted at the top and
                    // selected.
                    AvailableNetworks.Insert(0, option);
                    newOption = option;
                }
            }
            // Both flags are true, so the full connection attributes are written to the bag even
            // when the selection object is unchanged.
            InternalSetSelectedNetwork(newOption, true, true);
        }

        internal void RemoveAndClearSelectedSavedNetwork()
        {
            // The removal must run first because it reads _selectedNetwork, which the next line
            // sets to null.
            RemoveSelectedSavedNetwork();
            InternalSetSelectedNetwork(null, true, false);
        }

        internal void RemoveSelectedSavedNetwork()
        {
            // Needs a current selection, since its WirelessNetwork is passed to the owner.
            _owner.RemoveSavedNetwork(_selectedNetwork.WirelessNetwork);
        }

        #endregion
    }
}
