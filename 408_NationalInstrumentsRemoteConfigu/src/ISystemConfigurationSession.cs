using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration
{
    /// <summary>
    /// A configuration session with one target system: its identity, its software and its feeds. Failures are
    /// reported as <see cref="SystemConfigurationException"/>.
    /// </summary>
    public interface ISystemConfigurationSession : IDisposable
    {
        string Hostname { get; }

        string IpAddress { get; }

        string ProductName { get; }

        /// <summary>Gets whether the target installs startup components and software sets (the older installation).</summary>
        bool SupportsLegacyInstallation { get; }

        /// <summary>Gets whether the target boots through the RAUC boot flow.</summary>
        bool IsTargetBootFlowRauc { get; }

        /// <summary>Gets whether the target accepts SSH connections.</summary>
        bool IsSshEnabled { get; }

        ISoftwareFeedManager SoftwareFeedManager { get; }

        /// <summary>Raised with the progress of a running operation (format).</summary>
        event EventHandler<TargetEventArgs> OperationUpdateReceived;

        bool IsTargetInUnsupportedSafeMode();

        Task EnableSshAsync();

        /// <summary>Gets the installed system image, or null when there is none.</summary>
        Task<SoftwareComponent> GetInstalledSystemImageAsync();

        Task<IReadOnlyCollection<SoftwareComponent>> GetInstalledSoftwareComponentsAsync();

        Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableSoftwareComponentsAsync();

        Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableBaseSystemImagesAsync();

        Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacyStartupComponentsAsync();

        Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacySoftwareSetsAsync();

        Task FormatAsync(NetworkInterfaceSettings networkSettings);

        Task FormatAsync(NetworkInterfaceSettings networkSettings, string systemImageId, string systemImageVersion);

        Task UninstallAllAsync();

        /// <summary>Previews installing and removing components: what would be installed and removed and which dependencies break.</summary>
        Task<SoftwareOperationResult> CanInstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends);

        Task InstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends);
    }

    /// <summary>
    /// The software feeds of a target.
    /// </summary>
    public interface ISoftwareFeedManager
    {
        Task<IReadOnlyCollection<SoftwareFeed>> GetSoftwareFeedsAsync();

        Task AddSoftwareFeedAsync(SoftwareFeed feed);

        /// <summary>Replaces the feed named <paramref name="feedName"/> with <paramref name="feed"/> (which may rename it).</summary>
        Task ModifySoftwareFeedAsync(string feedName, SoftwareFeed feed);

        Task RemoveSoftwareFeedAsync(string feedName);

        Task SetFeedEnabledAsync(string feedName, bool enabled);
    }

    public enum TargetEventType
    {
        OperationStatus,
        PercentComplete,
    }

    /// <summary>
    /// A progress report of an operation on the target.
    /// </summary>
    public class TargetEventArgs : EventArgs
    {
        public TargetEventArgs(TargetEventType targetEventType, int numericData, string message)
        {
            TargetEventType = targetEventType;
            NumericData = numericData;
            Message = message;
        }

        public TargetEventType TargetEventType { get; }

        public int NumericData { get; }

        public string Message { get; }
    }
}
