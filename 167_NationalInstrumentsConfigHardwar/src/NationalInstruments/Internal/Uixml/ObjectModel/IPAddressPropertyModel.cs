using System.Collections.Generic;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// A Property Value for the IP Address(es) of the FoundItem
    /// </summary>
    public class IPAddressPropertyModel : SimplePropertyModel
    {
        /// <summary>
        /// The list of ip addresses on this host for display
        /// </summary>
        private ICollection<IPAddressWithType> _ipAddresses;

        /// <summary>
        /// Creates a new ip address property with the given collection of addresses
        /// </summary>
        /// <param name="ipAddresses">The collection of addresses to create the property with.</param>
        public IPAddressPropertyModel(ICollection<IPAddressWithType> ipAddresses)
        {
            // The caller's collection is kept by reference, so later changes to it show through
            // here.
            _ipAddresses = ipAddresses;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is present.
        /// </summary>
        public override bool IsPresent
        {
            get
            {
                // A null collection and an empty one both count as not present.
                return _ipAddresses != null && _ipAddresses.Count > 0;
            }
        }

        /// <summary>
        /// Gets the ip addresses of the item and the associated network adapter types.
        /// </summary>
        public ICollection<IPAddressWithType> IPAddresses
        {
            get { return _ipAddresses; }
        }
    }

    /// <summary>
    /// An IP address and its network adapter type.
    /// </summary>
    public class IPAddressWithType
    {
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the type of network adapter this IP address is from.
        /// </summary>
        public NationalInstruments.Config.Constants.AdapterType Type { get; set; }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>A string representation of this IP address and its network adapter type.</returns>
        public override string ToString()
        {
            // Ethernet and wireless addresses are labeled through format strings. Any other
            // adapter type shows the bare address.
            switch (Type)
            {
                case NationalInstruments.Config.Constants.AdapterType.Ethernet:
                    return string.Format(UixmlStringLibrary.EthernetIP, IPAddress);

                case NationalInstruments.Config.Constants.AdapterType.Wlan:
                    return string.Format(UixmlStringLibrary.WirelessIP, IPAddress);

                default:
                    return IPAddress;
            }
        }
    }
}
