// Stand-in for the licensing engine's services that no part holds: the licence registry and its queries, checkout,
// the datastores, the activation and audit stores and the application of activation codes. Only the members the tree
// calls. Licence lines come from the native licensing core, which is not here, so the registry holds none: every
// checkout is refused and every activation code is rejected. The datastores keep their values for the process only:
// their file format is not in the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using App.Activation;
using Licensing;
using NationalInstruments.LicenseManagement.ClientInteraction;
using UserInfo = NationalInstruments.LicenseManagement.Activation.UserInfo;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>What the engine knows about a licence: the licence line, its backup and how it was checked out.</summary>
    public class LicenseInfo : ILicenseInfo
    {
        private License license;
        private readonly string code;
        private readonly string name;
        private readonly LicensingVersion version;
        private readonly bool needsActivation;
        private ProtectedDatastore.BackupLicense backup;

        internal LicenseInfo(License license)
            : this(license, (ProtectedDatastore.BackupLicense)null)
        {
        }

        internal LicenseInfo(License license, ProtectedDatastore.BackupLicense backup)
        {
            this.license = license;
            this.backup = backup;
            name = license?.GetName() ?? backup?.OriginalLicenseName;
            version = license?.GetVersion() ?? default(LicensingVersion);
            needsActivation = (license as LicenseEntry)?.NeedsActivation() ?? false;
        }

        internal LicenseInfo(ProtectedDatastore.BackupLicense backup)
            : this(null, backup)
        {
        }

        /// <summary>The result of applying an activation code that matched no licence.</summary>
        internal LicenseInfo(License license, string code)
            : this(license)
        {
            this.code = code;
        }

        internal LicenseInfo(string name, LicensingVersion version, string summary, DateTimeOffset endDate, License license, ProtectedDatastore.BackupLicense backup, bool needsActivation, LicenseDetails details)
            : this(license, backup)
        {
            this.name = name;
            this.version = version;
            Summary = summary;
            EndDate = endDate;
            this.needsActivation = needsActivation;
        }

        protected internal LicenseInfo(LicenseInfo other)
        {
            license = other.license;
            code = other.code;
            name = other.name;
            version = other.version;
            needsActivation = other.needsActivation;
            backup = other.backup;
            Summary = other.Summary;
            EndDate = other.EndDate;
            IsCheckedOutFromServer = other.IsCheckedOutFromServer;
            HasHardwareChanged = other.HasHardwareChanged;
        }

        public string Name => name;

        public string Summary { get; }

        public DateTimeOffset? EndDate { get; }

        public string ActivationCode => code;

        public bool IsCheckedOutFromServer { get; private set; }

        public bool HasHardwareChanged { get; private set; }

        /// <summary>Only the licensing core can tell how far a licence is in force: this one ranks as its licence does.</summary>
        public LicensingStatus LicensingStatus => new LicenseRank(license).GetStatus();

        public bool IsActivatable => needsActivation;

        public bool NeedsAttention => LicensingStatus != LicensingStatus.Licensed;

        public bool IsEntitlementExpiring => false;

        public DemoInfo DemoInfo => new DemoInfo(license);

        /// <summary>The name the user sees: the licence's description, else its name.</summary>
        public string LicenseDisplayName => license?.GetDescription() ?? name;

        /// <summary>When the licence ends; DateTimeOffset.MaxValue when it doesn't.</summary>
        public DateTimeOffset ExpirationDate => EndDate ?? license?.GetExpirationDate() ?? DateTimeOffset.MaxValue;

        /// <summary>Whole days left until the licence ends: 0 on its last day, -1 when it doesn't end.</summary>
        public int AvailableDays => ExpirationDate == DateTimeOffset.MaxValue ? -1 : (int)Math.Floor((ExpirationDate - DateTimeOffset.Now).TotalDays);

        /// <summary>A licence kept from a network licence server, in use while the server can't be reached.</summary>
        public bool IsNetworkBackup => backup != null;

        /// <summary>A licence granted through an entitlement rather than a serial number.</summary>
        public bool IsEntitlement => LicensingEngine.GetMainDatastore().GetEntitlementRecord(name, version).GetEntitlementLineId() != null;

        /// <summary>What the licence has to tell its user.</summary>
        public NotificationState NotificationState
        {
            get
            {
                if (HasHardwareChanged)
                {
                    return NotificationState.HardwareChanged;
                }

                if (IsNetworkBackup)
                {
                    return NotificationState.BackupNetworkServer;
                }

                if (IsActivatable)
                {
                    return NotificationState.ActivationNeeded;
                }

                switch (LicensingStatus)
                {
                    case LicensingStatus.Evaluation:
                        return ExpirationDate < DateTimeOffset.Now ? NotificationState.TrialExpired : NotificationState.TrialExpiring;
                    case LicensingStatus.Licensed:
                        return ExpirationDate < DateTimeOffset.Now ? NotificationState.LicenseExpired : NotificationState.NoNotification;
                    default:
                        return NotificationState.NoNotification;
                }
            }
        }

        public bool IsFromSameLicense(LicenseInfo other)
        {
            return other != null && StringComparer.OrdinalIgnoreCase.Equals(name, other.name) && version == other.version;
        }

        /// <summary>Takes up the licence as the engine now holds it, after an activation changed it.</summary>
        public void RefreshStatus()
        {
            license = LicenseQueries.GetLicenseEntries().FirstOrDefault(entry => StringComparer.OrdinalIgnoreCase.Equals(entry.GetName(), name) && entry.GetVersion() == version) ?? license;
        }

        public IEnumerable<Tuple<string, string>> ComponentList => (license?.GetComponents() ?? Enumerable.Empty<Component>()).Select(x => Tuple.Create(x.Name, x.Version.ToString())).ToList();

        internal License GetLicense() => license;

        internal void MarkCheckedOutFromServer()
        {
            IsCheckedOutFromServer = true;
        }

        internal void MarkHardwareChanged()
        {
            HasHardwareChanged = true;
        }

        internal void SetBackup(ProtectedDatastore.BackupLicense backupLicense)
        {
            backup = backupLicense;
        }

        /// <summary>The request to activate the licence's package, or null when there is no licence.</summary>
        public Activation.PackageActivationRequest CreatePackageActivationRequest()
        {
            if (name == null)
            {
                return null;
            }

            return new Activation.PackageActivationRequest(name, version.ToString())
            {
                SerialNumber = LicensingEngine.GetMainDatastore().GetSerialNumber(name, version),
            };
        }

        /// <summary>The request to extend the licence's evaluation, or null when there is no licence.</summary>
        public Activation.PackageActivationRequest CreateEvaluationExtensionRequest()
        {
            return name == null ? null : new Activation.PackageActivationRequest(name, version.ToString());
        }

        /// <summary>The request to update the licence's entitlement, or null when there is no licence.</summary>
        public Activation.PackageActivationRequest CreateEntitlementUpdateRequest()
        {
            return name == null ? null : new Activation.PackageActivationRequest(name, version.ToString())
            {
                EntitlementLineId = LicensingEngine.GetMainDatastore().GetEntitlementRecord(name, version).GetEntitlementLineId(),
            };
        }

        /// <summary>Where the licence was activated; nothing is activated without the licensing core.</summary>
        internal ActivationInfo GetActivationInfo() => null;

        internal string GetKeycodeId() => null;
    }

    public interface ILicenseInfo
    {
        bool NeedsAttention { get; }

        LicensingStatus LicensingStatus { get; }

        DemoInfo DemoInfo { get; }

        /// <summary>The name and version of each component.</summary>
        IEnumerable<Tuple<string, string>> ComponentList { get; }
    }

    /// <summary>
    /// The licence lines on this computer. They come from the native licensing core; without it there are none.
    /// </summary>
    internal static class ComponentRegistry
    {
        private static List<LicenseEntry> licenseLines = new List<LicenseEntry>();

        /// <summary>Asks the native core for the lines of the local licence files (no server connection).</summary>
        public static void Reload()
        {
            licenseLines = NativeLicensing.EnumerateLicenses(IntPtr.Zero, true, new LicenseFileInfo(LicensePaths.LicenseManagerDirectory(), LicenseFileType.Main), new Dictionary<LicenseIdentifier, LicenseSet2.ProductFilter>(), CancellationToken.None).Cast<LicenseEntry>().ToList();
        }

        public static void Reset()
        {
            licenseLines = new List<LicenseEntry>();
        }

        public static IEnumerable<LicenseEntry> GetAll() => licenseLines;

        public static IEnumerable<LicenseEntry> GetLicenseLines() => licenseLines;

        public static IEnumerable<LicenseEntry> GetPackages() => licenseLines.Where(x => x.GetFileInfo().IsPackage());

        public static bool Contains(string componentName) => licenseLines.Any(x => x.GetComponents().Any(c => StringComparer.OrdinalIgnoreCase.Equals(c.Name, componentName)));

        /// <summary>The lines holding the component at its version or higher.</summary>
        public static IEnumerable<LicenseEntry> FindLicenses(Component component, bool includeUnactivated)
        {
            return licenseLines.Where(x => (includeUnactivated || x.IsActivated()) && x.GetComponents().Any(c => StringComparer.OrdinalIgnoreCase.Equals(c.Name, component.Name) && c.Version >= component.Version));
        }

        /// <summary>The lines a request names: a component's lines, or the package or family of that name.</summary>
        public static IEnumerable<LicenseEntry> FindLicenses(CheckoutRequest request, bool includeUnactivated)
        {
            LicensingVersion version = new LicensingVersion(request.Version.Major, request.Version.Minor, request.Version.Tiny);
            if (request.RequestType == RequestType.Component)
            {
                return FindLicenses(new Component(request.RequestName, version, false), includeUnactivated);
            }

            return licenseLines.Where(x => (includeUnactivated || x.IsActivated()) && StringComparer.OrdinalIgnoreCase.Equals(x.GetName(), request.RequestName) && x.GetVersion() >= version);
        }

        /// <summary>Checking a line out locally is the native core's work; without it every checkout fails.</summary>
        public static CheckoutResult GetLocalCheckoutResult(LicenseEntry licenseLine) => CheckoutResult.GeneralFailure;
    }

    /// <summary>The licence lines, licence sets and product metadata the engine has loaded.</summary>
    internal static class LicenseQueries
    {
        private static List<LicenseEntry> entries = new List<LicenseEntry>();

        public static IEnumerable<LicenseEntry> Load() => ComponentRegistry.GetAll().ToList();

        public static void Update(IEnumerable<LicenseEntry> loaded)
        {
            entries = loaded.ToList();
        }

        public static void LoadEntries(IEnumerable<LicenseEntry> loaded)
        {
            Update(loaded);
        }

        public static void Clear()
        {
            entries = new List<LicenseEntry>();
        }

        public static IEnumerable<LicenseEntry> GetLicenses() => entries;

        public static IEnumerable<LicenseEntry> GetLicenseEntries() => entries;

        /// <summary>The licence sets of the installed products; their metadata isn't in the tree, so there are none.</summary>
        public static IEnumerable<LicenseSet> GetLicenseSets() => Enumerable.Empty<LicenseSet>();

        /// <summary>The licence and the licences it holds.</summary>
        public static IEnumerable<License> Flatten(License license) => new[] { license };

        public static LocalizedText GetDefaultDescription(string name) => new LocalizedText(name);

        public static LicenseFileInfo GetFeatureLicenseFileInfo(string productName)
        {
            return entries.FirstOrDefault(x => x.GetProductName() == productName)?.GetFileInfo() ?? new LicenseFileInfo(null, LicenseFileType.Main);
        }

        /// <summary>Copies the serial numbers recorded with the activations into the main datastore.</summary>
        public static void UpdateSerialNumbers()
        {
            foreach (LicenseEntry entry in entries)
            {
                string serialNumber = ActivationStore.GetActivationCode(entry.GetName(), entry.GetVersion());
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    LicensingEngine.GetMainDatastore().SetActivationCode(entry.GetName(), entry.GetVersion(), serialNumber);
                }
            }
        }
    }

    /// <summary>Checks components out of the licence lines.</summary>
    internal static class CheckoutService
    {
        /// <summary>No demo starts without the licensing core, whatever the demo mode.</summary>
        public static CheckoutOutcome Checkout(Component component, DemoMode demoMode) => Checkout(component);

        /// <summary>A server product's checkout for a client; the licence servers don't answer (see <see cref="Server"/>).</summary>
        public static CheckoutOutcome Checkout(Component component, string clientId) => Checkout(component);

        /// <summary>
        /// Each line holding the component is checked out locally, which fails without the native core; with no
        /// such line the component isn't found.
        /// </summary>
        private static CheckoutOutcome Checkout(Component component)
        {
            List<Tuple<LicenseEntry, CheckoutResult>> licenseResults = ComponentRegistry.FindLicenses(component, true).Select(x => Tuple.Create(x, ComponentRegistry.GetLocalCheckoutResult(x))).ToList();
            CheckoutResult result = licenseResults.Count == 0 ? CheckoutResult.FeatureNotFound : licenseResults.Select(x => x.Item2).Min();
            LicenseEntry license = licenseResults.FirstOrDefault(x => x.Item2 == result)?.Item1;
            return new CheckoutOutcome(component, result, license, licenseResults, LicensingEngine.GetCheckoutMessage(result, component.Name));
        }

        internal sealed class CheckoutOutcome
        {
            private readonly CheckoutResult result;
            private readonly LicenseEntry license;
            private readonly List<Tuple<LicenseEntry, CheckoutResult>> licenseResults;
            private readonly List<CheckoutOutcomeEntry> componentResults;
            private readonly string message;

            public CheckoutOutcome(Component component, CheckoutResult result, LicenseEntry license, List<Tuple<LicenseEntry, CheckoutResult>> licenseResults, string message)
            {
                this.result = result;
                this.license = license;
                this.licenseResults = licenseResults;
                this.message = message;
                componentResults = new List<CheckoutOutcomeEntry> { new CheckoutOutcomeEntry(component, result) };
            }

            public CheckoutResult GetResult() => result;

            public LicenseEntry GetLicense() => license;

            public bool IsFromServer() => false;

            public ServerIdentifier GetServerId() => null;

            public IEnumerable<CheckoutOutcomeEntry> GetComponentResults() => componentResults;

            public IEnumerable<Tuple<LicenseEntry, CheckoutResult>> GetLicenseResults() => licenseResults;

            public DateTimeOffset? GetCheckoutExpiration() => null;

            public DateTimeOffset? GetTrialExtensionExpiration() => null;

            public DateTimeOffset? GetExpirationDate() => license?.GetExpirationDate();

            public bool IsEvaluationAvailable() => false;

            /// <summary>A licence was found for the component but isn't activated.</summary>
            public bool IsActivationRequired() => license != null && !license.IsActivated();

            public bool IsRenewalRequired() => false;

            public LicensingStatus GetLicenseStatus() => new LicenseRank(license).GetStatus();

            public string GetSerialNumber() => license == null ? null : LicensingEngine.GetMainDatastore().GetSerialNumber(license.GetName(), license.GetVersion());

            public string GetActivationCode() => null;

            public string GetEntitlementId() => null;

            public string GetLicenseMessage() => message;

            internal sealed class CheckoutOutcomeEntry
            {
                private readonly Component component;
                private readonly CheckoutResult result;

                public CheckoutOutcomeEntry(Component component, CheckoutResult result)
                {
                    this.component = component;
                    this.result = result;
                }

                public Component GetComponent() => component;

                public CheckoutResult GetResult() => result;
            }
        }
    }

    /// <summary>Reports which licences a checkout used, to the engine's log.</summary>
    internal static class CheckoutReporter
    {
        public static void Report(string requestName, Version version, string computerId, IEnumerable<LicenseEntry> licenses)
        {
            Logger.Log(Logger.Category.API, "Checked out {0} {1} on {2} with {3}", requestName, version, computerId, string.Join(", ", licenses.Where(x => x != null)));
        }

        public static void Report(string requestName, Version version, string computerId, IEnumerable<Tuple<LicenseEntry, CheckoutResult>> licenseResults)
        {
            Logger.Log(Logger.Category.API, "Checkout of {0} {1} on {2}: {3}", requestName, version, computerId, string.Join(", ", licenseResults.Select(x => x.Item1 + " " + x.Item2)));
        }
    }

    /// <summary>The licences backed up from licence files, with the record each was backed up as.</summary>
    internal static class LicenseAudit
    {
        private static readonly List<Tuple<string, License, LicenseRecord>> Entries = new List<Tuple<string, License, LicenseRecord>>();

        public static void Add(string fileId, License license, LicenseRecord record)
        {
            Entries.Add(Tuple.Create(fileId, license, record));
        }
    }

    /// <summary>The activation codes and user details recorded for each package.</summary>
    internal static class ActivationStore
    {
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, UserInfo> Users = new Dictionary<string, UserInfo>(StringComparer.OrdinalIgnoreCase);

        public static void Record(string packageName, LicensingVersion version, string activationCode)
        {
            Codes[packageName + " " + version] = activationCode;
        }

        public static void Record(string packageName, LicensingVersion version, UserInfo userInfo)
        {
            Users[packageName + " " + version] = userInfo;
        }

        public static string GetActivationCode(string packageName, LicensingVersion version)
        {
            string code;
            return Codes.TryGetValue(packageName + " " + version, out code) ? code : null;
        }
    }

    /// <summary>
    /// Applies activation codes to the licence lines. Telling whether a code is valid and what it activates is the
    /// native licensing core's work; without it every code is rejected as invalid and nothing is activated.
    /// </summary>
    internal static class ActivationService
    {
        public static IEnumerable<ActivationResult2> Apply(Dictionary<string, string> codes)
        {
            return codes.Keys.Select(code => new ActivationResult2(code, ApplyActivationCodeStatus.InvalidCode, null)).ToList();
        }

        public static IEnumerable<ActivationResult2> Apply(Dictionary<string, string> codes, SourceOfActivation sourceOfActivation, TypeOfActivation typeOfActivation)
        {
            return Apply(codes);
        }

        public static void Reset()
        {
        }

        /// <summary>What applying one code did.</summary>
        internal sealed class ActivationResult2
        {
            private readonly string code;
            private readonly ApplyActivationCodeStatus status;
            private readonly License activatedLicense;

            public ActivationResult2(string code, ApplyActivationCodeStatus status, License activatedLicense)
            {
                this.code = code;
                this.status = status;
                this.activatedLicense = activatedLicense;
            }

            public string GetCode() => code;

            public ApplyActivationCodeStatus GetStatus() => status;

            public License GetActivatedLicense() => activatedLicense;
        }
    }

    /// <summary>
    /// The engine's settings and records: default licence servers and what is known of them, activation codes and
    /// serial numbers, logging and guest access.
    /// </summary>
    internal sealed class MainDatastore
    {
        private readonly Dictionary<string, ActivationCodeRecord> activationRecords = new Dictionary<string, ActivationCodeRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Tuple<string, LicensingVersion, string>> serialNumbers = new Dictionary<string, Tuple<string, LicensingVersion, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<ServerIdentifier, AdminInfo> adminInfos = new Dictionary<ServerIdentifier, AdminInfo>();
        private readonly Dictionary<ServerIdentifier, string> serverDetails = new Dictionary<ServerIdentifier, string>();
        private string defaultServers = string.Empty;
        private bool diskOnly;
        private bool guestAccessAllowed;
        private DateTime loggingExpiration = DateTime.MinValue;

        public MainDatastore(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public void Save()
        {
        }

        public void Close()
        {
        }

        public string GetDefaultServers() => defaultServers;

        public void SetDefaultServers(string servers)
        {
            defaultServers = servers ?? string.Empty;
        }

        /// <summary>The default servers as stored.</summary>
        public string GetList() => defaultServers;

        public IEnumerable<string> GetServerNames() => LicensingEngine.SplitServerList(defaultServers);

        /// <summary>The names the server is known by: its own name.</summary>
        public IEnumerable<string> GetServerNames(ServerIdentifier server) => new[] { server.Name };

        public AdminInfo GetAdminInfo(ServerIdentifier server)
        {
            AdminInfo adminInfo;
            return adminInfos.TryGetValue(server, out adminInfo) ? adminInfo : new AdminInfo(null, null, null, null);
        }

        public void SetAdminInfo(ServerIdentifier server, AdminInfo adminInfo)
        {
            adminInfos[server] = adminInfo;
        }

        public void SetServerDetail(ServerIdentifier server, string detail)
        {
            serverDetails[server] = detail;
        }

        public ActivationCodeRecord GetActivationRecord(string name, LicensingVersion version)
        {
            ActivationCodeRecord record;
            return activationRecords.TryGetValue(name + " " + version, out record) ? record : new ActivationCodeRecord(null, null, name, null);
        }

        public void SetActivationCode(string name, LicensingVersion version, ActivationCodeRecord record)
        {
            activationRecords[name + " " + version] = record;
        }

        /// <summary>Stores the serial number given for a licence.</summary>
        public void SetActivationCode(string name, LicensingVersion version, string serialNumber)
        {
            serialNumbers[name + " " + version] = Tuple.Create(name, version, serialNumber);
        }

        public void ClearActivationCode(string name, LicensingVersion version)
        {
            activationRecords.Remove(name + " " + version);
        }

        public EntitlementRecord GetEntitlementRecord(string name, LicensingVersion version) => new EntitlementRecord(null);

        public string GetSerialNumber(string name, LicensingVersion version)
        {
            Tuple<string, LicensingVersion, string> serialNumber;
            if (serialNumbers.TryGetValue(name + " " + version, out serialNumber))
            {
                return serialNumber.Item3;
            }

            ActivationCodeRecord record;
            return activationRecords.TryGetValue(name + " " + version, out record) ? record.GetSerialNumber() : null;
        }

        public IEnumerable<SerialNumberInfo> GetSerialNumbers()
        {
            return serialNumbers.Values.Select(x => new SerialNumberInfo(x.Item1, new Version(x.Item2.Major, x.Item2.Minor, x.Item2.Tiny), x.Item3)).ToList();
        }

        public bool IsGuestAccessAllowed() => guestAccessAllowed;

        public void SetOtherSettingEnabled(bool enabled)
        {
            guestAccessAllowed = enabled;
        }

        /// <summary>Whether checkouts use the local licence files only.</summary>
        public bool b() => diskOnly;

        public void SetSettingEnabled(bool enabled)
        {
            diskOnly = enabled;
        }

        public bool IsInformationalLoggingEnabled() => loggingExpiration > DateTime.UtcNow;

        /// <summary>Logging stays on until this time.</summary>
        public void SetExpiration(DateTime expiration)
        {
            loggingExpiration = expiration.ToUniversalTime();
        }
    }

    /// <summary>A licence's entitlement line, as the entitlement service gave it.</summary>
    internal sealed class EntitlementRecord
    {
        private readonly string entitlementLineId;

        public EntitlementRecord(string entitlementLineId)
        {
            this.entitlementLineId = entitlementLineId;
        }

        public string GetEntitlementLineId() => entitlementLineId;
    }

    /// <summary>The protected datastore: the backups of licences kept for use away from their licence file or server.</summary>
    internal sealed class ProtectedDatastore
    {
        private readonly RootData rootData = new RootData();

        public ProtectedDatastore(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public RootData GetRootData() => rootData;

        public void Save()
        {
        }

        public void Close()
        {
        }

        internal sealed class RootData : IEnumerable<BackupLicense>
        {
            private readonly List<BackupLicense> backups = new List<BackupLicense>();

            public void AddBackupLicense(BackupLicense backup)
            {
                backups.Add(backup);
            }

            public IEnumerator<BackupLicense> GetEnumerator() => backups.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>A backup of a licence, usable for the given number of days from its creation.</summary>
        internal sealed class BackupLicense
        {
            public BackupLicense(License license, int daysAvailable)
            {
                OriginalLicenseName = license.GetName();
                OriginalExpiration = license.GetExpiration().UtcDateTime;
                Components = new ComponentSet(license.GetComponents());
                DaysAvailable = daysAvailable;
                CreateDateUtc = DateTime.UtcNow;
                EndDateUtc = CreateDateUtc.AddDays(daysAvailable);
                UsernameLockedTo = SystemInformation.Username;
            }

            public string OriginalLicenseName { get; }

            /// <summary>The licence server the licence was backed up from, or null for a local licence.</summary>
            public ServerIdentifier OriginalServer { get; }

            public DateTime OriginalExpiration { get; }

            public ComponentSet Components { get; }

            public int DaysAvailable { get; }

            public DateTime CreateDateUtc { get; }

            public DateTime EndDateUtc { get; }

            public string UsernameLockedTo { get; }
        }

        /// <summary>The components a backup covers.</summary>
        internal sealed class ComponentSet : HashSet<Component>
        {
            public ComponentSet(IEnumerable<Component> components)
                : base(components)
            {
            }

            /// <summary>Whether the set holds the component at its version or higher.</summary>
            public bool IsSupersetOf(Component component)
            {
                return this.Any(x => StringComparer.OrdinalIgnoreCase.Equals(x.Name, component.Name) && x.Version >= component.Version);
            }
        }
    }
}
