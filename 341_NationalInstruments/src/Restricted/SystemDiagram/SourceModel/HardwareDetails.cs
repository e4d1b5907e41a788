/*
 * Wraps one piece of discovered hardware with the agent that found it and optional store query
 * results, and raises a property-change notification when its expanded state is set. A shared
 * placeholder instance with no hardware info and no agent stands for an empty list: its display
 * name falls back to a localized message, and SupportsAdd and SupportsForget read false for it.
 * Apart from DisplayName, Comment is the only getter that checks HardwareInfo for null.
 */
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helper class to hold information for the discovered hardware.
    /// </summary>
    internal class HardwareDetails : INotifyPropertyChanged
    {
        private bool _isExpanded;

        /// <summary>
        /// Placeholder built with null hardware info and a null agent; DisplayName compares by
        /// reference against this exact instance to choose the fallback text.
        /// </summary>
        public static readonly HardwareDetails NoneFound = new HardwareDetails(null, null);

        public HardwareDetails(AvailableHardwareInfo hardwareInfo, INetworkHardwareDiscovery agent)
        {
            HardwareInfo = hardwareInfo;
            HardwareAgent = agent;
            // Every new entry starts with Include set to true.
            Include = true;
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
                // Raises PropertyChanged on every set, even when the new value equals the old one.
                NotifyPropertyChanged(nameof(IsExpanded));
            }
        }

        public bool SupportsAdd
        {
            // Only entries that carry an agent can be added, so the placeholder reports false.
            get { return HardwareAgent != null; }
        }

        public bool SupportsForget
        {
            // The null check short-circuits, so CanForgetHardware is never called for the
            // placeholder.
            get { return HardwareAgent != null && HardwareAgent.CanForgetHardware(HardwareInfo); }
        }

        public AvailableHardwareInfo HardwareInfo { get; }

        public string DisplayName
        {
            // Reference comparison: any instance other than NoneFound reads its hardware's name,
            // even one built with null hardware info.
            get { return this != NoneFound ? HardwareInfo.DisplayName : LocalizedStrings.NoNewDiscoveredNetworkHardware; }
        }

        public string Comment
        {
            get { return HardwareInfo?.Comment; }
        }

        public string MiscellaneousInformation
        {
            get { return HardwareInfo.MiscellaneousInformation; }
        }

        public HardwareIdentifier HardwareIdentifier
        {
            get { return HardwareInfo.HardwareIdentifier; }
        }

        public StoreQueryResults StoreQueryResults { get; set; }

        public string InstallLinkText
        {
            get
            {
                // With no store results the text offers to find driver support; with results it
                // fills the install format with the item's display name and version.
                return StoreQueryResults == null
                    ? LocalizedStrings.AddHardwareDialog_FindDriverSupport
                    : string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.AddHardwareDialog_InstallDriverSupport,
                        StoreQueryResults.DisplayName,
                        StoreQueryResults.DisplayVersion);
            }
        }

        public string VendorName
        {
            get { return NameOrUnknown(HardwareInfo.HardwareIdentifier.VendorName); }
        }

        public string ModelName
        {
            get { return NameOrUnknown(HardwareInfo.HardwareIdentifier.ModelName); }
        }

        private static string NameOrUnknown(string name)
        {
            // Null or empty names become the localized unknown-value text, so VendorName and
            // ModelName never return an empty string.
            return string.IsNullOrEmpty(name) ? LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName : name;
        }

        public string SerialNumber
        {
            get { return HardwareInfo.SerialNumber; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
