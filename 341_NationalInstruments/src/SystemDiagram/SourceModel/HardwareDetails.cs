/*
 * Wraps one discovered hardware entry, and the discovery agent that found it, as an object the
 * add-hardware UI can bind to. The constructor computes the display strings once: vendor, model
 * and registered-to names with an unknown-name fallback, plus the setup tooltip. The Supports*
 * flags are recomputed on every read from the registration state and from whether an agent is
 * present. Only IsExpanded raises PropertyChanged. The shared NoneFound instance, with no info and
 * no agent, stands for an empty discovery result.
 */
using System;
using System.ComponentModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Contain the information about discovered Hardware to display in the UI
    /// </summary>
    internal sealed class HardwareDetails : INotifyPropertyChanged
    {
        private bool _isExpanded;
        /// <summary>
        /// With a null agent, every Supports* flag on this sentinel reads false, and DisplayName
        /// gives it the localized "none found" text instead of reading the null info.
        /// </summary>
        public static readonly HardwareDetails NoneFound = new HardwareDetails(null, null);

        /// <summary>
        /// Passes a predicate that always returns false, so AddWithSetupEnabled is false and the
        /// disabled-setup tooltip is chosen.
        /// </summary>
        public HardwareDetails(AvailableHardwareInfo hardwareInfo, INetworkHardwareDiscovery agent)
            : this(hardwareInfo, agent, _ => false)
        {
        }

        public HardwareDetails(
                AvailableHardwareInfo hardwareInfo,
                INetworkHardwareDiscovery agent,
                Func<AvailableHardwareInfo, bool> canSetupPredicate)
        {
            HardwareInfo = hardwareInfo;
            HardwareAgent = agent;
            Include = true;
            // The predicate runs even when hardwareInfo is null, and must be set before
            // SetupTooltip because the tooltip choice reads it.
            AddWithSetupEnabled = canSetupPredicate(HardwareInfo);

            SetupTooltip = AddWithSetupEnabled ? LocalizedStrings.AddHardwareDialog_SetupTooltip : LocalizedStrings.AddHardwareDialog_SetupDisabledTooltip;
            // For a null HardwareInfo the null-conditional gives null, which NameOrUnknown turns
            // into the localized unknown label.
            VendorName = NameOrUnknown(HardwareInfo?.HardwareIdentifier.VendorName);
            ModelName = NameOrUnknown(HardwareInfo?.HardwareIdentifier.ModelName);
            RegisteredTo = NameOrUnknown(HardwareInfo?.RegisteredTo);
        }

        public bool Include { get; set; }
        public INetworkHardwareDiscovery HardwareAgent { get; }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                NotifyPropertyChanged(nameof(IsExpanded));
            }
        }

        public bool ConfirmRegistration { get; set; }

        public bool SupportsAdd
        {
            get
            {
                // A null HardwareInfo falls through to default. Add is offered for unregistered
                // hardware, hardware registered to another system or to this one, but only when an
                // agent exists to carry it out.
                switch (HardwareInfo?.RegistrationState)
                {
                    case RegistrationState.RegisteredToOtherSystem:
                    case RegistrationState.UnRegistered:
                    case RegistrationState.RegisteredToCurrentSystem:
                        return HardwareAgent != null;
                    default:
                        return false;
                }
            }
        }

        public bool SupportsForget
        {
            get
            {
                // The agent decides whether this hardware can be forgotten; the null check keeps
                // NoneFound from calling it.
                return HardwareAgent != null && HardwareAgent.CanForgetHardware(HardwareInfo);
            }
        }

        public bool NotSupported
        {
            get
            {
                return HardwareInfo != null && HardwareInfo.RegistrationState == RegistrationState.RegistrationNotSupported;
            }
        }

        public bool SupportsAddWithSetup
        {
            get
            {
                // Hardware needing setup is split by RequiresUsbProvisioning: with an agent
                // present, exactly one of this flag and SupportsAddWithUsbProvisioning is true.
                return (HardwareAgent != null) && HardwareInfo != null &&
                       (HardwareInfo.RegistrationState == RegistrationState.RegistrationRequiresSetup)
                       && !RequiresUsbProvisioning;
            }
        }

        public bool AddWithSetupEnabled { get; }

        public string SetupTooltip { get; }

        public bool SupportsAddWithUsbProvisioning
        {
            get
            {
                return (HardwareAgent != null) && (HardwareInfo.RegistrationState == RegistrationState.RegistrationRequiresSetup)
                       && RequiresUsbProvisioning;
            }
        }

        /// <summary>
        /// Only remote system infos can require USB provisioning; any other info type gives false.
        /// </summary>
        private bool RequiresUsbProvisioning => HardwareInfo is AvailableRemoteSystemInfo remoteInfo && remoteInfo.RequiresUsbProvisioningForSupport;

        public AvailableHardwareInfo HardwareInfo { get; }

        public string ButtonText
        {
            get
            {
                // Reads Connect for hardware already registered to the current system, and Add
                // otherwise, including when HardwareInfo is null.
                return HardwareInfo?.RegistrationState == RegistrationState.RegisteredToCurrentSystem ?
                                                LocalizedStrings.AddHardwareDialog_Connect : LocalizedStrings.AddHardwareDialog_Add;
            }
        }

        /// <summary>
        /// ReferenceEquals matches only the shared sentinel, so another instance built with null
        /// info still reads HardwareInfo here.
        /// </summary>
        public string DisplayName => ReferenceEquals(this, NoneFound) ? LocalizedStrings.NoNewDiscoveredNetworkHardware : HardwareInfo.DisplayName;

        public string Comment => HardwareInfo?.Comment;

        public string MiscellaneousInformation => HardwareInfo.MiscellaneousInformation;

        public HardwareIdentifier HardwareIdentifier => HardwareInfo.HardwareIdentifier;

        public StoreQueryResults StoreQueryResults { get; set; }

        public string ConfigureInMaxLinkText => LocalizedStrings.AddHardwareDialog_ConfigureInMaxHardwareAction;

        public string VendorName { get; }

        public string ModelName { get; }

        public string RegisteredTo { get; }

        private static string NameOrUnknown(string name)
        {
            // Both null and empty names show the localized unknown label.
            return string.IsNullOrEmpty(name) ? LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName : name;
        }

        public string SerialNumber => HardwareInfo.SerialNumber;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
