/*
 * Carries out the target operations of ISystemConfigurationSession through one System
 * Configuration API session and wraps each blocking API call in Task.Run. The target's identity,
 * operating system, product and state come from one system resource, fetched on first use and
 * cached. Software queries copy the API's disposable collections into lists before disposing them.
 * FormatAsync reports its progress through OperationUpdateReceived, and the nested FeedManager
 * passes feed edits straight to the API's feed manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemConfiguration;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration
{
    /// <summary>
    /// The configuration session with a target over the System Configuration API (078), each call run off the
    /// calling thread. That version of the API tells neither the boot flow, legacy-installation support nor an SSH
    /// switch: a target whose operating system is not Linux installs the legacy way, no target is taken to boot
    /// through RAUC, SSH is enabled when the target accepts a connection on its SSH port, and enabling it is not
    /// supported.
    /// </summary>
    public class SystemConfigurationSession : ISystemConfigurationSession
    {
        /// <summary>
        /// Port that IsSshEnabled probes.
        /// </summary>
        private const int SshPort = 22;
        /// <summary>
        /// 600000 ms is 10 minutes for the format call; the restart below gets 300000 ms, or 5
        /// minutes.
        /// </summary>
        private const int FormatTimeoutMilliseconds = 600000;
        private const int RestartTimeoutMilliseconds = 300000;

        /// <summary>
        /// Owned by this object and released in Dispose.
        /// </summary>
        private readonly SystemConfiguration.SystemConfiguration _session;
        private readonly string _systemAddress;
        /// <summary>
        /// Fetched once, on the first property read, so values that change on the target later are
        /// not seen. With Lazy's default mode, an exception from that first fetch is cached and
        /// thrown again on every later read.
        /// </summary>
        private readonly Lazy<SystemResource> _systemResource;

        public SystemConfigurationSession(string systemAddress, string username, string password)
        {
            _systemAddress = systemAddress;
            _session = new SystemConfiguration.SystemConfiguration(systemAddress, username, password);
            _systemResource = new Lazy<SystemResource>(() => _session.GetSystemResource());
            // The feed manager wrapper is made once and shares the API session's manager.
            SoftwareFeedManager = new FeedManager(_session.SoftwareFeedManager);
        }

        /// <summary>
        /// Raised from the worker thread that runs FormatAsync, so handlers run off the caller's
        /// thread.
        /// </summary>
        public event EventHandler<TargetEventArgs> OperationUpdateReceived;

        public string Hostname => _systemResource.Value.Hostname;

        public string IpAddress => _systemResource.Value.TcpIpv4Address;

        public string ProductName => _systemResource.Value.ProductName;

        /// <summary>
        /// A null OperatingSystem turns the comparison into null &lt; 0, which is false, so an
        /// unknown OS counts as no legacy support. An OS string without "Linux" gives an index of
        /// -1, which yields true.
        /// </summary>
        public bool SupportsLegacyInstallation =>
            _systemResource.Value.OperatingSystem?.IndexOf("Linux", StringComparison.OrdinalIgnoreCase) < 0;

        public bool IsTargetBootFlowRauc => false;

        public bool IsSshEnabled
        {
            get
            {
                using (var client = new TcpClient())
                {
                    try
                    {
                        // Probes the reported IPv4 address, or the address given to the
                        // constructor when that is null; reading IpAddress may trigger the
                        // system-resource fetch. Wait returns false after 5 s with no connection,
                        // and a refused connection faults the task, so Wait throws
                        // AggregateException.
                        return client.ConnectAsync(IpAddress ?? _systemAddress, SshPort).Wait(TimeSpan.FromSeconds(5)) && client.Connected;
                    }
                    catch (AggregateException)
                    {
                        // A refused or unreachable port counts as SSH disabled.
                        return false;
                    }
                }
            }
        }

        public ISoftwareFeedManager SoftwareFeedManager { get; }

        public bool IsTargetInUnsupportedSafeMode()
        {
            // A null state becomes empty and so returns false. Otherwise the state must contain
            // both words, in any order or case.
            var state = _systemResource.Value.SystemState ?? string.Empty;
            return state.IndexOf("safe", StringComparison.OrdinalIgnoreCase) >= 0
                && state.IndexOf("unsupported", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public Task EnableSshAsync()
        {
            // Returns a faulted task rather than throwing, so the error comes out when the task is
            // awaited.
            return Task.FromException(new SystemConfigurationException("This version of the system configuration API can't enable SSH.", ErrorCode.CmdNotSupported));
        }

        public Task<SoftwareComponent> GetInstalledSystemImageAsync()
        {
            return Task.Run(() =>
            {
                var image = _systemResource.Value.ImageMetadata;
                // Returns null when the target reports no image, or an image with an empty Id.
                return string.IsNullOrEmpty(image?.Id)
                    ? null
                    : new SoftwareComponent(image.Id, image.Version, image.Title, ComponentType.BaseSystemImage, image.Description);
            });
        }

        public Task<IReadOnlyCollection<SoftwareComponent>> GetInstalledSoftwareComponentsAsync()
        {
            return Run(() => _session.GetInstalledSoftwareComponents());
        }

        public Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableSoftwareComponentsAsync()
        {
            // Lists only the components that pass the AllVisible filter.
            return Run(() => _session.GetAvailableSoftwareComponents(ComponentTypeFilter.AllVisible));
        }

        public Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableBaseSystemImagesAsync()
        {
            return Run(() => _session.GetAvailableBaseSystemImages());
        }

        public Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacyStartupComponentsAsync()
        {
            // The repository query is a static API call keyed by the session's repository location
            // and the target's OS and product id; only startup components are requested.
            return Run(() => SystemConfiguration.SystemConfiguration.GetRepositorySoftwareComponents(
                _session.RepositoryLocation, null, _systemResource.Value.OperatingSystem, _systemResource.Value.ProductId, ComponentTypeFilter.OnlyStartup));
        }

        public Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacySoftwareSetsAsync()
        {
            return Task.Run(() =>
            {
                var sets = SystemConfiguration.SystemConfiguration.GetRepositorySoftwareSets(
                    _session.RepositoryLocation, null, _systemResource.Value.OperatingSystem, _systemResource.Value.ProductId);
                // Each software set becomes a SoftwareComponent of type SoftwareSet with its
                // detailed description, so callers handle sets like components.
                return (IReadOnlyCollection<SoftwareComponent>)sets
                    .Select(s => new SoftwareComponent(s.Id, s.Version, s.Title, ComponentType.SoftwareSet, s.DetailedDescription))
                    .ToList();
            });
        }

        public Task FormatAsync(NetworkInterfaceSettings networkSettings)
        {
            return Task.Run(() =>
            {
                // The erase and the restart run as two steps, reported as the status of the erase and then a percent
                // of 0 when the restart starts.
                Report(TargetEventType.OperationStatus, 0);
                _session.Format(true, networkSettings, FileSystemMode.Default, FormatTimeoutMilliseconds, false);
                Report(TargetEventType.PercentComplete, 0);
                // The restart runs only after Format returns; if Format throws, neither the
                // restart nor the second report happens.
                _session.Restart(true, RestartTimeoutMilliseconds);
            });
        }

        public Task FormatAsync(NetworkInterfaceSettings networkSettings, string systemImageId, string systemImageVersion)
        {
            return Task.Run(() =>
            {
                // This overload reports only the erase status and makes no separate restart call.
                Report(TargetEventType.OperationStatus, 0);
                _session.Format(networkSettings, FileSystemMode.Default, systemImageId, systemImageVersion, FormatTimeoutMilliseconds, true);
            });
        }

        public Task UninstallAllAsync()
        {
            return Task.Run(() => _session.UninstallAll(true));
        }

        public Task<SoftwareOperationResult> CanInstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends)
        {
            return Task.Run(() =>
            {
                // The request collection is disposed once the check returns; the results were
                // copied into lists before that.
                using (var toInstall = ToCollection(componentsToInstall))
                {
                    var canInstall = _session.CanInstallUninstallComponents(true, autoSelectRecommends, toInstall, componentIdsToUninstall,
                        out var allToInstall, out var allToUninstall, out var brokenDependencies);
                    // The API's out values may be null, and each becomes an empty list, so callers
                    // can enumerate them without null checks.
                    return new SoftwareOperationResult(
                        canInstall,
                        (allToInstall ?? Enumerable.Empty<SoftwareComponent>()).ToList(),
                        (allToUninstall ?? Enumerable.Empty<SoftwareComponent>()).ToList(),
                        (brokenDependencies ?? Enumerable.Empty<Dependency>()).ToList());
                }
            });
        }

        public Task InstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends)
        {
            return Task.Run(() =>
            {
                using (var toInstall = ToCollection(componentsToInstall))
                {
                    _session.InstallUninstallComponents(toInstall, componentIdsToUninstall, true, true, autoSelectRecommends);
                }
            });
        }

        public void Dispose()
        {
            _session.Dispose();
        }

        private void Report(TargetEventType type, int numericData)
        {
            // Handlers run synchronously; the message argument is always null.
            OperationUpdateReceived?.Invoke(this, new TargetEventArgs(type, numericData, null));
        }

        private static SoftwareComponentCollection ToCollection(IEnumerable<SoftwareComponent> components)
        {
            var collection = new SoftwareComponentCollection();
            foreach (var component in components)
            {
                // A null version asks for the highest available and any other version for exactly
                // that one; for example, ("x", null) gives Highest and ("x", "1.0") gives Exact.
                collection.Add(component.Id, component.Version, component.Version == null ? VersionSelectionMode.Highest : VersionSelectionMode.Exact);
            }
            return collection;
        }

        private static Task<IReadOnlyCollection<SoftwareComponent>> Run(Func<SoftwareComponentCollection> query)
        {
            return Task.Run(() =>
            {
                using (var components = query())
                {
                    // ToList runs inside the using, so the items are copied before the collection
                    // is disposed.
                    return (IReadOnlyCollection<SoftwareComponent>)components.ToList();
                }
            });
        }

        /// <summary>
        /// The target's feeds through the API's feed manager.
        /// </summary>
        private sealed class FeedManager : ISoftwareFeedManager
        {
            private readonly SoftwareFeedManager _manager;

            public FeedManager(SoftwareFeedManager manager)
            {
                _manager = manager;
            }

            public Task<IReadOnlyCollection<SoftwareFeed>> GetSoftwareFeedsAsync()
            {
                // Takes a snapshot list, so later changes on the target don't show up in it.
                return Task.Run(() => (IReadOnlyCollection<SoftwareFeed>)_manager.SoftwareFeeds.ToList());
            }

            public Task AddSoftwareFeedAsync(SoftwareFeed feed)
            {
                // Only the feed's name, URI, enabled flag and trusted flag reach the API.
                return Task.Run(() => _manager.AddSoftwareFeed(feed.Name, feed.Uri, feed.IsEnabled, feed.IsTrusted));
            }

            public Task ModifySoftwareFeedAsync(string feedName, SoftwareFeed feed)
            {
                // feedName picks the existing feed; feed gives all its new values, the name
                // included, so a feed can be renamed.
                return Task.Run(() => _manager.ModifySoftwareFeed(feedName, feed.Name, feed.Uri, feed.IsEnabled, feed.IsTrusted));
            }

            public Task RemoveSoftwareFeedAsync(string feedName)
            {
                return Task.Run(() => _manager.RemoveSoftwareFeed(feedName));
            }

            public Task SetFeedEnabledAsync(string feedName, bool enabled)
            {
                return Task.Run(() => _manager.SetFeedEnabled(feedName, enabled));
            }
        }
    }
}
