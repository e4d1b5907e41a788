using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;
using Constants = NationalInstruments.Config.Constants;

namespace NationalInstruments.Config.SysConfig.Models
{
    /// <summary>
    /// The model for an AddressSelectorControl
    /// </summary>
    public class AddressListModel : SimplePropertyModel
    {
        private ObservableCollection<AddressItem> _ipAddresses;

        /// <summary>
        /// Constructs a new AddressListModel with a single "Loading..." entry.
        /// </summary>
        public AddressListModel()
        {
            _ipAddresses = new ObservableCollection<AddressItem>();
            // populate add collection with a single item that we will (by default) change to hide behind the "Loading..." text
            // the corresponding AddressSelectorControl should show/hide based on emptiness of this list
            _ipAddresses.Add(new AddressItem(StringLibrary.PropertyLoading));
        }

        /// <summary>
        /// The backing store of IP addresses
        /// </summary>
        public ObservableCollection<AddressItem> IPAddresses
        {
            get { return _ipAddresses; }
        }

        /// <summary>
        /// Hardcode an IP address for this AddressListModel (for example, if this is running on Apollo)
        /// </summary>
        /// <param name="hardCodedAddress"></param>
        public void HardCodeAddress(string hardCodedAddress)
        {
            // The count is read before Clear, because afterwards it is always zero and IsPresent
            // would look unchanged from the old value.
            var hadNotEmptyCollection = _ipAddresses.Count > 0;
            _ipAddresses.Clear();
            _ipAddresses.Add(new AddressItem(hardCodedAddress));
            // if it was empty previously, we changed the IsPresent value, so fire event accordingly
            if (!hadNotEmptyCollection)
            {
                // When the list already held items, IsPresent stays true, so no notification is
                // raised; the one new item still reaches bindings through the collection's own
                // change events.
                OnPropertyChanged("IsPresent");
            }
        }

        /// <summary>
        /// The text to display if there are no IP addresses example for this AddressListModel.
        /// e.g. this is useful for displaying 0.0.0.0 for the AP
        /// </summary>
        public string PlaceHolderText
        {
            get
            {
                string result = null;
                // Only the first entry can serve as the placeholder, because the setter only ever
                // inserts one into an empty list or edits index 0.
                if (_ipAddresses.Count > 0)
                {
                    var item = _ipAddresses[0];
                    if (item.IsPlaceHolder)
                    {
                        result = item.IPAddress;
                    }
                }
                return result;
            }
            // A list whose first entry is a real address ignores the value, so a placeholder never
            // overwrites or sits beside loaded addresses.
            set
            {
                // An empty list gets a placeholder entry, which turns IsPresent from false to
                // true.
                if (_ipAddresses.Count == 0)
                {
                    // add it as a placeholder and fire off event saying IsPresent changed
                    _ipAddresses.Add(new AddressItem(value) { IsPlaceHolder = true });
                    OnPropertyChanged("IsPresent");
                }
                else if (_ipAddresses[0].IsPlaceHolder)
                {
                    // just update our placeholder
                    _ipAddresses[0].IPAddress = value;
                }
            }
        }

        /// <summary>
        /// Update the list of IP addresses based on the property bags passed in.
        /// Only bags with property AdapterMode set to TcpIpEthernet, TcpIpWlan, or TcpIpAccessPoint will be included.
        /// </summary>
        /// <param name="bags"></param>
        public void Update(List<SysPropertyBag> bags)
        {
            // Every entry is dropped here, including the loading item and any placeholder or
            // hard-coded address, so with an empty or fully filtered bag list IsPresent becomes
            // false.
            _ipAddresses.Clear();
            foreach (SysPropertyBag bag in bags)
            {
                // just need to check for the two, all the excluded values 
                // already won't have a TCPIPv4Address0 attribute
                if (bag.HasProperty((AttributeTagID)Constants.NetworkAttribute.AdapterMode) &&
                    bag.HasProperty((AttributeTagID)Constants.NetworkAttribute.TcpIPv4Address0))
                {
                    // The raw uint is compared for equality against three single flags, so a bag
                    // whose mode combines several bits is left out.
                    var mode = (Constants.AdapterMode)bag.GetProperty<uint>((AttributeTagID)Constants.NetworkAttribute.AdapterMode);
                    if (mode == Constants.AdapterMode.TcpIpEthernet ||
                        mode == Constants.AdapterMode.TcpIpWlan ||
                        mode == Constants.AdapterMode.TcpIpAccessPoint)
                    {
                        _ipAddresses.Add(new AddressItem(bag));
                    }
                }
            }
            // Raised on every call, even when the count did not change, since Clear and refill may
            // have passed through empty.
            OnPropertyChanged("IsPresent");
        }

        /// <summary>
        /// Whether or not the list of IP addresses is non-empty.
        /// </summary>
        public override bool IsPresent
        {
            get { return _ipAddresses.Count > 0; }
        }
    }

    /// <summary>
    /// Describes an IP address with the adapter on which it is bound
    /// </summary>
    public class AddressItem
    {
        /// <summary>
        /// Constructs a new AddressItem
        /// </summary>
        /// <param name="bag"></param>
        public AddressItem(SysPropertyBag bag)
        {
            // Read without a HasProperty check; Update only passes bags that it has checked for
            // this address property.
            this.IPAddress = bag.GetProperty<string>((AttributeTagID)Constants.NetworkAttribute.TcpIPv4Address0);
            bool isWireless = false;
            // A missing adapter type, or any value other than Wlan, is captioned as wired.
            if (bag.HasProperty((AttributeTagID)Constants.NetworkAttribute.AdapterType) &&
                bag.GetProperty<uint>((AttributeTagID)Constants.NetworkAttribute.AdapterType) == (uint) Constants.AdapterType.Wlan)
            {
                isWireless = true;
            }
            // explicit check to either wireless or ethernet (i.e. no other possible value)
            AdapterCaption = isWireless ? StringLibrary.IPAddressWireless : StringLibrary.IPAddressEthernet;            
        }

        /// <summary>
        /// Constructs a new AddressItem from a hard coded value
        /// </summary>
        /// <param name="hardCodedText"></param>
        public AddressItem(string hardCodedText)
        {
            // AdapterCaption stays null for hard-coded and placeholder items.
            this.IPAddress = hardCodedText;
        }

        /// <summary>
        /// The IP address
        /// </summary>
        public string IPAddress { get; internal set; }

        /// <summary>
        /// Whether this IP address is from Ethernet or WLAN
        /// </summary>
        public string AdapterCaption { get; private set; }

        /// <summary>
        /// Whether or not this address is a placeholder for a value that will be read soon/has not loaded in.
        /// If we are using a hard coded IP address, then we can simply set this value to true.
        /// </summary>
        internal bool IsPlaceHolder { get; set; }
    }
}
