using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    /// <summary>
    /// The target system the tests play (the device is not rebuilt): its software, its feeds and its SSH shell, kept
    /// in memory.
    /// </summary>
    public class TargetSession : ISystemConfigurationSession, ISoftwareFeedManager
    {
        /// <summary>
        /// Modify, Remove and SetFeedEnabled change this list in place, so tests can read the
        /// target's feeds afterwards.
        /// </summary>
        public readonly List<SoftwareFeed> Feeds = new List<SoftwareFeed>();
        public readonly List<SoftwareComponent> Installed = new List<SoftwareComponent>();
        public readonly List<SoftwareComponent> Available = new List<SoftwareComponent>();
        /// <summary>
        /// Log lines look like "Preview +a,b -c", "Modify name uri", "Enable name True" or "Format
        /// settings", and tests compare them exactly.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public SoftwareComponent SystemImage;
        /// <summary>
        /// Receives the components to install and the ids to remove, and returns the result of a
        /// dependency preview.
        /// </summary>
        public Func<IEnumerable<SoftwareComponent>, string[], SoftwareOperationResult> Preview;
        /// <summary>
        /// Used up by the first call that meets it, so only one call fails.
        /// </summary>
        public Exception FailWith;
        public bool IsDisposed;

        public string Hostname => "target";
        /// <summary>
        /// The loopback address, so the feeds served by the loopback server are at this target's
        /// address.
        /// </summary>
        public string IpAddress => "127.0.0.1";
        public string ProductName => "Test Target";
        public bool SupportsLegacyInstallation { get; set; }
        public bool IsTargetBootFlowRauc { get; set; }
        public bool IsSshEnabled => true;
        public ISoftwareFeedManager SoftwareFeedManager => this;
        /// <summary>
        /// Raised only by the format without an image: first a status message, then a
        /// percent-complete update.
        /// </summary>
        public event EventHandler<TargetEventArgs> OperationUpdateReceived;

        public bool IsTargetInUnsupportedSafeMode() => false;

        public Task EnableSshAsync() => Task.CompletedTask;

        public Task<SoftwareComponent> GetInstalledSystemImageAsync() => Answer(() => SystemImage);

        /// <summary>
        /// ToList returns a copy, so later changes to Installed do not alter a collection already
        /// returned.
        /// </summary>
        public Task<IReadOnlyCollection<SoftwareComponent>> GetInstalledSoftwareComponentsAsync() => Answer(() => (IReadOnlyCollection<SoftwareComponent>)Installed.ToList());

        public Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableSoftwareComponentsAsync() => Answer(() => (IReadOnlyCollection<SoftwareComponent>)Available.ToList());

        /// <summary>
        /// The repository queries filter Available by component type, so one list provides images,
        /// startup components and software sets.
        /// </summary>
        public Task<IReadOnlyCollection<SoftwareComponent>> GetAvailableBaseSystemImagesAsync() =>
            Answer(() => (IReadOnlyCollection<SoftwareComponent>)Available.Where(c => c.ComponentType == ComponentType.BaseSystemImage).ToList());

        public Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacyStartupComponentsAsync() =>
            Answer(() => (IReadOnlyCollection<SoftwareComponent>)Available.Where(c => c.ComponentType == ComponentType.Startup).ToList());

        public Task<IReadOnlyCollection<SoftwareComponent>> GetRepositoryLegacySoftwareSetsAsync() =>
            Answer(() => (IReadOnlyCollection<SoftwareComponent>)Available.Where(c => c.ComponentType == ComponentType.SoftwareSet).ToList());

        public Task FormatAsync(NetworkInterfaceSettings networkSettings) => Answer(() =>
        {
            // The test expects the settings to appear as "IPv4StaticSupportIPv6Automatic" in this
            // string.
            Calls.Add("Format " + networkSettings);
            OperationUpdateReceived?.Invoke(this, new TargetEventArgs(TargetEventType.OperationStatus, 0, "erasing"));
            OperationUpdateReceived?.Invoke(this, new TargetEventArgs(TargetEventType.PercentComplete, 0, null));
            Installed.Clear();
            return 0;
        });

        public Task FormatAsync(NetworkInterfaceSettings networkSettings, string systemImageId, string systemImageVersion) => Answer(() =>
        {
            Calls.Add("Format " + networkSettings + " " + systemImageId + " " + systemImageVersion);
            Installed.Clear();
            return 0;
        });

        public Task UninstallAllAsync() => Answer(() => { Calls.Add("UninstallAll"); Installed.Clear(); return 0; });

        /// <summary>
        /// The preview is logged before the delegate runs, so a delegate reading Calls counts its
        /// own call.
        /// </summary>
        public Task<SoftwareOperationResult> CanInstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends) =>
            Answer(() =>
            {
                Calls.Add("Preview +" + string.Join(",", componentsToInstall.Select(c => c.Id)) + " -" + string.Join(",", componentIdsToUninstall));
                return Preview(componentsToInstall, componentIdsToUninstall);
            });

        public Task InstallUninstallComponentsAsync(IEnumerable<SoftwareComponent> componentsToInstall, string[] componentIdsToUninstall, bool autoSelectRecommends) =>
            Answer(() =>
            {
                Calls.Add("Install +" + string.Join(",", componentsToInstall.Select(c => c.Id)) + " -" + string.Join(",", componentIdsToUninstall));
                // Removals are applied before additions, so a component that is both removed and
                // added ends up installed.
                Installed.RemoveAll(c => componentIdsToUninstall.Contains(c.Id));
                Installed.AddRange(componentsToInstall);
                return 0;
            });

        public Task<IReadOnlyCollection<SoftwareFeed>> GetSoftwareFeedsAsync() => Answer(() => (IReadOnlyCollection<SoftwareFeed>)Feeds.ToList());

        public Task AddSoftwareFeedAsync(SoftwareFeed feed) => Answer(() =>
        {
            // A second feed with an existing name fails with FeedAlreadyExists.
            if (Feeds.Any(f => f.Name == feed.Name))
            {
                throw new SystemConfigurationException("exists", ErrorCode.FeedAlreadyExists);
            }
            Feeds.Add(feed);
            return 0;
        });

        public Task ModifySoftwareFeedAsync(string feedName, SoftwareFeed feed) => Answer(() =>
        {
            Calls.Add("Modify " + feedName + " " + feed.Uri);
            Feeds[Feeds.FindIndex(f => f.Name == feedName)] = feed;
            return 0;
        });

        /// <summary>
        /// The value answered is the number of feeds removed.
        /// </summary>
        public Task RemoveSoftwareFeedAsync(string feedName) => Answer(() => Feeds.RemoveAll(f => f.Name == feedName));

        public Task SetFeedEnabledAsync(string feedName, bool enabled) => Answer(() =>
        {
            Calls.Add("Enable " + feedName + " " + enabled);
            var i = Feeds.FindIndex(f => f.Name == feedName);
            // A new feed is built with the same URI and trust, and only the enabled flag changes.
            Feeds[i] = new SoftwareFeed(feedName, Feeds[i].Uri, enabled, Feeds[i].IsTrusted);
            return 0;
        });

        public void Dispose() => IsDisposed = true;

        /// <summary>
        /// The answer function runs synchronously, so an exception it throws, such as the
        /// duplicate-feed error, is thrown by the calling method instead of ending up in the
        /// returned task.
        /// </summary>
        private Task<T> Answer<T>(Func<T> answer)
        {
            if (FailWith != null)
            {
                // FailWith is cleared before the faulted task is returned, so a retry succeeds;
                // the failure appears when the task is awaited.
                var failure = FailWith;
                FailWith = null;
                return Task.FromException<T>(failure);
            }
            return Task.FromResult(answer());
        }
    }

    /// <summary>
    /// The target's shell: each command is answered by <see cref="Answer"/> (exit code 127, not found, by default).
    /// </summary>
    public class TargetShell : ISshSession
    {
        public readonly List<string> Commands = new List<string>();
        /// <summary>
        /// By default every command gets exit code 127 with "not found" on the error stream.
        /// </summary>
        public Func<string, SshCommandResult> Answer = command => new SshCommandResult(127, string.Empty, "not found");
        public int Logins;
        /// <summary>
        /// Stays "user" until ReinitializeWithFactoryDefaults sets it to "factory".
        /// </summary>
        public string Credentials = "user";

        public Task LoginAsync(int timeoutSeconds)
        {
            Logins++;
            return Task.CompletedTask;
        }

        public Task<SshCommandResult> RunSshCommandAsync(string command, int timeoutSeconds, bool captureOutput, bool throwOnFailure)
        {
            // Each command is logged before it is answered; the timeout, output-capture and
            // throw-on-failure arguments are not used.
            Commands.Add(command);
            return Task.FromResult(Answer(command));
        }

        /// <summary>
        /// Reinitialization is logged as the marker "(reinitialize)", which no real command looks
        /// like.
        /// </summary>
        public void Reinitialize() => Commands.Add("(reinitialize)");

        public void ReinitializeWithFactoryDefaults() => Credentials = "factory";

        public void Dispose()
        {
        }
    }
}
