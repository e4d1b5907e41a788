#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using App.Activation;
using Licensing;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine.Common;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>
    /// This class represents the main entry point for the Licensing Engine and provides the
    /// API methods to interface with the outside world.
    /// </summary>
    internal static class LicensingEngine
    {
        #region Variables

        // Characters that separate server names in a server list
        private static readonly char[] serverSeparators = new char[] { ',', ';' };

        // Object used to lock Initialize and Shutdown
        private static readonly object initializeLock = new object();

        private static MainDatastore mainDatastoreInternal;

        private static MainDatastore mainDatastoreSystem;

        private static ProtectedDatastore protectedDatastoreInternal;

        private static readonly ConnectionChecker connectionChecker = new ConnectionChecker();

        private static readonly List<ServerIdentifier> serverIdentifiers = new List<ServerIdentifier>();

        // This is the current language internal strings are returned as.
        private static CultureInfo currentCulture;

        // This is what the engine uses to compare strings internally.
        private static StringComparer currentCultureComparer;

        private static bool isInitialized;
        private static bool isRunningOnLicensingServer = false;

        #endregion

        /// <summary>
        /// A list of the servers that the client machine is using
        /// </summary>
        public static ServerList NetworkServers { get; private set; }

        #region Accessors

        /// <summary>
        /// Gets the current language internal strings are returned as.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            return currentCulture;
        }

        /// <summary>
        /// Gets what the engine uses to compare strings internally.
        /// </summary>
        public static StringComparer GetStringComparer()
        {
            return currentCultureComparer;
        }

        /// <summary>
        /// Gets the known server identifiers
        /// </summary>
        public static List<ServerIdentifier> GetServerIdentifiers()
        {
            return serverIdentifiers;
        }

        /// <summary>
        /// Gets the main datastore, creating it on first use
        /// </summary>
        public static MainDatastore GetMainDatastore()
        {
            // Lazy creation without a lock. The first caller creates the store, and later callers
            // get the same instance until Shutdown clears it.
            if (mainDatastoreInternal == null)
            {
                mainDatastoreInternal = new MainDatastore(LicensePaths.LicensingDataPath());
            }

            return mainDatastoreInternal;
        }

        /// <summary>
        /// Gets the user datastore, creating it on first use
        /// </summary>
        public static MainDatastore GetUserDatastore()
        {
            // Created on first use. Shutdown does not reset this instance.
            if (mainDatastoreSystem == null)
            {
                mainDatastoreSystem = new MainDatastore(LicensePaths.ServerLicensingDataPath());
            }

            return mainDatastoreSystem;
        }

        /// <summary>
        /// Gets the path of the main datastore
        /// </summary>
        public static string GetMainDatastorePath()
        {
            return LicensePaths.LicensingDataPath();
        }

        /// <summary>
        /// Gets the protected datastore, creating it on first use
        /// </summary>
        public static ProtectedDatastore GetProtectedDatastore()
        {
            if (protectedDatastoreInternal == null)
            {
                protectedDatastoreInternal = new ProtectedDatastore(LicensePaths.UserPreferencesPath());
            }

            return protectedDatastoreInternal;
        }

        /// <summary>
        /// Gets the folder that holds the license files
        /// </summary>
        public static string GetLicenseFolder()
        {
            return LicensePaths.LicenseManagerDirectory();
        }

        /// <summary>
        /// Gets the folder that holds the user data
        /// </summary>
        public static string GetBackupFolder()
        {
            return LicensePaths.UserDataDirectory();
        }

        #endregion

        #region Initialization methods

        /// <summary>
        /// Initializes the LicensingEngine
        /// </summary>
        /// <param name="backendLanguage">The language that the API will speak to the backend in</param>
        /// <param name="isRunningOnLicensingServer">True if the engine is running on the licensing server</param>
        /// <param name="overrideWorkingDirectory">The directory to log to instead of the default one</param>
        public static void Initialize(CultureInfo backendLanguage, bool isRunningOnLicensingServer, string overrideWorkingDirectory = null)
        {
            // A single lock serialises Initialize and Shutdown. Repeated calls after the first are
            // ignored until Shutdown runs.
            lock (initializeLock)
            {
                if (!isInitialized)
                {
                    currentCulture = backendLanguage;
                    // The culture must be set before MessageResources and the comparer are built,
                    // because both read it.
                    MessageResources.Initialize(backendLanguage);

                    // The comparer is case-insensitive and follows the backend culture.
                    currentCultureComparer = StringComparer.Create(GetCulture(), true);

                    LicensingEngine.isRunningOnLicensingServer = isRunningOnLicensingServer;
                    // The logger is set up before StartServices, because that method logs right
                    // away.
                    Logger.Initialize(overrideWorkingDirectory ?? LicensePaths.LicensingLogPath());

                    // NetworkServers must exist before StartServices, which adds servers to it.
                    NetworkServers = new ServerList();

                    StartServices();
                    // The flag is set only after StartServices returns. If StartServices throws, a
                    // later Initialize call will try again.
                    isInitialized = true;
                }
            }
        }

        /// <summary>
        /// Uninitializes the Licensing Engine
        /// </summary>
        public static void Shutdown()
        {
            lock (initializeLock)
            {
                if (isInitialized)
                {
                    // Servers are cleared first. This also writes the empty list to the datastore
                    // and the settings file before the datastores are saved and closed.
                    ClearServers();

                    NetworkServers.Dispose();

                    isRunningOnLicensingServer = false;

                    // Both datastores are saved before the registries are reset and are closed
                    // last.
                    GetMainDatastore().Save();
                    GetProtectedDatastore().Save();

                    ComponentRegistry.Reset();
                    LicenseQueries.Clear();
                    global::Licensing.LicenseKey.Refresh();

                    GetMainDatastore().Close();
                    GetProtectedDatastore().Close();

                    // The cached instances are dropped so that the next Get call reopens them from
                    // disk.
                    mainDatastoreInternal = null;
                    protectedDatastoreInternal = null;
                    ActivationService.Reset();

                    Logger.Uninitialize();
                    isInitialized = false;
                }
            }
        }

        /// <summary>
        /// Reads the datastores, hooks up the server handlers and loads the servers and licenses.
        /// </summary>
        public static void StartServices()
        {
            Logger.Log(Logger.Category.General, ResourceStrings.InitializingConfigMessage());

            // Saving at start-up writes out the datastores as they were just loaded, before any
            // changes are made.
            GetMainDatastore().Save();
            GetProtectedDatastore().Save();

            Logger.EnableInfoLogging(GetMainDatastore().IsInformationalLoggingEnabled());
            Logger.Log(Logger.Category.General, ResourceStrings.InitializingActivatorMessage());

            // Legacy servers are migrated into the datastore before GetAllServers reads it, so
            // migrated servers are included in the first load.
            LoadServers();

            // add handlers
            Server.ServerAdminInfoChanged += OnServerAdminInfoChanged;
            ServerList.NetworkServersChanged += OnServerListChanged;

            // Add Network Servers from the datastore and environment variables
            NetworkServers.AddRange(GetAllServers(), isRunningOnLicensingServer);

            // Licenses are loaded last, after the servers are in place.
            RefreshLicenses();

            Logger.Log(Logger.Category.General, ResourceStrings.SettingUpActivatorMessage());
        }

        #endregion

        #region Public API methods

        /// <summary>
        /// Checks whether a network server is available.
        /// </summary>
        /// <param name="maxServersToSetOnline">The number of servers to consider</param>
        public static bool IsServerAvailable(int maxServersToSetOnline)
        {
            return NetworkServers.IsServerAvailable(maxServersToSetOnline);
        }

        /// <summary>
        /// Reloads the installed licenses
        /// </summary>
        public static void RefreshLicenses()
        {
            ComponentRegistry.Reload();
            LicenseQueries.Update(LicenseQueries.Load());
        }

        /// <summary>
        /// Sets up the default servers to use
        /// </summary>
        /// <param name="databaseServers">A separated list of servers</param>
        /// <param name="invalidServers">The servers that were invalid</param>
        /// <returns>True if all the servers were valid, false if any of them were invalid</returns>
        public static bool TrySetServers(string databaseServers, out IEnumerable<string> invalidServers)
        {
            bool allServersValid = true;
            invalidServers = Enumerable.Empty<string>();

            // Every invalid name is collected before returning, so the caller can report all of
            // them at once. Nothing is stored if even one name is invalid.
            IEnumerable<string> serverNames = SplitServerList(databaseServers);
            foreach (string serverName in serverNames)
            {
                if (ServerIdentifier.TryCreate(serverName) == null)
                {
                    allServersValid = false;
                    invalidServers = invalidServers.Concat(new[] { serverName });
                }
            }

            if (allServersValid)
            {
                // The names are rejoined with the standard separator before comparing. A list that
                // differs from the stored one only in spacing or separators is then treated as
                // unchanged and not written again.
                databaseServers = string.Join(ResourceStrings.ServerSeparator(), serverNames);
                if (databaseServers != GetMainDatastore().GetDefaultServers())
                {
                    SetServers(databaseServers);
                    Logger.Log(Logger.Category.General, ResourceStrings.DefaultServersChangedMessage());
                }
            }

            return allServersValid;
        }

        /// <summary>
        /// Adds network servers if they are not already included
        /// </summary>
        /// <param name="serverNames"></param>
        public static void AddServers(string serverNames)
        {
            foreach (string server in ParseServerEntries(serverNames))
            {
                AddServer(server);
            }
        }

        /// <summary>
        /// Adds a network server if it is not already included
        /// </summary>
        /// <param name="serverName"></param>
        public static bool AddServer(string serverName)
        {
            // A name that ServerIdentifier rejects is not stored. MigrateServerAdminInfo relies on
            // this false result to skip invalid legacy entries.
            if (string.IsNullOrEmpty(serverName) || ServerIdentifier.TryCreate(serverName) == null)
            {
                return false;
            }

            IEnumerable<string> defaultServerList = SplitServerList(GetMainDatastore().GetDefaultServers());
            // Duplicates are checked case-insensitively. The method returns true even when the
            // server was already present, because the name is valid.
            if (!defaultServerList.Contains(serverName, StringComparer.OrdinalIgnoreCase))
            {
                defaultServerList = defaultServerList.Concat(new[] { serverName });
                SetServers(string.Join(ResourceStrings.ServerSeparator(), defaultServerList));
            }

            return true;
        }

        /// <summary>
        /// Removes a network server if it is found
        /// </summary>
        /// <param name="serverName"></param>
        public static void RemoveServer(string serverName)
        {
            if (string.IsNullOrEmpty(serverName))
            {
                return;
            }

            string servers = GetMainDatastore().GetDefaultServers();
            if (!string.IsNullOrEmpty(servers))
            {
                IEnumerable<string> defaultServerList = SplitServerList(servers);
                if (defaultServerList.Contains(serverName, StringComparer.OrdinalIgnoreCase))
                {
                    // Except also removes duplicates from the remaining list, and it ignores case.
                    defaultServerList = defaultServerList.Except(new[] { serverName }, StringComparer.OrdinalIgnoreCase);

                    SetServers(string.Join(ResourceStrings.ServerSeparator(), defaultServerList));
                }
            }
        }

        /// <summary>
        /// Clears the network servers
        /// </summary>
        public static void ClearServers()
        {
            SetServers(string.Empty);
        }

        /// <summary>
        /// Turns a setting of the main datastore on or off and saves it.
        /// </summary>
        /// <param name="isVisible">True to turn the setting on, false otherwise</param>
        public static void SetSettingEnabled(bool isVisible)
        {
            GetMainDatastore().SetSettingEnabled(isVisible);
            GetMainDatastore().Save();
        }

        /// <summary>
        /// Turns another setting of the main datastore on or off and saves it.
        /// </summary>
        /// <param name="isVisible">True to turn the setting on, false otherwise</param>
        public static void SetOtherSettingEnabled(bool isVisible)
        {
            GetMainDatastore().SetOtherSettingEnabled(isVisible);
            GetMainDatastore().Save();
        }

        /// <summary>
        /// Sets the expiration to the given number of days from now.
        /// </summary>
        /// <param name="days">The number of days</param>
        public static void SetExpirationInDays(int days)
        {
            GetMainDatastore().SetExpiration(DateTime.UtcNow.AddDays(days));
            GetMainDatastore().Save();
        }

        /// <summary>
        /// This function sets the expiration date.
        /// </summary>
        /// <param name="date">Expiration date to set.</param>
        public static void SetExpiration(DateTime date)
        {
            GetMainDatastore().SetExpiration(date);
            GetMainDatastore().Save();
        }

        /// <summary>
        /// Copies a license file into the license folder
        /// </summary>
        /// <param name="activationFile">File name of the file to import</param>
        public static void ImportLicenseFile(string activationFile)
        {
            string licenseFileName = Path.GetFileName(activationFile);
            string destFile = Path.Combine(LicensePaths.LicenseManagerDirectory(), licenseFileName);
            // An existing file of the same name in the license folder is overwritten. The registry
            // is reloaded so the new license becomes visible.
            File.Copy(activationFile, destFile, true);
            ComponentRegistry.Reload();
        }

        /// <summary>
        /// Deletes a license file from the license folder
        /// </summary>
        /// <param name="activationName">File name of the file to delete</param>
        public static void DeleteLicenseFile(string activationName)
        {
            // Only the file name is combined with the license folder. The registry is reloaded
            // afterwards.
            File.Delete(Path.Combine(LicensePaths.LicenseManagerDirectory(), activationName));
            ComponentRegistry.Reload();
        }

        /// <summary>
        /// Saves an offline backup of a license
        /// </summary>
        /// <param name="license">The license to save</param>
        public static void BackupLicense(License license)
        {
            // Only licenses backed by a local file are backed up. Any other license is ignored.
            LicenseFileInfo.LocalFile localFile = (object)license.GetFileInfo() as LicenseFileInfo.LocalFile;
            if (localFile != null)
            {
                // The audit entry uses a primary key with no value and the unbound end date.
                LicenseAudit.Add(localFile.GetId(), license, new LicenseRecord(new global::Licensing.LicenseKey(global::Licensing.LicenseKey.KeyKind.Primary, null), ActivationCodeValidator.LicenseUnbound, null));

                // The backup is stored with 0 as its second argument and saved at once.
                ProtectedDatastore.BackupLicense backupLicense = new ProtectedDatastore.BackupLicense(license, 0);
                GetProtectedDatastore().GetRootData().AddBackupLicense(backupLicense);
                GetProtectedDatastore().Save();
            }
        }

        /// <summary>
        /// Applies activation codes. Structured as a Tuple with the first being the LicenseInfo type for
        /// the license that was activated or the activation code. The second part of the tuple contains the
        /// status of the activation we did with that particular code.
        /// </summary>
        /// <param name="componentsToActivationCode">A dictionary of activation codes</param>
        /// <param name="sourceOfActivation">Source of the activation</param>
        /// <param name="typeOfActivation">Type of the activation</param>
        /// <returns>An enumerable of Tuples of LicenseInfo and ApplyActivationCodeStatus</returns>
        public static IEnumerable<Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(
            Dictionary<string, string> componentsToActivationCode, SourceOfActivation sourceOfActivation, TypeOfActivation typeOfActivation)
        {
            var returnValue = new List<Tuple<LicenseInfo, ApplyActivationCodeStatus>>();

            foreach (var result in ActivationService.Apply(componentsToActivationCode, sourceOfActivation, typeOfActivation))
            {
                // Each result is reported with the activated license when there is one. Otherwise
                // it is reported with the code alone, so a failed code can still be matched to its
                // status.
                if (result.GetActivatedLicense() != null)
                {
                    returnValue.Add(Tuple.Create(new LicenseInfo((License)result.GetActivatedLicense()), result.GetStatus()));
                }
                else
                {
                    returnValue.Add(Tuple.Create(new LicenseInfo((License)null, result.GetCode()), result.GetStatus()));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Applies activation codes. Structured as a Tuple with the first being the LicenseInfo type for
        /// the license that was activated or the activation code. The second part of the tuple contains the
        /// status of the activation we did with that particular code.
        /// </summary>
        /// <param name="activationCodes">A list of activation codes</param>
        /// <param name="sourceOfActivation">Source of the activation</param>
        /// <param name="typeOfActivation">Type of the activation</param>
        /// <returns>An enumerable of Tuples of LicenseInfo and ApplyActivationCodeStatus</returns>
        public static IEnumerable<Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(
            IEnumerable<string> activationCodes, SourceOfActivation sourceOfActivation, TypeOfActivation typeOfActivation)
        {
            // Empty codes and duplicates are dropped before the dictionary is built, because
            // ToDictionary would throw on a repeated key. Each code is mapped to an empty
            // component name.
            var activationCodesMapped = activationCodes.Where(x => !string.IsNullOrEmpty(x)).Distinct()
                .ToDictionary(x => x, x => string.Empty);
            return ApplyActivationCodes(activationCodesMapped, sourceOfActivation, typeOfActivation);
        }

        /// <summary>
        /// Applies activation codes without a source or type of activation. Structured as a Tuple with the first
        /// being the LicenseInfo type for the license that was activated or the activation code. The second part
        /// of the tuple contains the status of the activation we did with that particular code.
        /// </summary>
        /// <param name="ptActivationCodes">A list of activation codes</param>
        /// <returns>An enumerable of Tuples of LicenseInfo and ApplyActivationCodeStatus</returns>
        public static IEnumerable<Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(IEnumerable<string> ptActivationCodes)
        {
            // Empty codes and duplicates are dropped, as in the overload above.
            var ptActivationCodesMapped = ptActivationCodes.Where(x => !string.IsNullOrEmpty(x)).Distinct()
                .ToDictionary(x => x, x => string.Empty);
            var returnValue = new List<Tuple<LicenseInfo, ApplyActivationCodeStatus>>();

            foreach (var result in ActivationService.Apply(ptActivationCodesMapped))
            {
                if (result.GetActivatedLicense() != null)
                {
                    returnValue.Add(Tuple.Create(new LicenseInfo((License)result.GetActivatedLicense()), result.GetStatus()));
                }
                else
                {
                    returnValue.Add(Tuple.Create(new LicenseInfo((License)null, result.GetCode()), result.GetStatus()));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Checks out a list of items from the passed in list in priority order
        /// </summary>
        /// <param name="checkoutRequests">The list of items to checkout</param>
        /// <param name="ignoreDemoOrProductNotActivatedLicenses">False to keep only activatable licenses</param>
        /// <returns>A list of checkout results corresponding to the input list of requests</returns>
        public static IList<LicenseInfo> CheckoutLicenses(IReadOnlyList<CheckoutRequest> checkoutRequests, bool ignoreDemoOrProductNotActivatedLicenses)
        {
            return CheckoutLicenses(checkoutRequests, null, ignoreDemoOrProductNotActivatedLicenses);
        }

        /// <summary>
        /// Checks out a list of items from the passed in list in priority order
        /// </summary>
        /// <param name="checkoutRequests">The list of items to checkout</param>
        /// <param name="checkoutResults">The results from a license server checkout</param>
        /// <param name="ignoreDemoOrProductNotActivatedLicenses">False to keep only activatable licenses</param>
        /// <returns>A list of checkout results corresponding to the input list of requests</returns>
        public static IList<LicenseInfo> CheckoutLicenses(IReadOnlyList<CheckoutRequest> checkoutRequests, CheckoutResults checkoutResults, bool ignoreDemoOrProductNotActivatedLicenses)
        {
            List<LicenseInfo> licenseInfoList = new List<LicenseInfo>();

            // Package and family requests are handled first, so that the component pass can find
            // those results in licenseInfoList. It then either attaches checkout results to them
            // or adds further licenses.
            CheckoutPackageRequests(checkoutRequests, licenseInfoList);
            CheckoutComponentRequests(checkoutRequests, checkoutResults, licenseInfoList);

            // The flag is inverted here. When it is false, only activatable entries are returned.
            // When it is true, the full list is returned.
            if (!ignoreDemoOrProductNotActivatedLicenses)
            {
                return licenseInfoList.Where(x => x.IsActivatable).ToList();
            }

            return licenseInfoList;
        }

        /// <summary>
        /// Gets all of the installed licenses that need activation
        /// </summary>
        /// <returns>A collection of LicenseInfo of the installed licenses</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Keeping method for parity and consistency with similar methods")]
        public static IList<LicenseInfo> GetInstalledLicenses()
        {
            return ComponentRegistry.GetAll()
                                    .Where(x => x.NeedsActivation())
                                    .Select(x => new LicenseInfo(x))
                                    .ToList();
        }

        /// <summary>
        /// Selects the highest version license for each license name matching the requests
        /// </summary>
        /// <param name="checkoutRequests">The list of items to checkout</param>
        /// <param name="ignoreDemoOrProductNotActivatedLicenses">Passed on to the license lookup</param>
        /// <returns>A list of licenses corresponding to the input list of requests</returns>
        public static IList<LicenseInfo> SelectBestLicenses(IReadOnlyList<CheckoutRequest> checkoutRequests, bool ignoreDemoOrProductNotActivatedLicenses)
        {
            List<LicenseInfo> licenseInfoList = new List<LicenseInfo>();
            foreach (CheckoutRequest request in checkoutRequests)
            {
                // Only entries that are selectable are considered. Requests are processed in
                // order, so entries from earlier requests compete with later ones by name.
                foreach (LicenseEntry candidateLicense in ComponentRegistry.FindLicenses(request, ignoreDemoOrProductNotActivatedLicenses).Where(x => x.IsSelectable()))
                {
                    // Skips a candidate that is already in the list as the very same object,
                    // because several requests can yield the same license.
                    if (!licenseInfoList.Any(x => ReferenceEquals(x.GetLicense(), candidateLicense)))
                    {
                        // There can only be 1 license for a given license name in the licenseInfoList
                        LicenseInfo currentLicenseInList = licenseInfoList.FirstOrDefault(x => x.GetLicense().GetName() == candidateLicense.GetName());
                        if (currentLicenseInList != null)
                        {
                            // Only a strictly higher version replaces the entry already in the
                            // list. An equal or lower version is skipped, so the first license
                            // seen for a name wins ties.
                            if (!(currentLicenseInList.GetLicense().GetVersion() < candidateLicense.GetVersion()))
                            {
                                continue;
                            }

                            // Favor the higher version
                            licenseInfoList.Remove(currentLicenseInList);
                        }

                        licenseInfoList.Add(new LicenseInfo(candidateLicense));
                    }
                }
            }

            return licenseInfoList;
        }

        /// <summary>
        /// Returns a license key corresponding to the provided request
        /// </summary>
        /// <param name="checkoutRequest">The licensing request</param>
        /// <returns>The license key of the request</returns>
        public static global::App.Activation.LicenseKey CreateLicenseKey(CheckoutRequest checkoutRequest)
        {
            string[] frfSplit = checkoutRequest.RequestName.Split('_');
            LicensingVersion licenseVersion;
            // A request with no version takes its version from the third underscore-separated part
            // of the name. For example, "a_b_1.2.3" gives 1.2.3. Any other number of parts gives
            // 0.0.0. An unparsable third part will throw from the Version constructor.
            if (checkoutRequest.Version == default(Version))
            {
                if (frfSplit.Length == 3)
                {
                    Version requestVersion = new Version(frfSplit[2]);
                    licenseVersion = new LicensingVersion(requestVersion.Major, requestVersion.Minor, requestVersion.Tiny);
                }
                else
                {
                    licenseVersion = new LicensingVersion(0, 0, 0);
                }
            }
            else
            {
                licenseVersion = new LicensingVersion(
                    checkoutRequest.Version.Major,
                    checkoutRequest.Version.Minor,
                    checkoutRequest.Version.Tiny
                    );
            }

            return new global::App.Activation.LicenseKey(checkoutRequest.RequestName, licenseVersion);
        }

        /// <summary>
        /// Fills in the serial numbers of the packages that were passed in
        /// </summary>
        /// <param name="packagesToCheck">The packages to check</param>
        public static void GetStatusForPackageRequests(IEnumerable<PackageActivationRequest> packagesToCheck)
        {
            foreach (var package in packagesToCheck)
            {
                try
                {
                    package.SerialNumber = GetMainDatastore().GetSerialNumber(package.PackageName,
                                                                               new LicensingVersion(package.PackageVersion));
                }
                catch (Exception e)
                {
                    Logger.LogException(ResourceStrings.SerialNumberErrorMessage(), package.PackageName, package.PackageVersion, e);
                }
            }
        }

        /// <summary>
        /// Stores the activation record of a package
        /// </summary>
        /// <param name="packageName">The name of the package</param>
        /// <param name="version">The version of the package</param>
        /// <param name="activationRecord">The activation record</param>
        public static void ActivateLicense(string packageName, LicensingVersion version, ActivationCodeRecord activationRecord)
        {
            try
            {
                // The old record is cleared and saved before the new one is written. Any failure
                // is logged rather than thrown, so the caller is not told about it.
                GetMainDatastore().ClearActivationCode(packageName, version);
                GetMainDatastore().Save();

                GetMainDatastore().SetActivationCode(packageName, version, activationRecord);
                GetMainDatastore().Save();

                ActivationStore.Record(packageName, version, activationRecord.GetActivationCode());
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.ActivationErrorMessage(), packageName, version, e);
            }
        }

        /// <summary>
        /// Stores the activation code of a package
        /// </summary>
        /// <param name="packageName">The name of the package</param>
        /// <param name="version">The version of the package</param>
        /// <param name="activationCode">The activation code</param>
        public static void SetActivationCode(string packageName, LicensingVersion version, string activationCode)
        {
            // An empty code is ignored and nothing is stored.
            if (string.IsNullOrEmpty(activationCode))
            {
                return;
            }

            try
            {
                GetMainDatastore().SetActivationCode(packageName, version, activationCode);
                GetMainDatastore().Save();

                ActivationStore.Record(packageName, version, activationCode);
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.ActivationCodeErrorMessage(), packageName, version, e);
            }
        }

        /// <summary>
        /// Stores the user information of a package
        /// </summary>
        /// <param name="packageName">The package name</param>
        /// <param name="version">The package version</param>
        /// <param name="userInfo">The user information</param>
        public static void SetUserInfo(string packageName, LicensingVersion version, UserInfo userInfo)
        {
            try
            {
                ActivationStore.Record(packageName, version, userInfo);
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.UserInfoErrorMessage(), packageName, version, e);
            }
        }

        /// <summary>
        /// Gets the description for the given name and version
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        public static string GetLicenseDescription(string name, Version version)
        {
            // The description of the matching license set is used when there is one. Otherwise the
            // default description for the name is used, both localised to the engine's culture.
            return FindLicenseMatch(name, version)?.GetDescription().Lookup(GetCulture()) ?? LicenseQueries.GetDefaultDescription(name).Lookup(GetCulture());
        }

        /// <summary>
        /// Gets the version label for the given name and version.
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        public static string GetLicenseCode(string name, Version version)
        {
            return (string)FindLicenseMatch(name, version)?.GetVersionLabel();
        }

        /// <summary>
        /// Gets the image for the given product name and version.
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        /// <returns>An Image object with the appropriate image</returns>
        public static Image GetLicenseImage(string name, Version version)
        {
            return FindLicenseMatch(name, version)?.GetImage();
        }

        /// <summary>
        /// Gets the icon for the given product name and version.
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        /// <returns>An Image object with the appropriate icon</returns>
        public static Image GetLicenseIcon(string name, Version version)
        {
            return FindLicenseMatch(name, version)?.GetIcon();
        }

        /// <summary>
        /// Gets the thumbnail for the given product name and version.
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        /// <returns>An Image object with the appropriate thumbnail</returns>
        public static Image GetLicenseThumbnail(string name, Version version)
        {
            return FindLicenseMatch(name, version)?.GetThumbnail();
        }

        /// <summary>
        /// Gets localized help link absolute URL for the given product name and version.
        /// The returned link is a string; the calling code creates a URI from it.
        /// </summary>
        /// <param name="name">The name of the product</param>
        /// <param name="version">The version of the product</param>
        /// <returns>The absolute url as a String of the localized help link</returns>
        [SuppressMessage("Microsoft.Usage", "CA2234:PassSystemUriObjectsInsteadOfStrings", Justification = "To be evaluated")]
        public static string GetLicenseUrl(string name, Version version)
        {
            string rawUri = FindLicenseMatch(name, version)?.GetHelpLink()?.Lookup(GetCulture());
            // A link that cannot be parsed is logged and returned unchanged. A null or blank link
            // is returned as is.
            if (!string.IsNullOrWhiteSpace(rawUri))
            {
                try
                {
                    // Convert back to string since the public APIs use strings
                    rawUri = new UriBuilder(rawUri).Uri.ToString();
                }
                catch (Exception e)
                {
                    Logger.LogException(ResourceStrings.MalformedHelpLinkMessage(), e);
                }
            }

            return rawUri;
        }

        /// <summary>
        /// Checks whether licensing is reachable.
        /// </summary>
        public static bool IsLicensingAvailable()
        {
            return connectionChecker.IsReachable();
        }

        #endregion

        #region Server methods

        /// <summary>
        /// Writes the names known for a server to the settings file
        /// </summary>
        internal static void SaveServerInfo(ServerIdentifier server)
        {
            try
            {
                // Each server's names are written under a section named after its short host name.
                // Failures are only logged.
                WriteIniValue(ResourceStrings.ServerSectionPrefix() + GetShortHostName(server.Name), ResourceStrings.ServerNamesKey(), string.Join(ResourceStrings.ListSeparator(), GetMainDatastore().GetServerNames(server)));
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.SaveServerInfoErrorMessage(), e);
            }
        }

        /// <summary>
        /// Moves the servers and their admin information from the settings file into the MainDatastore
        /// </summary>
        internal static void LoadServers()
        {
            try
            {
                IEnumerable<string> servers = GetLegacyServers();

                // The datastore is saved only when legacy servers were found. The whole migration
                // is wrapped so that a failure only gets logged.
                if (servers.Any())
                {
                    foreach (string server in servers)
                    {
                        MigrateServerAdminInfo(server);
                    }

                    GetMainDatastore().Save();
                }
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.LoadServersErrorMessage(), e);
            }
        }

        /// <summary>
        /// Splits a server list into trimmed, non-empty server names
        /// </summary>
        internal static IEnumerable<string> SplitServerList(string servers)
        {
            if (!string.IsNullOrEmpty(servers))
            {
                // Entries are split on commas and semicolons, trimmed, and empty entries are
                // dropped. For example, " a ;, b" gives "a" and "b". The result is lazy, so it is
                // re-split each time it is enumerated.
                return servers.Split(serverSeparators).Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x));
            }

            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Turns a server list into the entries written to the settings file
        /// </summary>
        internal static IEnumerable<string> ReadServerEntries(string servers)
        {
            foreach (string server in SplitServerList(servers))
            {
                // An entry of the form "host:port" becomes the port, then the section prefix, then
                // the host. An entry without a colon gives just the prefix and the host. Extra
                // colons fall through with only parts[0] used.
                string[] parts = server.Trim().Split(':');
                string entry = ResourceStrings.ServerSectionPrefix() + parts[0];
                if (parts.Length == 2)
                {
                    entry = parts[1] + entry;
                }

                yield return entry;
            }
        }

        #endregion

        #region Checkout based methods

        /// <summary>
        /// Checks whether some of the licenses need attention while not all of them are unlicensed or unstarted evaluations
        /// </summary>
        internal static bool HasLicensesNeedingAttention(IEnumerable<ILicenseInfo> licenses)
        {
            if (licenses.Any(x => x.NeedsAttention))
            {
                // Attention is reported only if some license needs it and not every license is
                // either unlicensed or an evaluation whose demo has not started. The && binds
                // tighter than ||, so the demo check applies only to evaluations.
                return !licenses.All(x => x.LicensingStatus == LicensingStatus.Unlicensed || x.LicensingStatus == LicensingStatus.Evaluation && !x.DemoInfo.HasInitialDemoStarted());
            }

            return false;
        }

        /// <summary>
        /// Checks whether the component requests can all be checked out
        /// </summary>
        internal static bool CanCheckoutAll(IReadOnlyList<CheckoutRequest> checkoutRequests, CheckoutResults checkoutResults, IReadOnlyList<ILicenseInfo> licenses)
        {
            IEnumerable<CheckoutRequest> componentRequests = checkoutRequests.Where(x => x.RequestType == RequestType.Component);
            // When there are component requests and none of them failed, the result is true only
            // if some request is missing from, or newer than, the versions already covered by
            // licenses that need no attention. When there are no component requests, or any one
            // failed, the method returns true.
            if (componentRequests.Any() && componentRequests.All(x => checkoutResults.GetStatus(x) != CheckoutStatus.Failure))
            {
                Dictionary<string, Version> componentVersions = GetHighestComponentVersions(licenses.Where(x => !x.NeedsAttention));
                return componentRequests.Any(x =>
                {
                    Version version;
                    // A component with no covering license, or whose highest covered version is
                    // below the requested one, makes this true.
                    return !componentVersions.TryGetValue(x.RequestName, out version) || version < x.Version;
                });
            }

            return true;
        }

        /// <summary>
        /// Checks whether any of the licenses is activated
        /// </summary>
        internal static bool HasActivatedLicenses(IEnumerable<LicenseInfo> licenses)
        {
            return licenses.Any(x => x.GetLicense()?.IsActivated() ?? false);
        }

        /// <summary>
        /// Gets the highest ranked license for the key
        /// </summary>
        internal static LicenseEntry GetBestLicense(global::App.Activation.LicenseKey licenseKey)
        {
            List<LicenseEntry> licenses = FindLicenses(licenseKey).ToList();
            if (licenses.Count != 0)
            {
                // Picks the highest-ranked license by LicenseRank. Because ties (CompareTo == 0)
                // go to y, the later of two equally ranked entries wins, so the order returned by
                // FindLicenses decides between equal ranks.
                return licenses.Aggregate((x, y) => new LicenseRank(x).CompareTo(new LicenseRank(y)) <= 0 ? y : x);
            }

            return null;
        }

        /// <summary>
        /// Gets the licenses for the key
        /// </summary>
        internal static IEnumerable<LicenseEntry> FindLicenses(global::App.Activation.LicenseKey licenseKey)
        {
            // Keys are compared with ==. The result is lazy and re-queries LicenseQueries each
            // time it is enumerated.
            return LicenseQueries.GetLicenses().Where(x => x.GetKey() == licenseKey);
        }

        /// <summary>
        /// Checks whether a file of that name is in the license folder
        /// </summary>
        internal static bool LicenseFileExists(string fileName)
        {
            // An empty name returns false without touching the file system.
            return !string.IsNullOrEmpty(fileName) && File.Exists(Path.Combine(LicensePaths.LicenseManagerDirectory(), fileName));
        }

        /// <summary>
        /// Checks whether the component is known
        /// </summary>
        internal static bool HasComponent(string componentName)
        {
            return ComponentRegistry.Contains(componentName);
        }

        /// <summary>
        /// Gets the end date of the license for the key
        /// </summary>
        internal static DateTimeOffset GetLicenseEndDate(global::App.Activation.LicenseKey licenseKey)
        {
            // Takes the first license for the key that needs activation and has an end date. The
            // order of GetLicenses decides which one is used when several qualify. When none
            // qualifies, the unbound sentinel is returned.
            DateTimeOffset? endDate = LicenseQueries.GetLicenses().FirstOrDefault(x => x.NeedsActivation() && x.GetKey() == licenseKey && x.GetDates().EndDate.HasValue)?.GetDates().EndDate;
            if (!endDate.HasValue)
            {
                return ActivationCodeValidator.LicenseUnbound;
            }

            return endDate.GetValueOrDefault();
        }

        /// <summary>
        /// Finds the license, its backup and the license set for the key
        /// </summary>
        internal static void FindLicenseDetails(global::App.Activation.LicenseKey licenseKey, out License license, out ProtectedDatastore.BackupLicense backup, out LicenseSet licenseSet)
        {
            License foundLicense = GetBestLicense(licenseKey);
            license = foundLicense;
            backup = null;
            licenseSet = null;
            if (foundLicense == null)
            {
                return;
            }

            // The license set is the one with a bundle that both contains the found license and
            // matches the same key. The set stays null when no bundle matches, and the family
            // request is then dropped.
            licenseSet = LicenseQueries.GetLicenseSets().FirstOrDefault(x => x.Bundles.Any(bundle => bundle.Licenses.Contains(foundLicense, LicenseComparer.Instance) && bundle.GetMatch()?.GetKey() == licenseKey));
            LicenseRank rank = new LicenseRank(foundLicense);
            // Backups are looked up only when the best license is not fully licensed and the
            // protected datastore has data.
            if (rank.GetStatus() != LicensingStatus.Licensed && GetProtectedDatastore().GetRootData() != null)
            {
                backup = FindBackupForLicenses(FindLicenses(licenseKey));
            }
        }

        /// <summary>
        /// Gets the message text based on the checkout error passed in
        /// </summary>
        /// <param name="checkoutResult">The checkout result</param>
        /// <param name="name">The item involved in the checkout failure</param>
        /// <returns>The message text that corresponds to the passed in checkout error and item</returns>
        internal static string GetCheckoutMessage(CheckoutResult checkoutResult, string name)
        {
            string message = null;
            switch (checkoutResult)
            {
                case CheckoutResult.ClockRollback:
                    message = MessageResources.Get(ResourceStrings.ClockRollbackKey());
                    break;
                case CheckoutResult.LicenseLockedForDifferentMachine:
                    message = MessageResources.Get(ResourceStrings.LockedForDifferentMachineKey());
                    break;
                case CheckoutResult.LicenseLockedForDifferentUser:
                    message = MessageResources.Get(ResourceStrings.LockedForDifferentUserKey());
                    break;
                case CheckoutResult.DongleMissing:
                    message = MessageResources.Get(ResourceStrings.DongleMissingKey());
                    break;
                case CheckoutResult.LicenseExpired:
                    message = MessageResources.Get(ResourceStrings.LicenseExpiredKey());
                    break;
                case CheckoutResult.Unactivated:
                    message = MessageResources.Get(ResourceStrings.UnactivatedKey());
                    break;
                case CheckoutResult.FeatureNotFound:
                    // A name is optional only for this message. The other formatted messages pass
                    // name even when it is null.
                    message = string.IsNullOrEmpty(name) ? MessageResources.Get(ResourceStrings.FeatureNotFoundKey()) : MessageResources.Format(ResourceStrings.FeatureNotFoundNamedKey(), name);
                    break;
                case CheckoutResult.NoPermission:
                    message = MessageResources.Format(ResourceStrings.NoPermissionKey(), name);
                    break;
                case CheckoutResult.NetworkServerUnavailable:
                    message = MessageResources.Format(ResourceStrings.ServerUnavailableKey(), name);
                    break;
                case CheckoutResult.NoSeatsAvailable:
                    message = MessageResources.Format(ResourceStrings.NoSeatsKey(), name);
                    break;
                case CheckoutResult.VersionRequestedTooHigh:
                    message = MessageResources.Format(ResourceStrings.VersionTooHighKey(), name);
                    break;
                case CheckoutResult.ClockDifference:
                    message = MessageResources.Format(ResourceStrings.ClockDifferenceKey(), name);
                    break;
                case CheckoutResult.BorrowUnsupported:
                    message = MessageResources.Format(ResourceStrings.BorrowUnsupportedKey(), name);
                    break;
                case CheckoutResult.BorrowTooLong:
                    message = MessageResources.Format(ResourceStrings.BorrowTooLongKey(), name);
                    break;
                case CheckoutResult.BorrowExpired:
                    message = MessageResources.Format(ResourceStrings.BorrowExpiredKey(), name);
                    break;
                case CheckoutResult.BlockedPackage:
                    message = MessageResources.Format(ResourceStrings.BlockedPackageKey(), name);
                    break;
                case CheckoutResult.InvalidLicenseFile:
                    message = MessageResources.Get(ResourceStrings.InvalidLicenseFileKey());
                    break;
                case CheckoutResult.IncompatibleServerVersion:
                    message = MessageResources.Get(ResourceStrings.IncompatibleServerKey());
                    break;
                // Success results return null, so callers can treat null as "no error".
                case CheckoutResult.Success:
                case CheckoutResult.SuccessUsingDemoLicense:
                case CheckoutResult.SuccessUsingFullDemoLicense:
                    break;
                // Results without a case of their own get the general failure message.
                default:
                    message = MessageResources.Get(ResourceStrings.GeneralFailureKey());
                    break;
            }

            return message;
        }

        /// <summary>
        /// Finds the server backup covering the licenses that has the most days available.
        /// </summary>
        /// <param name="licenses">The licenses to find a backup for</param>
        private static ProtectedDatastore.BackupLicense FindBackupForLicenses(IEnumerable<LicenseEntry> licenses)
        {
            ProtectedDatastore.BackupLicense selectedBackup = null;
            List<ProtectedDatastore.BackupLicense> candidateBackupList = new List<ProtectedDatastore.BackupLicense>();

            foreach (LicenseEntry license in licenses)
            {
                // GetServerBackups is ordered by descending EndDateUtc, so FirstOrDefault takes
                // the longest-lasting server backup whose components include all of this license's
                // components.
                ProtectedDatastore.BackupLicense backupLicense = GetServerBackups().FirstOrDefault(backup => backup.Components.IsSupersetOf(license.GetComponents()));
                if (backupLicense != null)
                {
                    candidateBackupList.Add(backupLicense);
                }
            }

            if (candidateBackupList.Any())
            {
                // Keeps the candidate with the most DaysAvailable. On a tie the earlier candidate
                // stays, so the order of the licenses passed in decides between equal backups.
                selectedBackup = candidateBackupList.Aggregate((x, y) => x.DaysAvailable < y.DaysAvailable ? y : x);
            }

            return selectedBackup;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Keeping method for parity and consistency with similar methods")]
        private static IEnumerable<ProtectedDatastore.BackupLicense> GetServerBackups()
        {
            // Returns an empty sequence when the protected datastore has no root data, so callers
            // need no null check.
            if (GetProtectedDatastore().GetRootData() == null)
            {
                return Enumerable.Empty<ProtectedDatastore.BackupLicense>();
            }

            // Order by end date so we always return the backup that lasts longest first
            return GetProtectedDatastore().GetRootData().Where(backup => backup.OriginalServer != null && IsUsableBackup(backup))
                .OrderByDescending(backup => backup.EndDateUtc);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Keeping method for parity and consistency with similar methods")]
        private static IEnumerable<ProtectedDatastore.BackupLicense> GetLocalBackups()
        {
            if (GetProtectedDatastore().GetRootData() == null)
            {
                return Enumerable.Empty<ProtectedDatastore.BackupLicense>();
            }

            // Order by end date so we always return the backup that lasts longest first
            return GetProtectedDatastore().GetRootData().Where(backup => backup.OriginalServer == null && IsUsableBackup(backup))
                .OrderByDescending(backup => backup.EndDateUtc);
        }

        private static bool IsUsableBackup(ProtectedDatastore.BackupLicense backup)
        {
            if (ActivationCodeValidator.IsValidCreateDate(backup.CreateDateUtc))
            {
                // A backup is usable when its create date is valid and either it has not expired,
                // or its end date is the default placeholder and its original expiration has not
                // passed. It must also be unlocked or locked to the current user.
                if (ActivationCodeValidator.IsNotExpired(backup.EndDateUtc) || backup.EndDateUtc == ActivationCodeValidator.DefaultEndDate && ActivationCodeValidator.IsNotExpired(backup.OriginalExpiration))
                {
                    return string.IsNullOrEmpty(backup.UsernameLockedTo) || backup.UsernameLockedTo == SystemInformation.Username;
                }
            }

            return false;
        }

        private static void OnServerAdminInfoChanged(object sender, ServerAdminArgs e)
        {
            AdminInfo adminInfo = e.GetServer().GetAdminInfo();
            // Only non-empty admin info and server detail are stored, so an update without them
            // keeps the stored values.
            if (!AdminInfo.IsNullOrEmpty(adminInfo))
            {
                GetMainDatastore().SetAdminInfo(e.GetServer().Id, adminInfo);
            }

            string serverDetail = e.GetServer().GetDetail();
            if (!string.IsNullOrEmpty(serverDetail))
            {
                GetMainDatastore().SetServerDetail(e.GetServer().Id, serverDetail);
            }
        }

        private static void OnServerListChanged(object sender, ServerListChangedArgs e)
        {
            try
            {
                // Server names from the settings file are applied only when the changed list has
                // servers. The datastore is saved in either case.
                if (e.GetServers().Any())
                {
                    UpdateServerNames();
                }

                GetMainDatastore().Save();
            }
            catch (Exception ex)
            {
                Logger.AssertMessage(ResourceStrings.ServerListChangedErrorMessage(), ex);
            }

            // Both handlers are removed after the first list change has been handled.
            Server.ServerAdminInfoChanged -= OnServerAdminInfoChanged;
            ServerList.NetworkServersChanged -= OnServerListChanged;
        }

        /// <summary>
        /// Checks out packages and families from the checkout request.
        /// </summary>
        /// <param name="checkoutRequestList">The items to checkout.</param>
        /// <param name="licenseInfoList">A list to associate checkout results with</param>
        private static void CheckoutPackageRequests(IReadOnlyList<CheckoutRequest> checkoutRequestList, List<LicenseInfo> licenseInfoList)
        {
            foreach (CheckoutRequest packageRequest in checkoutRequestList)
            {
                if (packageRequest.RequestType == RequestType.Package)
                {
                    CheckoutAndPopulatePackages(packageRequest, licenseInfoList);
                }
                else if (packageRequest.RequestType == RequestType.Family)
                {
                    CheckoutAndPopulateFamilies(packageRequest, licenseInfoList);
                }
            }
        }

        /// <summary>
        /// Populates the results based on the Package Request passed in
        /// </summary>
        /// <param name="packageRequest">The package request to evaluate.</param>
        /// <param name="licenseInfoList">A list to associate checkout results with</param>
        private static void CheckoutAndPopulatePackages(CheckoutRequest packageRequest, List<LicenseInfo> licenseInfoList)
        {
            // This function only handles Packages
            Logger.AssertTrue(packageRequest.RequestType == RequestType.Package, ResourceStrings.PackageRequestAssertMessage(), packageRequest.RequestName);

            LicenseEntry packageLicense = FindMatchingRawLicense(packageRequest);

            // Now find the backup license for this package
            ProtectedDatastore.BackupLicense backupLicense = GetServerBackups().FirstOrDefault(backup => IsMatchingLicenseName(backup.OriginalLicenseName, packageRequest.RequestName) || packageLicense != null && backup.Components.IsSupersetOf(packageLicense.GetComponents()));

            // The installed package comes first, with the backup attached if one was found. A
            // backup alone gives a result only when no package license exists. When neither
            // exists, the request adds nothing to the list.
            if (packageLicense != null)
            {
                licenseInfoList.Add(new LicenseInfo(packageLicense, backupLicense));
            }
            else if (backupLicense != null)
            {
                licenseInfoList.Add(new LicenseInfo(backupLicense));
            }
            else
            {
                Logger.Log(Logger.Category.API, ResourceStrings.PackageNotFoundMessage(), packageRequest.RequestName);
            }
        }

        /// <summary>
        /// Populates the results based on the Family Request passed in
        /// </summary>
        /// <param name="familyRequest">The family request to evaluate.</param>
        /// <param name="licenseInfoList">A list to associate checkout results with</param>
        private static void CheckoutAndPopulateFamilies(CheckoutRequest familyRequest, List<LicenseInfo> licenseInfoList)
        {
            // This function only handles Family
            Logger.AssertTrue(familyRequest.RequestType == RequestType.Family, ResourceStrings.FamilyRequestAssertMessage(), familyRequest.RequestName);

            global::App.Activation.LicenseKey licenseKey = CreateLicenseKey(familyRequest);
            License license;
            ProtectedDatastore.BackupLicense backupLicense;
            LicenseSet licenseSet;
            FindLicenseDetails(licenseKey, out license, out backupLicense, out licenseSet);

            // A family result needs both a license and a license set. Otherwise the family is only
            // logged and skipped.
            if (license == null || licenseSet == null)
            {
                Logger.Log(Logger.Category.API, ResourceStrings.FamilyNotFoundMessage(), familyRequest.RequestName);
                return;
            }

            string description = licenseSet.Context?.GetDescription().Lookup(GetCulture()) ?? license.GetDescription();
            // If no bundle matches the key, the key's name is used as the description. The inner
            // GetMatch() is dereferenced without a null check inside the predicate.
            string bundleDescription = licenseSet.Bundles.FirstOrDefault(x => x.GetMatch().GetKey() == licenseKey)?.GetMatch()?.GetDescription()?.Lookup(GetCulture()) ?? licenseKey.FullKey();
            VersionLabel setVersion = licenseSet.Context?.GetVersionLabel();
            VersionLabel licenseVersion = license.GetVersionLabel();
            // The license's own version label is appended only when it differs from the set's
            // label. For example, a set at label A with a license at label B gives "description,
            // A, bundle, B", while equal labels give "description, A, bundle".
            string summary = string.Equals((string)setVersion, (string)licenseVersion)
                ? string.Join(ResourceStrings.DescriptionSeparator(), new string[] { description, (string)setVersion, bundleDescription })
                : string.Join(ResourceStrings.DescriptionSeparator(), new string[] { description, (string)setVersion, bundleDescription, (string)licenseVersion });

            // A family result always needs activation when the worst license for the key does. The
            // license found above is not null, so the worst license for the same key exists too.
            licenseInfoList.Add(new LicenseInfo(familyRequest.RequestName, licenseKey.Version(), summary, GetLicenseEndDate(licenseKey), license, backupLicense, GetWorstLicense(licenseKey).NeedsActivation(), (LicenseDetails)null));
        }

        /// <summary>
        /// Finds the package license for the request: the one of the requested version, else the highest newer one.
        /// </summary>
        /// <param name="checkoutRequest">The checkout request to find a license for.</param>
        private static LicenseEntry FindMatchingRawLicense(CheckoutRequest checkoutRequest)
        {
            IEnumerable<LicenseEntry> candidates = LicenseQueries.GetLicenses().Where(x => x.GetFileInfo().IsPackage() && x.GetName().Equals(checkoutRequest.RequestName, StringComparison.OrdinalIgnoreCase));
            if (candidates.Any())
            {
                LicensingVersion licensingVersion = new LicensingVersion(checkoutRequest.Version.Major, checkoutRequest.Version.Minor, checkoutRequest.Version.Tiny);
                // An exact version match always wins over a newer one.
                LicenseEntry exactLicense = candidates.FirstOrDefault(x => x.GetVersion() == licensingVersion);
                if (exactLicense != null)
                {
                    return exactLicense;
                }

                // No license has the exact requested version, so the newest license at or above it
                // is taken. Licenses below the requested version are never returned.
                // LicenseComparer sorts ascending, so LastOrDefault gives the highest. For
                // example, with 1.0.0, 2.0.0 and 3.0.0 installed, a request for 1.5.0 returns
                // 3.0.0.
                return candidates.Where(x => x.GetVersion() >= licensingVersion)
                    .OrderBy<LicenseEntry, License>(x => x, LicenseComparer.Instance)
                    .LastOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Checks out the component requests
        /// </summary>
        private static void CheckoutComponentRequests(IEnumerable<CheckoutRequest> checkoutRequests, CheckoutResults checkoutResults, List<LicenseInfo> licenseInfoList)
        {
            foreach (CheckoutRequest request in checkoutRequests.Where(x => x.RequestType == RequestType.Component))
            {
                // The component is built with the request's name and version, truncated to Major,
                // Minor and Tiny.
                Component component = CreateComponent(request);
                IEnumerable<LicenseInfo> existingLicenses = FindLicensesWithComponent(licenseInfoList, component);
                // The query is deferred and evaluated again on each use, so licenses added during
                // this loop can affect later requests.
                if (existingLicenses.Any())
                {
                    foreach (LicenseInfo licenseInfo in existingLicenses)
                    {
                        ApplyCheckoutResult(licenseInfo, component, request, checkoutResults);
                    }

                    // If none of the licenses already in the list is licensed for this component,
                    // standalone entries whose rank is Licensed are added as well. This lets a
                    // working standalone license show up next to unlicensed package results.
                    if (!existingLicenses.Any(x => x.LicensingStatus == LicensingStatus.Licensed))
                    {
                        // IsValid, being standalone and a Licensed rank are all required.
                        IEnumerable<LicenseEntry> licensedEntries = ComponentRegistry.FindLicenses(component, false).Where(x => x.IsValid() && x.GetFileInfo().IsStandalone() && new LicenseRank(x).GetStatus() == LicensingStatus.Licensed);
                        AddComponentLicenses(request, checkoutResults, licensedEntries, licenseInfoList);
                    }
                }
                else
                {
                    // The component is in none of the licenses found so far, so every valid
                    // package or standalone license that carries it is added.
                    IEnumerable<LicenseEntry> candidateEntries = ComponentRegistry.FindLicenses(component, false).Where(x => x.IsValid() && (x.GetFileInfo().IsPackage() || x.GetFileInfo().IsStandalone()));
                    AddComponentLicenses(request, checkoutResults, candidateEntries, licenseInfoList);
                }
            }
        }

        private static void AddComponentLicenses(CheckoutRequest request, CheckoutResults checkoutResults, IEnumerable<LicenseEntry> licenses, List<LicenseInfo> licenseInfoList)
        {
            Component component = CreateComponent(request);
            // The first server backup that covers the requested component is taken. It is attached
            // to every license whose name starts with the backup's original name. If none match,
            // it is added as a result of its own so it is not lost.
            ProtectedDatastore.BackupLicense backupLicense = GetServerBackups().FirstOrDefault(backup => backup.Components.IsSupersetOf(component));
            bool backupUsed = false;
            foreach (LicenseEntry license in licenses)
            {
                LicenseInfo licenseInfo;
                // IsMatchingLicenseName treats the license name as a prefix of the backup's
                // original name, using an ordinal, case-sensitive comparison.
                if (backupLicense != null && IsMatchingLicenseName(backupLicense.OriginalLicenseName, license.GetName()))
                {
                    licenseInfo = new LicenseInfo(license, backupLicense);
                    backupUsed = true;
                }
                else
                {
                    licenseInfo = new LicenseInfo(license);
                }

                ApplyCheckoutResult(licenseInfo, component, request, checkoutResults);
                licenseInfoList.Add(licenseInfo);
            }

            if (backupLicense != null && !backupUsed)
            {
                licenseInfoList.Add(new LicenseInfo(backupLicense));
            }
        }

        private static void ApplyCheckoutResult(LicenseInfo licenseInfo, Component component, CheckoutRequest request, CheckoutResults checkoutResults)
        {
            // A null checkoutResults, as passed by the two-argument CheckoutLicenses overload,
            // leaves the license info unchanged.
            if (checkoutResults != null)
            {
                if (checkoutResults.GetStatus(request) == CheckoutStatus.Success)
                {
                    if (checkoutResults.IsCheckoutFromServer(request))
                    {
                        licenseInfo.MarkCheckedOutFromServer();
                    }
                    else if (checkoutResults.IsSuccessFromLocalBackup(request))
                    {
                        // A success from a local backup attaches the longest-lasting local backup
                        // covering the component. This can be null if no usable local backup
                        // exists.
                        licenseInfo.SetBackup(GetLocalBackups().FirstOrDefault(backup => backup.Components.IsSupersetOf(component)));
                    }
                }

                // The hardware-changed flag is applied whatever the checkout status was.
                if (checkoutResults.HasHardwareChanged(request))
                {
                    licenseInfo.MarkHardwareChanged();
                }
            }
        }

        private static IEnumerable<LicenseInfo> FindLicensesWithComponent(IEnumerable<LicenseInfo> licenses, Component component)
        {
            return licenses.Where(x =>
            {
                License license = x.GetLicense();
                if (license == null)
                {
                    return false;
                }

                // A license qualifies when it has the component at the requested version or
                // higher. The name is compared case-insensitively.
                return license.GetComponents().Any(c => c.Name.Equals(component.Name, StringComparison.OrdinalIgnoreCase) && c.Version >= component.Version);
            });
        }

        /// <summary>
        /// Ordinal prefix test. The first argument is the full name and the second is the prefix.
        /// Passing a null licenseName throws.
        /// </summary>
        private static bool IsMatchingLicenseName(string licenseName, string prefix)
        {
            return licenseName.StartsWith(prefix, StringComparison.Ordinal);
        }

        private static LicenseMatch FindLicenseMatch(string name, Version version)
        {
            // Only Major, Minor and Tiny of the version are used for the lookup.
            ComponentKey componentKey = new ComponentKey(name, new LicensingVersion(version.Major, version.Minor, version.Tiny));
            IEnumerable<LicenseSet> licenseSets = LicenseQueries.GetLicenseSets();
            if (licenseSets == null)
            {
                return null;
            }

            // Sets are compared by their context key. The first matching set wins.
            return licenseSets.FirstOrDefault(x => x.Context.GetKey() == componentKey)?.Context;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "More appropriate to be a method")]
        private static IEnumerable<string> GetLegacyServers()
        {
            return ParseServerEntries(ReadIniValue(ResourceStrings.DefaultServersSection(), ResourceStrings.DefaultServersKey(), string.Empty));
        }

        private static IEnumerable<string> ParseServerEntries(string servers)
        {
            if (!string.IsNullOrEmpty(servers))
            {
                // Entries that do not match the server pattern are silently dropped. A matched
                // port is formatted with the server using the invariant culture, and a missing
                // port yields the server name alone.
                return servers.Split(serverSeparators)
                    .Select(x => Regex.Match(x, ResourceStrings.ServerPattern()))
                    .Where(x => x.Success)
                    .Select(x => new { Match = x, Port = x.Groups[ResourceStrings.PortGroupName()].Value })
                    .Select(x => new { Entry = x, Server = x.Match.Groups[ResourceStrings.ServerGroupName()].Value })
                    .Select(x => !string.IsNullOrEmpty(x.Entry.Port)
                        ? string.Format(CultureInfo.InvariantCulture, ResourceStrings.ServerFormat(), x.Server, x.Entry.Port)
                        : x.Server);
            }

            return Enumerable.Empty<string>();
        }

        private static void MigrateServerAdminInfo(string serverName)
        {
            if (AddServer(serverName))
            {
                // AddServer returned true, so TryCreate succeeds for this name.
                ServerIdentifier server = ServerIdentifier.TryCreate(serverName);
                AdminInfo adminInfo = GetMainDatastore().GetAdminInfo(server);
                string section = ResourceStrings.ServerSectionPrefix() + GetShortHostName(server.Name);
                // Values already in the datastore are used as defaults, so an empty or missing
                // setting in the settings file does not erase them.
                GetMainDatastore().SetAdminInfo(server, new AdminInfo(
                    ReadIniValue(section, ResourceStrings.AdminNameKey(), adminInfo.Name),
                    ReadIniValue(section, ResourceStrings.AdminEmailKey(), adminInfo.Email),
                    ReadIniValue(section, ResourceStrings.AdminPhoneKey(), adminInfo.Phone),
                    ReadIniValue(section, ResourceStrings.AdminUrlKey(), adminInfo.Url)));
            }
        }

        private static string ReadIniValue(string section, string key, string defaultValue)
        {
            StringBuilder buffer = new StringBuilder(1024);
            string value = null;
            // A return of 0 is taken to mean nothing was read. The value is capped at 1024
            // characters by the buffer. Empty values also fall back to defaultValue.
            if (IniReader.ReadValue(section, key, string.Empty, buffer, 1024, LicensePaths.UserLicensingDirectory()) != 0)
            {
                value = buffer.ToString();
            }

            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            return defaultValue;
        }

        private static void UpdateServerNames()
        {
            foreach (Server server in NetworkServers)
            {
                string names = ReadIniValue(ResourceStrings.ServerSectionPrefix() + GetShortHostName(server.Id.Name), ResourceStrings.ServerNamesKey(), string.Empty);
                if (!string.IsNullOrEmpty(names))
                {
                    // Stored names are split on ';' only, while server lists also accept commas.
                    server.SetNames(names.Split(';'));
                }
            }

            GetMainDatastore().Save();
        }

        private static void WriteDefaultServersToIni()
        {
            try
            {
                // The settings file gets the converted entries from ReadServerEntries, not the raw
                // datastore string.
                IEnumerable<string> entries = ReadServerEntries(GetMainDatastore().GetDefaultServers());
                WriteIniValue(ResourceStrings.DefaultServersSection(), ResourceStrings.DefaultServersKey(), string.Join(ResourceStrings.ListSeparator(), entries));
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.WriteDefaultServersErrorMessage(), e);
            }
        }

        private static bool WriteIniValue(string section, string key, string value)
        {
            return IniReader.WriteValue(section, key, value, LicensePaths.UserLicensingDirectory());
        }

        private static string GetShortHostName(string hostName)
        {
            try
            {
                // Reduces the host name to its first DNS label. For example, "srv.corp.local"
                // becomes "srv". This keeps settings file section names short. Any lookup failure
                // falls back to the name as given. The call can block on DNS.
                return Dns.GetHostEntry(hostName).HostName.Split('.')[0];
            }
            catch (Exception)
            {
                return hostName;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "More appropriate to be a method")]
        private static string GetServersFromEnvironment()
        {
            try
            {
                // The primary variable comes before the secondary one. A separator is added only
                // when the primary variable is set, so the parsed list never starts with an empty
                // entry.
                string servers = Environment.GetEnvironmentVariable(ResourceStrings.PrimaryServerVariable());
                if (!string.IsNullOrEmpty(servers))
                {
                    servers += ResourceStrings.ListSeparator();
                }

                servers += Environment.GetEnvironmentVariable(ResourceStrings.SecondaryServerVariable());
                // Duplicate entries are removed after parsing, so the same server named in both
                // variables appears once.
                return string.Join(ResourceStrings.ServerListSeparator(), ParseServerEntries(servers).Distinct());
            }
            catch (Exception e)
            {
                Logger.LogException(ResourceStrings.EnvironmentServersErrorMessage(), e);
            }

            return string.Empty;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "More appropriate to be a method")]
        private static string GetAllServers()
        {
            // The datastore servers come before the environment servers. Either part can be empty,
            // which leaves a bare separator for the server list to handle.
            return string.Join(ResourceStrings.ServerListSeparator(), new string[] { GetMainDatastore().GetDefaultServers(), GetServersFromEnvironment() });
        }

        private static void SetServers(string servers)
        {
            // The datastore is saved before the settings file is rewritten from it, so the file
            // mirrors the stored list.
            GetMainDatastore().SetDefaultServers(servers);
            GetMainDatastore().Save();
            WriteDefaultServersToIni();
        }

        private static LicenseEntry GetWorstLicense(global::App.Activation.LicenseKey licenseKey)
        {
            List<LicenseEntry> licenses = FindLicenses(licenseKey).ToList();
            LicenseEntry worstLicense = null;
            if (licenses.Any())
            {
                // This is the mirror of GetBestLicense. Ties (CompareTo <= 0) keep x, so the
                // earlier of two equally ranked entries is taken as the worst. The result is used
                // to decide whether the family still needs activation.
                worstLicense = licenses.Aggregate((x, y) => new LicenseRank(x).CompareTo(new LicenseRank(y)) > 0 ? y : x);
            }

            return worstLicense;
        }

        private static Component CreateComponent(CheckoutRequest request)
        {
            LicensingVersion version = new LicensingVersion(request.Version.Major, request.Version.Minor, request.Version.Tiny);
            // The component is created with false as its third argument for every request.
            return new Component(request.RequestName, version, false);
        }

        private static Dictionary<string, Version> GetHighestComponentVersions(IEnumerable<ILicenseInfo> licenses)
        {
            Dictionary<string, Version> componentVersions = new Dictionary<string, Version>();
            foreach (ILicenseInfo license in licenses)
            {
                foreach (Tuple<string, string> component in license.ComponentList)
                {
                    string componentName = component.Item1;
                    // The version string is parsed by the Version constructor, so a malformed
                    // string from ComponentList will throw here.
                    Version componentVersion = new Version(component.Item2);
                    // Keeps only the highest version seen for each component name. Dictionary
                    // lookups use the default, case-sensitive string comparison.
                    if (!componentVersions.ContainsKey(componentName) || componentVersion > componentVersions[componentName])
                    {
                        componentVersions[componentName] = componentVersion;
                    }
                }
            }

            return componentVersions;
        }

        #endregion
    }
}
