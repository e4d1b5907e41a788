namespace NationalInstruments.Config.NetworkConfig.Models
{
    using System;
    using System.ComponentModel;
    using NationalInstruments.Config;
    using NationalInstruments.Config.Constants;
    using NationalInstruments.SystemApi;

    /// <summary>
    /// The wireless network option.
    /// </summary>
    public class WirelessNetworkOption : INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// The manual connection option.
        /// </summary>
        public static readonly WirelessNetworkOption ManualConnectionOption = new WirelessNetworkOption
        {
            IsManualConnectionOption = true,
            CanSelect = true
        };

        /// <summary>
        /// The separator option.
        /// </summary>
        public static readonly WirelessNetworkOption SeparatorOption = new WirelessNetworkOption
        {
            IsSeparator = true,
            CanSelect = false
        };

        /// <summary>
        /// The network id.
        /// </summary>
        private NetworkID _networkId;

        /// <summary>
        /// The signal quality.
        /// </summary>
        private int _signalQuality;

        /// <summary>
        /// The property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="WirelessNetworkOption"/> class.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="index">The index.</param>
        internal WirelessNetworkOption(SysPropertyBag bag, int index)
        {
            // An empty network ID leaves the option unselectable, not a network, and with a signal
            // quality of 0.
            this._networkId = new NetworkID(bag, index, NetworkIDSource.Available);

            if (!this._networkId.IsEmpty)
            {
                this.IsNetwork = true;
                this.CanSelect = true;

                // Each available network has its own link-quality attribute: the base tag plus the
                // network's index. For example, index 3 reads WlanAvailableLinkQuality0 + 3. If
                // the attribute is missing, the quality stays 0.
                if (bag.HasProperty((AttributeTagID)(Constants.NetworkAttribute.WlanAvailableLinkQuality0 + index)))
                {
                    // The bag stores the quality as a uint. It is cast to int so it can feed
                    // SignalIndicator.Value.
                    this._signalQuality = (int)bag.GetProperty<uint>((AttributeTagID)(Constants.NetworkAttribute.WlanAvailableLinkQuality0 + index));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WirelessNetworkOption"/> class.
        /// </summary>
        /// <param name="bag">The bag.</param>
        internal WirelessNetworkOption(SysPropertyBag bag)
        {
            // This overload describes the network the device is currently joined to, not an entry
            // in the available list.
            this._networkId = new NetworkID(bag);

            if (!this._networkId.IsEmpty)
            {
                this.IsNetwork = true;
                this.CanSelect = true;
                // Only this constructor marks an option as connected. Options built from the
                // available list start disconnected unless the internal setter is used.
                this.IsConnected = true;

                // The current network's quality uses a single fixed attribute rather than an
                // indexed one.
                if (bag.HasProperty((AttributeTagID)Constants.NetworkAttribute.WlanCurrentLinkQuality))
                {
                    this._signalQuality = (int)bag.GetProperty<uint>((AttributeTagID)Constants.NetworkAttribute.WlanCurrentLinkQuality);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WirelessNetworkOption"/> class.
        /// </summary>
        private WirelessNetworkOption()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is manual connection option.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is manual connection option; otherwise, <c>false</c> .
        /// </value>
        public bool IsManualConnectionOption { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is network.
        /// </summary>
        /// <value><c>true</c> if this instance is network; otherwise, <c>false</c> .</value>
        public bool IsNetwork { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is separator.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is separator; otherwise, <c>false</c> .
        /// </value>
        public bool IsSeparator { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance can select.
        /// </summary>
        /// <value><c>true</c> if this instance can select; otherwise, <c>false</c> .</value>
        public bool CanSelect { get; private set; }

        /// <summary>
        /// Gets whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c> .</value>
        public bool IsConnected { get; internal set; }

        /// <summary>
        /// Gets the wireless network.
        /// </summary>
        /// <value>The wireless network.</value>
        internal NetworkID WirelessNetwork
        {
            get { return this._networkId; }
        }

        /// <summary>
        /// Gets the SSID.
        /// </summary>
        /// <value>The SSID.</value>
        public string SSID
        {
            get { return this._networkId.SSID; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is ad hoc.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ad hoc; otherwise, <c>false</c> .
        /// </value>
        public bool IsAdHoc
        {
            // CompareTo uses this to sort ad hoc networks after infrastructure networks.
            get { return this.ConnectionType == WlanConnectionType.AdHoc; }
        }

        /// <summary>
        /// Gets the type of the connection.
        /// </summary>
        /// <value>The type of the connection.</value>
        internal WlanConnectionType ConnectionType
        {
            get { return this._networkId.ConnectionType; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is secure.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is secure; otherwise, <c>false</c> .
        /// </value>
        public bool IsSecure
        {
            // Every security type other than Open counts as secure.
            get { return this.SecurityType != WlanSecurityType.Open; }
        }

        /// <summary>
        /// Gets the type of the security.
        /// </summary>
        /// <value>The type of the security.</value>
        internal WlanSecurityType SecurityType
        {
            get { return this._networkId.SecurityType; }
        }

        /// <summary>
        /// Gets the signal quality.
        /// </summary>
        /// <value>The signal quality.</value>
        public int SignalQuality
        {
            get
            {
                return this._signalQuality;
            }

            // SignalQuality is the only property here that raises PropertyChanged. Bindings to
            // other properties, IsConnected included, are not told of later changes.
            internal set
            {
                this._signalQuality = value;
                this.OnPropertyChanged("SignalQuality");
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/> .
        /// </summary>
        /// <param name="other">The <see cref="T:System.Object"/> to compare with the current
        /// <see cref="T:System.Object"/> .</param>
        /// <returns>
        /// True if the specified <see cref="T:System.Object"/> is equal to the current
        /// <see cref="T:System.Object"/> ; otherwise, false.
        /// </returns>
        public override bool Equals(object other)
        {
            return other is WirelessNetworkOption && this.Equals((WirelessNetworkOption)other);
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>A value indicating whether the specified wireless network option is equivalent to this one.</returns>
        public bool Equals(WirelessNetworkOption other)
        {
            if (other == null)
            {
                return false;
            }

            // The manual option is a shared singleton, so it is equal only to itself by reference.
            if (this.IsManualConnectionOption)
            {
                // Only the "one-and-only" manual connection option is equal to the other option
                return other == this;
            }
            else
            {
                // We should only be checking network IDs; sharing a type is almost meaningless.
                return this._networkId.Equals(other._networkId);
            }
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="otherNetwork">The other network.</param>
        /// <returns>A value indicating whether the specified network ID is equal to that described by this option.</returns>
        internal bool Equals(NetworkID otherNetwork)
        {
            return this._networkId.Equals(otherNetwork);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/> .
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing by network ID keeps the hash consistent with Equals for network options.
            return this._networkId.GetHashCode();
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/> .</param>
        /// <returns><see cref="T:System.Int32" /> sorting wireless network options.</returns>
        public int CompareTo(object obj)
        {
            // Null and objects of other types always compare as smaller, so this option sorts
            // after them.
            if (!(obj is WirelessNetworkOption))
            {
                return 1;
            }

            var t = (WirelessNetworkOption)obj;

            // Sort order: regular networks first, then ad hoc networks, then the manual option
            // last. Each group is ordered by SSID.
            if (this.IsManualConnectionOption != t.IsManualConnectionOption)
            {
                // The manual option sorts after every other option.
                if (this.IsManualConnectionOption)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            // Ad hoc networks sort after infrastructure networks.
            if (this.IsAdHoc != t.IsAdHoc)
            {
                if (this.IsAdHoc)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            // The SSID comparison ignores case and uses the invariant culture. For example,
            // "home", "Lab" and ad hoc "peer" sort as home, Lab, peer, then the manual option.
            // Same-named networks compare as 0 even if their security differs.
            return string.Compare(this.SSID, t.SSID, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is null when nothing is subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/> .
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/> .
        /// </returns>
        public override string ToString()
        {
            if (!this.IsManualConnectionOption)
            {
                // Network options show SSID, security and connection type, separated by commas.
                return string.Format("{0}, {1}, {2}", this._networkId.SSID, this._networkId.SecurityType, this._networkId.ConnectionType);
            }

            // Fixed text for the manual option, which has no network ID of its own.
            return "[Other Network Option]";
        }
    }
}
