using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// ViewModel to support editing network interface settings in a Network Configuration dialog. User interactions with the Dialog's UI
    /// will manipulate the viewmodel, then the embedded properties of the viewmodel can generate a ResourceChange to contain any changes
    /// made in the dialog.
    /// </summary>
    public class NetworkInterfaceViewModel : INotifyPropertyChanged
    {
        /// <summary>The disabled request mode choice.</summary>
        internal static readonly ChoiceCommandParameterChoice DisabledRequestModeChoice = CreateDisabledChoice(LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDisabled);
        /// <summary>The static request mode choice.</summary>
        internal static readonly ChoiceCommandParameterChoice StaticRequestModeChoice = CreateTcpIpEthernetChoice(TcpIpv4RequestModes.Static, LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceStatic);
        /// <summary>The DHCP link-local request mode choice.</summary>
        internal static readonly ChoiceCommandParameterChoice DhcpLinkLocalRequestModeChoice = CreateTcpIpEthernetChoice(TcpIpv4RequestModes.DhcpLinkLocal, LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDhcpLinkLocal);
        /// <summary>The DHCP-only request mode choice.</summary>
        internal static readonly ChoiceCommandParameterChoice DhcpOnlyRequestModeChoice = CreateTcpIpEthernetChoice(TcpIpv4RequestModes.DhcpOnly, LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceDhcpOnly);
        /// <summary>The link-local-only request mode choice.</summary>
        internal static readonly ChoiceCommandParameterChoice LinkLocalOnlyRequestModeChoice = CreateTcpIpEthernetChoice(TcpIpv4RequestModes.LinkLocalOnly, LocalizedStrings.NetworkInterfaceCommands_RequestModeChoiceLinkLocalOnly);
        /// <summary>
        /// List of all possible ip mode choices that the viewmodel can be set to.
        /// </summary>
        internal static readonly ChoiceCommandParameterChoice[] AllPossibleRequestModeChoices = new ChoiceCommandParameterChoice[]
        {
            StaticRequestModeChoice,
            DhcpLinkLocalRequestModeChoice,
            DhcpOnlyRequestModeChoice,
            LinkLocalOnlyRequestModeChoice
        };

        private List<ChoiceCommandParameterChoice> _supportedIpModes;
        /// <summary>
        /// The _original* fields are set only by the lazy getters below and are the "before" values
        /// in GetChanges. The _updated* fields stay null until a setter accepts a parsed value.
        /// </summary>
        private ChoiceCommandParameterChoice _originalIpMode;
        private IPAddress _originalIpAddress;
        private IPAddress _originalSubnetMask;
        private IPAddress _originalGateway;
        private IPAddress _originalDnsServer;
        private string _ipAddressString;
        private string _subnetMaskString;
        private string _gatewayString;
        private string _dnsServerString;
        private ChoiceCommandParameterChoice _ipMode;
        private IPAddress _updatedIpAddress;
        private IPAddress _updatedSubnetMask;
        private IPAddress _updatedGateway;
        private IPAddress _updatedDnsServer;
        private bool _isDirty;

        private static ChoiceCommandParameterChoice CreateDisabledChoice(string label)
        {
            // Disabled is paired with TcpIpv4RequestModes.None so that every choice holds the same
            // tuple type, which ParseMode and GetRequestMode cast to.
            return new ChoiceCommandParameterChoice(
                new Tuple<NetworkAdapterModes, TcpIpv4RequestModes>(NetworkAdapterModes.Disabled, TcpIpv4RequestModes.None),
                (PlatformImage)null, label);
        }

        private static ChoiceCommandParameterChoice CreateTcpIpEthernetChoice(TcpIpv4RequestModes mode, string label)
        {
            // Every non-disabled choice uses the TcpIpEthernet adapter mode. Only the request mode
            // tells them apart.
            return new ChoiceCommandParameterChoice(
                new Tuple<NetworkAdapterModes, TcpIpv4RequestModes>(NetworkAdapterModes.TcpIpEthernet, mode),
                (PlatformImage)null, label);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="discoveredContent"> The discovered content with all the network interface management category properties </param>
        public NetworkInterfaceViewModel(ISystemModelContent discoveredContent)
        {
            DiscoveredContent = discoveredContent;

            string name;
            discoveredContent.TryGetValue(DiscoverySymbols.HardwareAlias, out name);

            // When the alias is missing, TryGetValue leaves name null, so the name falls back to
            // an empty string.
            Name = name ?? String.Empty;
            // A missing SupportsConfiguration value falls back to the symbol's default.
            CanConfigure = discoveredContent.GetValueOrProvidedSymbolDefault(NetworkConfigurationSymbols.SupportsConfiguration);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="discoveredContent"> The discovered content with all the network interface management category properties </param>
        /// <param name="interfaceName">The alias or display name for the interface</param>
        internal NetworkInterfaceViewModel(ISystemModelContent discoveredContent, string interfaceName)
        {
            DiscoveredContent = discoveredContent;

            this.Name = interfaceName;
            CanConfigure = discoveredContent.GetValue(NetworkConfigurationSymbols.SupportsConfiguration);
        }

        /// <summary>
        /// Discovered hardware content represented by this the viewmodel
        /// </summary>
        public ISystemModelContent DiscoveredContent { get; }


        /// <summary>
        /// Textual display name of the interface
        /// </summary>
        public string Name { get; }


        /// <summary>Gets a value indicating whether this interface can be configured.</summary>
        /// <value>
        ///     <c>true</c> if this instance can configure; otherwise, <c>false</c>.
        /// </value>
        public bool CanConfigure { get; }


        /// <summary>
        /// Gets a value indicating whether this instance can configure addresses.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance can configure addresses; otherwise, <c>false</c>.
        /// </value>
        public bool CanConfigureAddresses => CanConfigure && Equals(this.IPMode, StaticRequestModeChoice);


        /// <summary>
        /// The layered IP mode of the network interface. Includes both the Adapter and the TCP/IP modes.
        /// </summary>
        public ChoiceCommandParameterChoice IPMode
        {
            get
            {
                // This is computed on first read and cached. It is also the only place
                // _originalIpMode is set, and GetChanges compares against that field.
                if (_ipMode == null)
                {
                    NetworkAdapterModes adapterMode;
                    DiscoveredContent.TryGetValue(NetworkConfigurationSymbols.AdapterMode, out adapterMode);
                    // A Disabled adapter flag wins over any discovered request mode.
                    if (adapterMode.HasFlag(NetworkAdapterModes.Disabled))
                    {
                        _ipMode = _originalIpMode = DisabledRequestModeChoice;
                    }
                    else
                    {
                        TcpIpv4RequestModes requestMode;
                        DiscoveredContent.TryGetValue(NetworkConfigurationSymbols.IPv4RequestMode, out requestMode);
                        // If no known choice matches the discovered request mode, this yields
                        // null.
                        _ipMode = _originalIpMode = AllPossibleRequestModeChoices.FirstOrDefault(x => GetRequestMode(x) == requestMode);
                    }
                }

                return _ipMode;
            }

            set
            {
                // Setting the same choice again does not mark the instance dirty.
                if (!Equals(value, _ipMode))
                {
                    _ipMode = value;
                    IsDirty = true;

                    OnPropertyChanged("IPMode");
                    OnPropertyChanged("IsDirty");
                    // CanConfigureAddresses depends on IPMode, so bound address fields must
                    // re-evaluate whether they are enabled.
                    OnPropertyChanged("CanConfigureAddresses");
                }
            }
        }


        /// <summary>
        /// Array of choices
        /// </summary>
        public IEnumerable<ChoiceCommandParameterChoice> SupportedIPModes
        {
            get
            {
                if (_supportedIpModes == null)
                {
                    TcpIpv4RequestModes supportedAddressModes;
                    DiscoveredContent.TryGetValue(NetworkConfigurationSymbols.SupportedIPv4RequestModes, out supportedAddressModes);
                    // This keeps the order of AllPossibleRequestModeChoices and drops any choice
                    // whose request-mode flag is not in the supported set. The list is built once,
                    // so later content changes are not reflected.
                    _supportedIpModes = AllPossibleRequestModeChoices.Where(choice => supportedAddressModes.HasFlag(GetRequestMode(choice))).ToList();
                    if (DiscoveredContent.CheckValue(NetworkConfigurationSymbols.SupportedAdapterModes, modes => modes.HasFlag(NetworkAdapterModes.Disabled)))
                    {
                        // Disabled is offered first, and only when the supported adapter modes
                        // include it.
                        _supportedIpModes.Insert(0, DisabledRequestModeChoice);
                    }
                }

                return _supportedIpModes;
            }
        }

        /// <summary>
        /// Gets or sets the ip address string.
        /// </summary>
        public string IPAddressString
        {
            get
            {
                if (_ipAddressString == null)
                {
                    // The first read also captures _originalIpAddress for GetChanges.
                    _ipAddressString = GetAddressString(NetworkConfigurationSymbols.IPv4Address, out _originalIpAddress);
                }
                return _ipAddressString;
            }

            set
            {
                if (_ipAddressString != value)
                {
                    IPAddress address;
                    // Input that does not parse is ignored: the string, the parsed value and
                    // IsDirty keep their last state and no notification is raised.
                    // IPAddress.TryParse also accepts shorthand, so "10.1" is stored as typed
                    // while _updatedIpAddress becomes 10.0.0.1.
                    if (IPAddress.TryParse(value, out address))
                    {
                        _ipAddressString = value;
                        _updatedIpAddress = address;

                        IsDirty = true;
                        OnPropertyChanged("IPAddressString");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the subnet mask string.
        /// </summary>
        public string SubnetMaskString
        {
            get
            {
                if (_subnetMaskString == null)
                {
                    _subnetMaskString = GetAddressString(NetworkConfigurationSymbols.IPv4SubnetMask, out _originalSubnetMask);
                }
                return _subnetMaskString;
            }

            set
            {
                if (_subnetMaskString != value)
                {
                    // This follows the same parse-or-ignore rule as IPAddressString.
                    IPAddress address;
                    if (IPAddress.TryParse(value, out address))
                    {
                        _subnetMaskString = value;
                        _updatedSubnetMask = address;

                        IsDirty = true;
                        OnPropertyChanged("SubnetMaskString");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the gateway string.
        /// </summary>
        public string GatewayString
        {
            get
            {
                if (_gatewayString == null)
                {
                    _gatewayString = GetAddressString(NetworkConfigurationSymbols.IPv4Gateway, out _originalGateway);
                }
                return _gatewayString;
            }

            set
            {
                if (_gatewayString != value)
                {
                    IPAddress address;
                    if (IPAddress.TryParse(value, out address))
                    {
                        _gatewayString = value;
                        _updatedGateway = address;

                        IsDirty = true;
                        OnPropertyChanged("GatewayString");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the DNS server string.
        /// </summary>
        public string DnsServerString
        {
            get
            {
                if (_dnsServerString == null)
                {
                    _dnsServerString = GetAddressString(NetworkConfigurationSymbols.IPv4DnsServer, out _originalDnsServer);
                }
                return _dnsServerString;
            }

            set
            {
                if (_dnsServerString != value)
                {
                    IPAddress address;
                    if (IPAddress.TryParse(value, out address))
                    {
                        _dnsServerString = value;
                        _updatedDnsServer = address;

                        IsDirty = true;
                        OnPropertyChanged("DnsServerString");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty. Instance is marked dirty when
        /// any of the properties are changed.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    OnPropertyChanged("IsDirty");
                }
            }
        }

        /// <summary>Gets the changes.</summary>
        /// <returns>ResourceChangeDescriptorBuilder</returns>
        public ResourceChangeDescriptorBuilder GetChanges(ISystemModelContent discoveryContent)
        {
            // Returns null when nothing was edited, so callers must handle null.
            if(!IsDirty)
            {
                return null;
            }

            ResourceChangeDescriptorBuilder resourceChange = ResourceChangeDescriptor.CreateBuilder()
                .WithContent(discoveryContent)
                .WithMode(ResourceChangeMode.Modify);

            NetworkAdapterModes originalAdapterMode;
            NetworkAdapterModes updatedAdapterMode;
            ChoiceCommandParameterChoice updatedIpMode = IPMode;
            TcpIpv4RequestModes originalRequestMode;
            if (_originalIpMode != null)
            {
                originalRequestMode = ParseMode(_originalIpMode, out originalAdapterMode);
            }
            else
            {
                DiscoveredContent.TryGetValue(NetworkConfigurationSymbols.AdapterMode, out originalAdapterMode);
                DiscoveredContent.TryGetValue(NetworkConfigurationSymbols.IPv4RequestMode, out originalRequestMode);
            }
            updatedAdapterMode = originalAdapterMode;
            TcpIpv4RequestModes updatedRequestMode = originalRequestMode;
            if (updatedIpMode != null)
            {
                updatedRequestMode = ParseMode(updatedIpMode, out updatedAdapterMode);
            }
            // An adapter mode change is recorded on its own, whatever the request mode does.
            if (originalAdapterMode != updatedAdapterMode)
            {
                resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.AdapterMode, originalAdapterMode, updatedAdapterMode);
            }
            // Request mode and addresses are written only when the result is TcpIpEthernet.
            // Switching to Disabled drops any edited addresses.
            if (updatedAdapterMode == NetworkAdapterModes.TcpIpEthernet)
            {
                if (originalRequestMode != updatedRequestMode)
                {
                    resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.IPv4RequestMode, originalRequestMode, updatedRequestMode);
                }

                // Addresses go out only for Static, and only those the user successfully entered.
                // The original value can be null when discovery had none.
                if (updatedRequestMode == TcpIpv4RequestModes.Static)
                {
                    if (_updatedIpAddress != null)
                    {
                        resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.IPv4Address, _originalIpAddress, _updatedIpAddress);
                    }
                    if (_updatedSubnetMask != null)
                    {
                        resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.IPv4SubnetMask, _originalSubnetMask, _updatedSubnetMask);
                    }
                    if (_updatedGateway != null)
                    {
                        resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.IPv4Gateway, _originalGateway, _updatedGateway);
                    }
                    if (_updatedDnsServer != null)
                    {
                        resourceChange.WithSymbolValueChange(NetworkConfigurationSymbols.IPv4DnsServer, _originalDnsServer, _updatedDnsServer);
                    }
                }
            }

            return resourceChange;
        }

        /// <summary>Gets the changes of this interface to its discovered content (<see cref="GetChanges"/> of
        /// <see cref="DiscoveredContent"/>); null when nothing was edited.</summary>
        public ResourceChangeDescriptorBuilder GetResourceChanges()
        {
            return GetChanges(DiscoveredContent);
        }

        /// <summary>Gets the TCP/IP request mode of the chosen <see cref="IPMode"/> (None while no choice matches).</summary>
        public TcpIpv4RequestModes RequestMode => IPMode == null ? TcpIpv4RequestModes.None : GetRequestMode(IPMode);

        /// <summary>Gets the adapter mode of the chosen <see cref="IPMode"/> (None while no choice matches).</summary>
        public NetworkAdapterModes AdapterMode
        {
            get
            {
                if (IPMode == null)
                {
                    return NetworkAdapterModes.None;
                }
                ParseMode(IPMode, out var adapterMode);
                return adapterMode;
            }
        }

        private static TcpIpv4RequestModes ParseMode(ChoiceCommandParameterChoice mode, out NetworkAdapterModes adapterMode)
        {
            var choice = (Tuple<NetworkAdapterModes, TcpIpv4RequestModes>)mode.Value;
            adapterMode = choice.Item1;
            return choice.Item2;
        }

        private static TcpIpv4RequestModes GetRequestMode(ChoiceCommandParameterChoice value)
        {
            return ((Tuple<NetworkAdapterModes, TcpIpv4RequestModes>)value.Value).Item2;
        }

        /// <summary>Gets the address string.</summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="originalAddress">The original address.</param>
        /// <returns>System.String</returns>
        private string GetAddressString(DynamicPropertySymbol<IPAddress> symbol, out IPAddress originalAddress)
        {
            if (!DiscoveredContent.TryGetValue(symbol, out originalAddress) || originalAddress == null)
            {
                return IPAddress.Any.ToString();
            }
            else
            {
                return originalAddress.ToString();
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called when [property changed].</summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
