using System.Collections.Generic;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Property model representing an IP Address. Used to create browsable properties in the UI.
    /// </summary>
    public class IPAddressPropertyModel : SimplePropertyModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ipAddresses">All the ip addresses visible on this delegate</param>
        public IPAddressPropertyModel(ICollection<IPAddressWithType> ipAddresses)
        {
            _ipAddresses = ipAddresses;
        }

        /// <summary>
        /// Is this PropertyModel pointing to an actual value set in the underlying bag?
        /// </summary>
        public override bool IsPresent
        {
            get
            {
                // Null and empty collections both count as not present, so callers never need to
                // check for null themselves.
                return _ipAddresses != null && _ipAddresses.Count > 0;
            }
        }

        /// <summary>
        /// Gets the Ip Addresses
        /// </summary>
        public ICollection<IPAddressWithType> IPAddresses
        {
            get
            {
                return _ipAddresses;
            }
        }

        /// <summary>
        /// Gets the Template to use during display
        /// </summary>
        public override TemplateType Template
        {
            get
            {
                return TemplateType.IPAddressRow;
            }
        }

        /// <summary>
        /// Notifies the data binding engine that the Ip address List has been updated due to some ui
        /// feature.
        /// </summary>
        public void UpdateIPAddresses(ICollection<IPAddressWithType> updatedAddresses)
        {
            _ipAddresses = updatedAddresses;
            // IsPresent depends on the collection, so it is raised too. A new list can switch
            // between empty and non-empty.
            OnPropertyChanged("IsPresent");
            OnPropertyChanged("IPAddresses");
        }

        private ICollection<IPAddressWithType> _ipAddresses;
    }

    /// <summary>
    /// Class to hold the ip address and its associated address adapter type
    /// This is passed to the IPAddress Template to visually identify the Adapters associated with IPAddress
    /// </summary>
    public class IPAddressWithType
    {
        /// <summary>
        /// Ip address
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Adapter type enum
        /// </summary>
        public NationalInstruments.Config.Constants.AdapterType Type { get; set; }

        /// <summary>
        ///  Returns the formatted IP Address + Adapter Type string to be displayed in the Delegate Display Area UI.
        /// </summary>
        public override string ToString()
        {
            // The address is passed as the format argument to the localized Ethernet or wireless
            // string.
            switch (Type)
            {
                case AdapterType.Ethernet:
                    return string.Format(Uixml.UixmlStringLibrary.EthernetIP, IPAddress);
                case AdapterType.Wlan:
                    return string.Format(Uixml.UixmlStringLibrary.WirelessIP, IPAddress);
                // Any other adapter type shows only the bare address, with no label.
                default:
                    return IPAddress;
            }
        }
    }
}
