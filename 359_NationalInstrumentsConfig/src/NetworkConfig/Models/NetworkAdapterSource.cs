using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    /// <summary>
    /// One network adapter of the target: its System API property bag, whose changed properties are the adapter's
    /// unsaved edits, and the wireless network choice of a wireless adapter.
    /// </summary>
    public class NetworkAdapterSource : INotifyPropertyChanged
    {
        private readonly mxSysFramework _framework;
        private readonly SysPropertyBag _bag;
        private readonly WirelessNetworkPropertyModel _wlanNetworks;
        private bool _isDirty;
        private bool _isDefault;
        private bool _canWrite;

        public NetworkAdapterSource(NetworkAdapterList owner, mxSysFramework framework, SysPropertyBag bag, bool isDefault)
        {
            _framework = framework;
            _bag = bag;
            _isDefault = isDefault;
            if (IsAdapterWireless)
            {
                _wlanNetworks = new WirelessNetworkPropertyModel(bag, this);
            }
            _bag.PropertyChanged += Bag_Changed;
            _bag.PropertyAdded += Bag_Changed;
            _bag.PropertyDeleted += Bag_Changed;
            CanWrite = framework.HasWritePermissions && !owner.ForceReadonly;
        }

        /// <summary>
        /// The numeric codes of the countries a wireless adapter may be set to.
        /// </summary>
        public static List<int> AllShippingCountryCodes { get; set; }

        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public SysPropertyBag Bag
        {
            get { return _bag; }
        }

        /// <summary>
        /// The adapter's name on the target (its user alias), else its item URI.
        /// </summary>
        public string RawAdapterName
        {
            get
            {
                return _bag.GetPropertyOrDefault<string>(AttributeTagID.DriverUserAlias0, null)
                    ?? _bag.GetPropertyOrDefault<string>(AttributeTagID.ItemURI, string.Empty);
            }
        }

        public bool IsAdapterWireless
        {
            get { return _bag.GetPropertyOrDefault<uint>(NetworkAttribute.AdapterType, 0) == (uint)AdapterType.Wlan; }
        }

        /// <summary>
        /// The wireless network choice; null for a wired adapter.
        /// </summary>
        public WirelessNetworkPropertyModel WlanNetworks
        {
            get { return _wlanNetworks; }
        }

        /// <summary>
        /// Whether this is the target's primary adapter; setting it is an edit to save.
        /// </summary>
        public bool IsPrimary
        {
            get { return _bag.GetPropertyOrDefault<bool>(NetworkAttribute.AdapterIsPrimary, false); }
            set
            {
                _bag.SetProperty(NetworkAttribute.AdapterIsPrimary, value);
                OnPropertyChanged("IsPrimary");
            }
        }

        /// <summary>
        /// Sets the primary flag back without making it an edit to save.
        /// </summary>
        public void RevertIsPrimary(bool isPrimary)
        {
            _bag.SetProperty(NetworkAttribute.AdapterIsPrimary, isPrimary, false);
            UpdateIsDirty();
            OnPropertyChanged("IsPrimary");
        }

        /// <summary>
        /// True for the first adapter the target reports.
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                _isDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        public bool CanWrite
        {
            get { return _canWrite; }
            set
            {
                _canWrite = value;
                if (_wlanNetworks != null)
                {
                    _wlanNetworks.IsWritable = value;
                }
                OnPropertyChanged("CanWrite");
            }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
        }

        /// <summary>
        /// True if the bag describes this adapter (the same System API item).
        /// </summary>
        public bool MatchesBag(SysPropertyBag bag)
        {
            return bag.GetPropertyOrDefault<string>(AttributeTagID.ItemURI, null) == _bag.GetPropertyOrDefault<string>(AttributeTagID.ItemURI, null);
        }

        /// <summary>
        /// Takes the adapter's properties as the target reports them; unless forced, unsaved edits are kept.
        /// </summary>
        public void CopyBagToSource(SysPropertyBag bag, bool force)
        {
            bag.CopyTo(_bag, force);
            if (force)
            {
                _bag.ClearChangedTags();
            }
            if (_wlanNetworks != null)
            {
                _wlanNetworks.CacheConnectedNetwork(_bag, force);
            }
            UpdateIsDirty();
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Saves the adapter's edits to the target; the worker is named after the adapter.
        /// </summary>
        public void Save(OperationState state)
        {
            state.OnWorkerStarted();
            if (!IsDirty)
            {
                state.OnWorkerComplete(RawAdapterName, mxSysErrorCode.S_OK, null);
                return;
            }
            _framework.PersistPropertyChanges(_bag, false, SaveCallback, state);
        }

        private void SaveCallback(bool requiresRestart, string details, mxSysErrorCode result, object param)
        {
            UpdateIsDirty();
            var saveState = param as SaveOperationState;
            if (saveState != null)
            {
                saveState.OnWorkerComplete(RawAdapterName, result, requiresRestart, details);
            }
            else
            {
                ((OperationState)param).OnWorkerComplete(RawAdapterName, result, details);
            }
        }

        /// <summary>
        /// Reads the adapter's properties again (the wireless networks it sees among them), keeping unsaved edits,
        /// then calls back.
        /// </summary>
        public void UpdateAvailableWirelessNetworks(Action onComplete)
        {
            var scan = new SysPropertyBag();
            scan.SetProperty(AttributeTagID.ItemURI, _bag.GetProperty<string>(AttributeTagID.ItemURI));
            _framework.PopulateOrRefreshProperties(scan, (bag, result, userData) =>
            {
                if (result >= mxSysErrorCode.S_OK)
                {
                    bag.CopyTo(_bag, false);
                }
                onComplete();
            }, null);
        }

        /// <summary>
        /// Takes a network off the adapter's saved networks; the shorter list is an edit to save.
        /// </summary>
        internal void RemoveSavedNetwork(NetworkID network)
        {
            int count = (int)_bag.GetPropertyOrDefault<uint>(NetworkAttribute.WlanSavedNetworksCount, 0);
            var kept = Enumerable.Range(0, count)
                .Select(i => new NetworkID(_bag, i, NetworkIDSource.Saved))
                .Where(saved => !saved.Equals(network))
                .ToList();
            if (kept.Count == count)
            {
                return;
            }
            for (int i = 0; i < kept.Count; i++)
            {
                _bag.SetProperty(NetworkAttribute.WlanSavedNetworksSsid0 + i, kept[i].SSID);
                _bag.SetProperty(NetworkAttribute.WlanSavedNetworksConnectionType0 + i, (uint)kept[i].ConnectionType);
                _bag.SetProperty(NetworkAttribute.WlanSavedNetworksSecurityType0 + i, (uint)kept[i].SecurityType);
            }
            _bag.DeleteProperty(NetworkAttribute.WlanSavedNetworksSsid0 + kept.Count);
            _bag.DeleteProperty(NetworkAttribute.WlanSavedNetworksConnectionType0 + kept.Count);
            _bag.DeleteProperty(NetworkAttribute.WlanSavedNetworksSecurityType0 + kept.Count);
            _bag.SetProperty(NetworkAttribute.WlanSavedNetworksCount, (uint)kept.Count);
        }

        private void Bag_Changed(object sender, SysPropertyEventArgs e)
        {
            UpdateIsDirty();
        }

        private void UpdateIsDirty()
        {
            bool isDirty = _bag.ChangedTags.Any();
            if (isDirty != _isDirty)
            {
                _isDirty = isDirty;
                var handler = IsDirtyChanged;
                if (handler != null)
                {
                    handler(this, new IsDirtyChangedEventArgs(isDirty));
                }
                OnPropertyChanged("IsDirty");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
