using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents the configuration of a wireless network.
    /// </summary>
    public sealed class WirelessNetwork
    {
        // Members
        private readonly NetworkAdapterResource _resource;
        private readonly int _index;

        /// <summary>
        /// An index of -1 selects the adapter's current wireless network; any other index selects the
        /// discovered access point at that position.
        /// </summary>
        internal WirelessNetwork(NetworkAdapterResource networkAdapterResource, int index)
        {
            _resource = networkAdapterResource;
            _index = index;
        }

        /// <summary>
        /// Gets or sets the service set identifier (SSID) of the wireless network.
        /// </summary>
        public string Ssid
        {
            get
            {
                // -1 reads the current network's property with no index; an access point reads the
                // property for its own index.
                if (_index == -1)
                {
                    return _resource.GetStringProperty(NetworkAdapterProperties.WirelessNetworkSsid);
                }

                return _resource.GetStringProperty(NetworkAdapterProperties.WirelessProfileSsid, _index);
            }

            set
            {
                // Only the current network (-1) can be written; writing to a profile always
                // throws.
                if (_index == -1)
                {
                    _resource.SetProperty(NetworkAdapterProperties.WirelessNetworkSsid, value);
                }
                else
                {
                    // We should never get here since the component will guard against setting the property on profiles.
                    // Throw an exception if we do.
                    ExceptionBuilder.CheckErrorAndThrow(-2147467263);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of network connection (IBSS or infrastructure) for the wireless network.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get
            {
                if (_index == -1)
                {
                    return (ConnectionType)_resource.GetIntegerProperty(NetworkAdapterProperties.WirelessNetworkType);
                }

                return (ConnectionType)_resource.GetIntegerProperty(NetworkAdapterProperties.WirelessProfileType, _index);
            }

            set
            {
                if (_index == -1)
                {
                    // Convert.ToUInt32 throws OverflowException for a negative enum value before
                    // anything is written.
                    _resource.SetProperty(NetworkAdapterProperties.WirelessNetworkType, Convert.ToUInt32(value));
                }
                else
                {
                    // We should never get here since the component will guard against setting the property on profiles.
                    // Throw an exception if we do.
                    ExceptionBuilder.CheckErrorAndThrow(-2147467263);
                }
            }
        }

        /// <summary>
        /// Gets or sets the encryption method (security type) for the wireless network.
        /// </summary>
        public SecurityType SecurityType
        {
            get
            {
                if (_index == -1)
                {
                    return (SecurityType)_resource.GetIntegerProperty(NetworkAdapterProperties.WirelessNetworkSecurity);
                }

                return (SecurityType)_resource.GetIntegerProperty(NetworkAdapterProperties.WirelessProfileSecurity, _index);
            }

            set
            {
                if (_index == -1)
                {
                    // Same rule as the other setters: only the current network is written, and any
                    // profile index throws.
                    _resource.SetProperty(NetworkAdapterProperties.WirelessNetworkSecurity, Convert.ToUInt32(value));
                }
                else
                {
                    // We should never get here since the component will guard against calling this API on profiles.
                    // Throw an exception if we do.
                    ExceptionBuilder.CheckErrorAndThrow(-2147467263);
                }
            }
        }
    }
}
