/*
 * Manages one remote target over a configuration session, an SSH session, an offline feed model
 * and a feed host: it tracks the installed system image, the legacy software, whether there is a
 * custom install, and the programming environment, and it formats, installs and removes software.
 * The InstalledSystemImage and CurrentProgrammingEnvironment setters also push the image version
 * and the feed name into the feed host, so those values stay in step with local feed hosting.
 * InitializeAsync reads the installed state and then the programming environment.
 * InitializeRepositorySoftwareAsync caches the repository lists until
 * InitializeOfflineFeedModelAsync clears the cache flag. Disposal releases all four collaborators.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.RemoteConfiguration;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Software
{
    public class SoftwareManagementModel : Disposable
    {
        /// <summary>
        /// Exact package ids that IsRuntimePackage treats as a LabVIEW runtime; matching is by full
        /// id equality, not by prefix.
        /// </summary>
        internal const string LabVIEWPackageName = "ni-labview-realtime";
        internal const string LabVIEWNxgPackageName = "ni-labview-nxg-realtime";
        /// <summary>
        /// Used both for the SSH login and for the opkg query in
        /// GetInitialRecommendedPackagesAsync.
        /// </summary>
        private const int SshOperationTimeoutSeconds = 30;
        private readonly IFeedHost _feedHost;
        /// <summary>
        /// Once set, InitializeRepositorySoftwareAsync returns at once; only
        /// InitializeOfflineFeedModelAsync clears it.
        /// </summary>
        private bool _cachedRepositorySoftware;
        private SoftwareComponent _installedSystemImage;
        private ProgrammingEnvironment _currentProgrammingEnvironment;

        /// <summary>
        /// Holds the same value that both FormatAsync overloads pass to the session.
        /// </summary>
        public const NetworkInterfaceSettings DefaultNetworkInterfaceSettings =
            NetworkInterfaceSettings.IPv4StaticSupportIPv6Automatic;

        /// <summary>
        /// Each FormatAsync overload sets this on success, or sets it to the ErrorCode of a
        /// SystemConfigurationException before rethrowing it.
        /// </summary>
        public int HResult { get; set; } = 1;
        /// <summary>
        /// These stay empty until InitializeRepositorySoftwareAsync fills them; the legacy lists
        /// are filled only when the session supports legacy installation.
        /// </summary>
        public IEnumerable<SoftwareComponent> CachedAvailableSystemImages { get; private set; } =
            Enumerable.Empty<SoftwareComponent>();
        public IEnumerable<SoftwareComponent> CachedAvailableLegacyStartupComponents { get; private set; } =
            Enumerable.Empty<SoftwareComponent>();
        public IEnumerable<SoftwareComponent> CachedAvailableLegacySoftwareSets { get; private set; } =
            Enumerable.Empty<SoftwareComponent>();

        /// <summary>
        /// The feed host passed in is shared: the new OfflineFeedModel gets it, and this class
        /// keeps it to receive version and feed-name updates.
        /// </summary>
        public SoftwareManagementModel(ISystemConfigurationSession session, IFeedAccessor feedAccessor, IFeedHost feedHost, ISshSession sshSession)
        {
            Session = session;
            OfflineFeedModel = new OfflineFeedModel(feedAccessor, feedHost);
            SshSession = sshSession;
            _feedHost = feedHost;
        }

        /// <summary>
        /// Builds the whole object graph from one set of credentials; the connectivity checker and
        /// the feed accessor reuse the same session and SSH session as the model.
        /// </summary>
        public static SoftwareManagementModel ForSystemAtAddress(string systemAddress, string username, string password)
        {
            var session = new SystemConfigurationSession(systemAddress, username, password);
            var sshSession = new SshSession(systemAddress, username, password);
            var feedConnectivityChecker = new FeedConnectivityChecker(session.IpAddress, sshSession);
            var systemUtilities = new SystemUtilities();
            var hostApi = new FeedHost(systemUtilities);
            var offlineFeedAccessibility = new FeedAccessor(session.SoftwareFeedManager, feedConnectivityChecker, session, sshSession, systemUtilities);
            return new SoftwareManagementModel(session, offlineFeedAccessibility, hostApi, sshSession);
        }

        public string Hostname => Session.Hostname;
        public string IpAddress => Session.IpAddress;
        public ISystemConfigurationSession Session { get; }
        public OfflineFeedModel OfflineFeedModel { get; }

        public SoftwareComponent InstalledSystemImage
        {
            get => _installedSystemImage;
            // Stores the value and forwards its Version to the feed host; assigning null forwards
            // null.
            private set => _feedHost.LocalFeedsVersion = (_installedSystemImage = value)?.Version;
        }

        public SoftwareComponent InstalledLegacySoftware { get; private set; }
        public bool HasCustomInstall { get; private set; }
        public IEnumerable<ProgrammingEnvironment> SupportedProgrammingEnvironments { get; private set; }

        public ProgrammingEnvironment CurrentProgrammingEnvironment
        {
            get => _currentProgrammingEnvironment;
            // Forwards the feed name of the environment's SoftwareFeed, or null when the
            // environment or its feed is null.
            private set => _feedHost.CurrentProgrammingEnvironmentFeedName = (_currentProgrammingEnvironment = value)?.SoftwareFeed?.Name;
        }

        public ISshSession SshSession { get; }

        /// <summary>
        /// A firmware image counts as legacy software; any other image becomes
        /// InstalledSystemImage. Only the no-image branch sets HasCustomInstall and clears the
        /// image.
        /// </summary>
        public async Task InitializeAsync()
        {
            var installedSystemImage = await Session.GetInstalledSystemImageAsync();
            if (installedSystemImage != null)
            {
                if (installedSystemImage.ComponentType == ComponentType.Firmware)
                {
                    InstalledLegacySoftware = installedSystemImage;
                }
                else
                {
                    InstalledSystemImage = installedSystemImage;
                }
            }
            else
            {
                var installedSoftware = await Session.GetInstalledSoftwareComponentsAsync();
                InstalledSystemImage = null;
                InstalledLegacySoftware = installedSoftware.FirstOrDefault(c => c.ComponentType == ComponentType.SoftwareSet);
                // HasCustomInstall is true when components are installed but none of them is a
                // SoftwareSet; for example, two plain packages give true and no packages give
                // false.
                HasCustomInstall = InstalledLegacySoftware == null && installedSoftware.Any();
            }
            // Runs last so the programming environment reflects the feeds present after the
            // installed state has been read.
            await UpdateProgrammingEnvironmentAsync();
        }

        /// <summary>
        /// The flag is set before the first await, so a second call made while the first is still
        /// running, or any call after one that threw, returns without fetching.
        /// </summary>
        public async Task InitializeRepositorySoftwareAsync()
        {
            if (_cachedRepositorySoftware) return;

            _cachedRepositorySoftware = true;
            CachedAvailableSystemImages =
                await Session.GetAvailableBaseSystemImagesAsync();
            // Without legacy support the two legacy lists keep their earlier values, which start
            // out empty.
            if (Session.SupportsLegacyInstallation)
            {
                CachedAvailableLegacyStartupComponents =
                    await Session.GetRepositoryLegacyStartupComponentsAsync();
                CachedAvailableLegacySoftwareSets =
                    await Session.GetRepositoryLegacySoftwareSetsAsync();
            }
        }

        /// <summary>
        /// Clears the cache flag so that the next InitializeRepositorySoftwareAsync fetches again
        /// after the offline feed model reloads.
        /// </summary>
        public Task InitializeOfflineFeedModelAsync()
        {
            _cachedRepositorySoftware = false;
            return OfflineFeedModel.InitializeAsync();
        }

        /// <summary>
        /// Formats with no image: all installed-software state is cleared and no image is recorded.
        /// </summary>
        public async Task FormatAsync()
        {
            try
            {
                await Session.FormatAsync(NetworkInterfaceSettings.IPv4StaticSupportIPv6Automatic);
                ClearInstalledSoftware();
                HResult = 1;
            }
            catch (SystemConfigurationException ex)
            {
                HResult = (int)ex.ErrorCode;
                throw;
            }
        }

        public async Task FormatAsync(SoftwareComponent systemImage)
        {
            try
            {
                await Session.FormatAsync(
                    NetworkInterfaceSettings.IPv4StaticSupportIPv6Automatic,
                    systemImage.Id,
                    systemImage.Version);

                ClearInstalledSoftware();
                InstalledSystemImage = systemImage;
                // The SSH session is reset to factory defaults because formatting with an image
                // replaces the target's system.
                SshSession.ReinitializeWithFactoryDefaults();
                HResult = 0;
            }
            catch (SystemConfigurationException ex)
            {
                HResult = (int)ex.ErrorCode;
                throw;
            }

            // SystemManager.InstallAsync ignores our URLs and uses any feeds found under /ni/feeds/, thus we can either
            // eject the feed before installing or simply re-eject it so that SystemManager finds it.
            if (OfflineFeedModel.IsHostingFeeds)
            {
                await OfflineFeedModel.StopHostingFeedsAsync();
                await OfflineFeedModel.InitializeAsync();
            }
        }

        /// <summary>
        /// With an installed image on a RAUC target, migration is needed when the new image is not
        /// a CRioImage. In every other case it is needed only when the new image is a CRioImage:
        /// for example, a non-RAUC target moving to a cRIO image gives true.
        /// </summary>
        public bool FormatRequiresBootFlowMigration(SoftwareComponent systemImage)
        {
            // RAUC BootFlow only supports cRIOs.
            return InstalledSystemImage != null && Session.IsTargetBootFlowRauc
                ? systemImage.ComponentType != ComponentType.CRioImage
                : systemImage.ComponentType == ComponentType.CRioImage;
        }

        public async Task<bool> IsRuntimeInstalledAsync()
        {
            var installedComponents = await Session.GetInstalledSoftwareComponentsAsync();
            return installedComponents.Any(IsRuntimePackage);
        }

        /// <summary>
        /// When either runtime package is present this uninstalls everything, not just the runtime,
        /// and then reinitializes SSH.
        /// </summary>
        public async Task RemoveInstalledRuntimeAsync()
        {
            var installedComponents = await Session.GetInstalledSoftwareComponentsAsync();
            if (installedComponents.Any(IsRuntimePackage))
            {
                await Session.UninstallAllAsync();
                SshSession.Reinitialize();
            }
        }

        /// <summary>
        /// Because it goes through the InstalledSystemImage setter, this also sends a null version
        /// to the feed host.
        /// </summary>
        internal void ClearInstalledSoftware()
        {
            InstalledSystemImage = null;
            InstalledLegacySoftware = null;
            HasCustomInstall = false;
        }

        private bool IsRuntimePackage(SoftwareComponent softwareComponent)
        {
            return softwareComponent.Id == LabVIEWPackageName || softwareComponent.Id == LabVIEWNxgPackageName;
        }

        /// <summary>
        /// Lists the installed components that are not marked required; only these may be added
        /// automatically to a removal.
        /// </summary>
        private async Task<IReadOnlyCollection<SoftwareComponent>> GetRemovableSoftwareAsync()
        {
            // Note, this approach is specific to how VIPM handles RT software
            var installedComponents = await Session.GetInstalledSoftwareComponentsAsync();
            return installedComponents.Where(x => !x.IsRequired()).ToList();
        }

        private string[] GetSoftwareComponentIds(IEnumerable<SoftwareComponent> softwareComponents)
        {
            return softwareComponents.Select(x => x.Id).ToArray();
        }

        /// <summary>
        /// Repeats the install check and each time adds removable components that the planned
        /// change would break. For example, removing A breaks B; if B is removable, a second query
        /// removes A and B. The loop ends when the query succeeds or no new component was added. It
        /// therefore runs at most once more than the number of removable components, and it can
        /// return a failing result.
        /// </summary>
        public async Task<SoftwareOperationResult> QueryCanInstallWithDependenciesAsync(
            IEnumerable<SoftwareComponent> softwareToAdd,
            IReadOnlyCollection<SoftwareComponent> softwareToRemove,
            bool autoSelectRecommends)
        {
            var removableSoftware = await GetRemovableSoftwareAsync();

            SoftwareOperationResult query = null;
            var retryCheck = true;

            var additionalSoftwareToRemove = new HashSet<SoftwareComponent>();

            while (query?.CanInstallUninstall != true && retryCheck)
            {
                var currentSoftwareToRemove = GetSoftwareComponentIds(
                    softwareToRemove.Concat(additionalSoftwareToRemove));
                query = await Session.CanInstallUninstallComponentsAsync(
                    softwareToAdd,
                    currentSoftwareToRemove,
                    autoSelectRecommends);
                retryCheck = false;
                // The join matches removable ids to the ids of broken dependers. A depender listed
                // in several broken dependencies appears several times, and the HashSet keeps only
                // one copy.
                foreach (var softwareToBeAutomaticallyRemoved in removableSoftware.Join(
                             query.BrokenDependencies,
                             r => r.Id,
                             d => d.Depender.Id,
                             (r, d) => r))
                {
                    if (additionalSoftwareToRemove.Add(softwareToBeAutomaticallyRemoved))
                    {
                        retryCheck = true;
                    }
                }
            }

            return query;
        }

        /// <summary>
        /// Stops hosting the offline feeds only; the sessions stay open until the model is
        /// disposed.
        /// </summary>
        public Task CleanupAsync()
        {
            return OfflineFeedModel.StopHostingFeedsAsync();
        }

        public async Task<IEnumerable<string>> GetInitialRecommendedPackagesAsync()
        {
            // The SSH login must finish before the opkg command runs over the session.
            await SshSession.LoginAsync(SshOperationTimeoutSeconds);

            var opkgInfoForRecommendedPackages = await GetOpkgInfoForRecommendedSoftwareAsync();

            List<string> recommendedPackages = new List<string>();
            using (StringReader reader = new StringReader(opkgInfoForRecommendedPackages))
            {
                // Only these two fields are collected; the packages from every matched line,
                // across all recommended package groups, go into one list and duplicates are kept.
                var relevantFields = new[] { "Depends", "Recommends" };
                var line = reader.ReadLine();
                while (line != null)
                {
                    // Splits on the first colon only and uses field[1]. For "Depends: a (>= 1), b" the
                    // result is "a" and "b" after ParsePackageValues. A line with no colon has no
                    // field[1], but it can only match when its whole text is "Depends" or
                    // "Recommends".
                    var field = line.Split(new[] { ':' }, 2);
                    if (relevantFields.Contains(field[0]))
                    {
                        recommendedPackages.AddRange(ParsePackageValues(field[1]));
                    }
                    line = reader.ReadLine();
                }
            }
            return recommendedPackages;
        }

        /// <summary>
        /// Splits on commas, drops any version constraint after the first "(", and trims each
        /// entry; for example, " c (&lt;&lt; 2),d" gives "c" and "d". An empty segment gives an
        /// empty string.
        /// </summary>
        private IEnumerable<string> ParsePackageValues(string packages)
        {
            return packages
                .Split(',')
                .Select(x => x.Split('(').First())
                .Select(x => x.Trim());
        }

        private async Task<string> GetOpkgInfoForRecommendedSoftwareAsync()
        {
            var opkgInfoCommand = "opkg info --fields Depends,Recommends packagegroup-ni-recommended*";
            var opkgQueryResult = await SshSession.RunSshCommandAsync(
                    opkgInfoCommand,
                    SshOperationTimeoutSeconds,
                    true,
                    false);

            // A nonzero exit code becomes a SystemConfigurationException, so a failed query
            // returns no partial package list.
            if (opkgQueryResult.ExitCode != 0)
            {
                throw new SystemConfigurationException($"Could not query opkg info for packagegroup-ni-recommended (exit code {opkgQueryResult.ExitCode})");
            }
            return opkgQueryResult.StandardOut;
        }

        public async Task UpdateProgrammingEnvironmentAsync()
        {
            IEnumerable<SoftwareFeed> feeds;
            try
            {
                feeds = await Session.SoftwareFeedManager.GetSoftwareFeedsAsync();
            }
            catch (SystemConfigurationException)
            {
                // Not supported on legacy systems
                feeds = Enumerable.Empty<SoftwareFeed>();
            }

            SupportedProgrammingEnvironments = feeds
                .Where(ProgrammingEnvironment.IsProgrammingEnvironmentFeed)
                .Select(ProgrammingEnvironment.FromFeed)
                .ToList();
            // The first enabled programming-environment feed wins. When feeds exist but none is
            // enabled, the OtherProgrammingEnvironment sentinel is used.
            CurrentProgrammingEnvironment =
                SupportedProgrammingEnvironments.FirstOrDefault(x => x.SoftwareFeed.IsEnabled) ??
                (SupportedProgrammingEnvironments.Any() ?
                    ProgrammingEnvironment.OtherProgrammingEnvironment :
                    null);
        }

        /// <summary>
        /// Expects a current environment to be set: it is dereferenced unless it is the Other
        /// sentinel. The old feed is disabled before the new one is enabled, and the sentinel never
        /// touches a feed.
        /// </summary>
        public async Task ChangeProgrammingEnvironmentFeedAsync(ProgrammingEnvironment environment)
        {
            if (CurrentProgrammingEnvironment != ProgrammingEnvironment.OtherProgrammingEnvironment)
            {
                await Session.SoftwareFeedManager.SetFeedEnabledAsync(
                    CurrentProgrammingEnvironment.SoftwareFeed.Name,
                    false);
            }
            if (environment != ProgrammingEnvironment.OtherProgrammingEnvironment)
            {
                await Session.SoftwareFeedManager.SetFeedEnabledAsync(
                    environment.SoftwareFeed.Name,
                    true);
            }
            CurrentProgrammingEnvironment = environment;

            // Reinitializes the offline feed model so that it picks up the newly enabled feed.
            await OfflineFeedModel.InitializeAsync();
        }

        /// <summary>
        /// Disposes the feed model first, then the session, the SSH session and the feed host, and
        /// then the base.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            OfflineFeedModel.Dispose();
            Session.Dispose();
            SshSession.Dispose();
            _feedHost.Dispose();
            base.DisposeManagedResources();
        }
    }
}
