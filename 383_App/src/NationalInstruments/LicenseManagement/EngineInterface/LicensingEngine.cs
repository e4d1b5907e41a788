#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using App.Activation;
using Licensing;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;
using LicenseKey = Licensing.LicenseKey;

namespace NationalInstruments.LicenseManagement.EngineInterface
{
    /// <summary>
    /// This class is the interface layer for the LicensingEngine managed assembly.
    ///
    /// To use the this wrapper, call the static "Initialize" method, optionally supplying a locale parameter.
    /// Then, to determine if the user might want to prompt for additional informt use <see cref="AggregateNeedsAttention(IEnumerable{ILicenseInfo})"/>.
    /// </summary>
    public static class LicensingEngine
    {
        /// <summary>
        /// Gets a collection of <see cref="IServer"/>.  Each object represents a network server known to this computer.
        /// </summary>
        public static IEnumerable<IServer> NetworkServers
        {
            // A new LicenseServer wrapper is built on every enumeration. Two reads of this
            // property therefore give different wrapper instances for the same engine servers.
            get { return Engine.LicensingEngine.NetworkServers.Select(x => new LicenseServer(x)); }
        }

        /// <summary>
        /// Returns a collection of <see cref="IProduct"/>. 
        /// Each product represents a list of package installed on this computer.
        /// </summary>
        public static IEnumerable<IProduct> Products
        {
            // This is lazy: GetLicenseSets() runs each time the result is enumerated, not when the
            // property is read.
            get { return LicenseQueries.GetLicenseSets().Select(x => new ProductWrapper(x)); }
        }

        /// <summary>
        /// Gets a collection of <see cref="ILicenseFile"/>. 
        /// Each object represents a supplemental license file.
        /// </summary>
        public static IEnumerable<ILicenseFile> SupplementalLicenseFiles
        {
            get
            {
                // Several license entries can share one file, so file infos are de-duplicated
                // before wrapping. Distinct uses the file info type's own equality.
                return LicenseQueries.GetLicenseEntries().Select(x => x.GetFileInfo()).Distinct()
                    .Select(x => new LicenseFile(x));
            }
        }

        /// <summary>
        /// Gets the path to the License Manager's executable.
        /// </summary>
        public static string LicenseManagerExecutablePath
        {
            get { return LicensePaths.LicenseManagerExePath(); }
        }

        /// <summary>
        /// Gets the path to the data store (ALS.db).
        /// </summary>
        public static string MainDatastorePath
        {
            get { return Engine.LicensingEngine.GetMainDatastorePath(); }
        }

        /// <summary>
        /// Gets the directory that contains the supplemental ".lic" files.
        /// </summary>
        public static string LicenseFileDirectory
        {
            get { return Engine.LicensingEngine.GetLicenseFolder(); }
        }

        /// <summary>
        /// Gets the path to the License Manager root data directory.
        /// </summary>
        public static string LicenseManagerRootDirectory
        {
            get { return LicensePaths.InstallDirectory(); }
        }

        /// <summary>
        /// Gets the path to the file where the User Preferences are stored.
        /// </summary>
        public static string UserPreferencesFile
        {
            // This returns the engine's backup folder path as the preferences location.
            get { return Engine.LicensingEngine.GetBackupFolder(); }
        }

        /// <summary>
        /// Gets a string that uniquely identifies the computer.
        /// </summary>
        /// <returns>Returns a string that uniquely identifies the computer.</returns>
        public static string ComputerId
        {
            // The identifier is derived from the current license key, so it depends on
            // LicenseKey.GetCurrent() at the time of the read.
            get { return ComputerIdProvider.GetComputerIdentifierProviderContent(LicenseKey.GetCurrent()); }
        }

        /// <summary>
        /// The list of servers (delimited by semicolons). This doesn't do anything regarding calling ReloadNetworkServer().
        /// </summary>
        public static string ServerList
        {
            // This returns the stored list as a single string, while Servers returns the names one
            // by one. Both read the main datastore.
            get { return Engine.LicensingEngine.GetMainDatastore().GetList(); }
        }

        /// <summary>
        /// Gets a list of server names.
        /// </summary>
        /// <returns>Returns a list of server names.</returns>
        public static IEnumerable<string> Servers
        {
            get { return Engine.LicensingEngine.GetMainDatastore().GetServerNames(); }
        }

        /// <summary>
        /// Returns the current locale of the Licensing Engine. 
        /// If this was never initialized, this returns the current UI culture.
        /// </summary>
        public static CultureInfo Locale
        {
            get { return Engine.LicensingEngine.GetCulture(); }
        }

        /// <summary>
        /// Gets the URL to the contact page.
        /// </summary>
        public static string ContactUrl
        {
            // This returns the value of ConfigValues.GetLogPath().
            get { return ConfigValues.GetLogPath(); }
        }

        /// <summary>
        /// Gets the URL to where users can enter an info code.
        /// </summary>
        public static string EnterInfoCodeUrl
        {
            // This returns the value of ConfigValues.GetDataPath().
            get { return ConfigValues.GetDataPath(); }
        }

        /// <summary>
        /// Sets the locale on the licensing engine and preloads common licensing information
        /// </summary>
        /// <param name="locale">The user locale to pass in for displayed information</param>
        /// <param name="loadExtraServerMetadata">Specifies whether to load the extra server metadata. This may reduce performance.</param>
        public static void Initialize(CultureInfo locale, bool loadExtraServerMetadata)
        {
            // No third argument is passed to the engine's Initialize; it always receives null.
            Engine.LicensingEngine.Initialize(locale, loadExtraServerMetadata, null);
        }

        /// <summary>
        /// Reloads network products and supplemental license files.
        /// </summary>
        public static void Reload()
        {
            // Reloading is done by restarting the engine services, not by calling a dedicated
            // reload routine.
            Engine.LicensingEngine.StartServices();
        }

        /// <summary>
        /// Wait until server data is loaded.
        /// </summary>
        /// <param name="millisecondsTimeout">Maximum wait time in milliseconds.</param>
        /// <returns><c>true</c> if the server data is loaded; otherwise; <c>false</c> if timed out.</returns>
        public static bool WaitUntilServerDataLoaded(int millisecondsTimeout)
        {
            // This blocks the caller for up to millisecondsTimeout and returns false on timeout.
            return Engine.LicensingEngine.IsServerAvailable(millisecondsTimeout);
        }

        /// <summary>
        /// Reloads in-memory server and supplemental license file information.
        /// </summary>
        public static void ReloadLocalLicenseInformation()
        {
            Engine.LicensingEngine.RefreshLicenses();
        }

        /// <summary>
        /// Migrate legacy information 
        /// (migrates legacy user preferences from System.Windows.Forms.Application.UserAppDataPath\userpreferences.xml 
        /// to LicenseManager.UserPreferencesPath).
        /// </summary>
        public static void MigrateLegacyInformation()
        {
            LegacyMigrator.Migrate();
        }

        /// <summary>
        /// Checks if the specified date is considered to be the LicensingDefaultDate and thus a permanent license.
        /// </summary>
        /// <param name="date">The date to check.</param>
        /// <returns>true if it's the LicensingDefaultDate and thus a permanent license, false otherwise</returns>
        public static bool IsLicensingDefaultDate(DateTimeOffset date)
        {
            return ActivationCodeValidator.IsLicensingDefaultDate(date);
        }

        /// <summary>
        /// Creates a server list from the specified input.
        /// </summary>
        /// <param name="serverList">A semicolon-delimited collection of server names</param>
        /// <param name="invalidServerList">An enumerable list containing the servers from the input that failed validation. 
        /// This may contain empty strings.</param>
        /// <returns><c>true</c> if the server already exists; otherwise, <c>false</c></returns>
        public static bool TryCreateServerList(string serverList, out IEnumerable<string> invalidServerList)
        {
            // This returns the engine's TrySetServers result directly. Any invalid entries come
            // back through the out parameter.
            return Engine.LicensingEngine.TrySetServers(serverList, out invalidServerList);
        }

        /// <summary>
        /// Adds the specified servers to the in-memory and on-disk lists if they are not already present.
        /// </summary>
        /// <param name="servers">A semicolon-delimited list of servers</param>
        public static void AddLegacyServers(string servers)
        {
            Engine.LicensingEngine.AddServers(servers);
        }

        /// <summary>
        /// Considers a server for addition to the server list.
        /// </summary>
        /// <param name="server">The name of the server to be added.</param>
        /// <returns>True if the server was not already in the in-memory server list.</returns>
        /// <exception cref="System.ArgumentException">Thrown if a null or empty string is passed in.</exception>
        public static bool TryAddToServerList(string server)
        {
            // This returns whatever AddServer reports. TryConnectToServerAsync treats false as
            // meaning the server is already listed.
            return Engine.LicensingEngine.AddServer(server);
        }

        /// <summary>
        /// Removes the server from list, both in memory and disk. This can fail and will not update the UI, so it is recommended
        /// that servers are added and removed manually before {NID_LIC_MgrActions_Reload} is called.
        /// </summary>
        public static void TryRemoveFromServerList(string server)
        {
            // Any result from RemoveServer is discarded, so callers get no signal that the removal
            // failed.
            Engine.LicensingEngine.RemoveServer(server);
        }

        /// <summary>
        /// Clears the server list in disk and memory.
        /// </summary>
        public static void ClearServerList()
        {
            Engine.LicensingEngine.ClearServers();
        }

        /// <summary>
        /// Specifies whether the LIPL will enable "disk-only" checkout.
        /// </summary>
        /// <param name="diskOnly">True to enable disk-only checkout x or false otherwise.</param>
        public static void SetDiskOnly(bool diskOnly)
        {
            // The diskOnly flag is passed through to the engine's SetSettingEnabled.
            Engine.LicensingEngine.SetSettingEnabled(diskOnly);
        }

        /// <summary>
        /// Allows the user to set the bypass guest restriction
        /// </summary>
        public static void SetBypassGuestRestriction(bool bypassGuestRestriction)
        {
            // The flag is passed through to SetOtherSettingEnabled.
            Engine.LicensingEngine.SetOtherSettingEnabled(bypassGuestRestriction);
        }

        /// <summary>
        /// Enables logging for the specified time
        /// </summary>
        public static void EnableLogging(int days)
        {
            // This overload takes a count of days. The DateTime overload below takes an absolute
            // expiration instead.
            Engine.LicensingEngine.SetExpirationInDays(days);
        }

        /// <summary>
        /// Temporarily enables logging.
        /// After the specified expiration time, logging will be disabled again.
        /// </summary>
        public static void EnableLogging(DateTime time)
        {
            // Logging stops at the given absolute time.
            Engine.LicensingEngine.SetExpiration(time);
        }

        /// <summary>
        /// Adds the specified blocked server to list for the specified package.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Thrown if packageName is null</exception>
        public static void AddBlockedPackage(string serverName, string packageName)
        {
            // The server is matched by its exact, case-sensitive DisplayName, and only the first
            // match is used. An unknown server name does nothing and does not throw.
            var server = NetworkServers.FirstOrDefault(x => x.DisplayName == serverName);
            if (server != null)
            {
                server.BlockPackage(packageName);
            }
        }

        /// <summary>
        /// Removes the specified blocked server from list for the specified package.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Thrown if serverName or packageName are null</exception>
        public static void RemoveBlockedPackage(string serverName, string packageName)
        {
            // This uses the same exact DisplayName match as AddBlockedPackage. If no server
            // matches, nothing is unblocked and no error is raised.
            var server = NetworkServers.FirstOrDefault(x => x.DisplayName == serverName);
            if (server != null)
            {
                server.UnblockPackage(packageName);
            }
        }
        /// <summary>Install the specified license file</summary>
        public static void InstallLicenseFile(string licenseFilePath)
        {
            Engine.LicensingEngine.ImportLicenseFile(licenseFilePath);
        }

        /// <summary>Deletes license file that matches the specified name</summary>
        public static void UninstallLicenseFile(string licenseFileName)
        {
            Engine.LicensingEngine.DeleteLicenseFile(licenseFileName);
        }

        /// <summary>
        /// Checks if the specified expiration date is considered a permanent license.
        /// Also ensures the expiration date is not some corrupt date.
        /// </summary>
        /// <param name="expirationDate">The expiration date to check.</param>
        /// <returns>true if the expiration date is considered a permanent license, false otherwise.</returns>
        public static bool IsExpirationDatePermanent(DateTimeOffset expirationDate)
        {
            return ActivationCodeValidator.IsExpirationDatePermanent(expirationDate);
        }

        /// <summary>Activates this product with the provided serial number.</summary>
        /// <param name="activationRequest">The activation request</param>
        /// <param name="previewOnly">Whether to just return the activation results or actually try to do something.</param>
        /// <returns>The result of the activation</returns>
        public static ActivationResult Activate(ActivationRequest activationRequest, bool previewOnly)
        {
            // A new activation handler is created on every call, so no handler state carries over
            // between activations.
            var handler = ActivationHandlerProvider.CreateActivationHandler();
            // The previewOnly flag selects which handler call is made. A preview goes through
            // PreviewActivation, and the real call goes through Activate.
            return (previewOnly) ? handler.PreviewActivation(activationRequest) : handler.Activate(activationRequest);
        }

        /// <summary>
        /// Activates using the entitlements service.
        /// </summary>
        /// <param name="activationRequest">The activation request</param>
        /// <param name="previewOnly">If true, returns the activation results without completing activation</param>
        /// <returns>The result of the activation</returns>
        public static ActivationResult ActivateUsingEntitlements(ActivationRequest activationRequest, bool previewOnly)
        {
            var handler = ActivationHandlerProvider.CreateEntitlementHandler();
            // This follows the same preview or apply split as Activate, but the handler comes from
            // the entitlement provider.
            return (previewOnly) ? handler.PreviewActivation(activationRequest) : handler.Activate(activationRequest);
        }

        /// <summary>
        /// Applies the given activation codes
        /// </summary>
        /// <param name="activationCodes">A list of activation codes</param>
        /// <param name="sourceOfActivation">The source of activation</param>
        /// <param name="typeOfActivation">The type of activation</param>
        /// <returns>
        /// A list of tuples where the first element in the tuple is LicenseInfo object and 
        /// the second element is a <see cref="ApplyActivationCodeStatus"/>
        ///</returns>
        public static IEnumerable<Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(IEnumerable<string> activationCodes,
            SourceOfActivation sourceOfActivation, TypeOfActivation typeOfActivation)
        {
            return Engine.LicensingEngine.ApplyActivationCodes(activationCodes, sourceOfActivation, typeOfActivation);
        }

        /// <summary>
        /// Previews applying the given activation codes. The status in the results is limited to PreProcessFailure or LicenseApplicable. 
        /// </summary>
        public static IEnumerable<Tuple<LicenseInfo, ApplyActivationCodeStatus>> PreviewApplyActivationCodes(
            IEnumerable<string> activationCodes)
        {
            return Engine.LicensingEngine.ApplyActivationCodes(activationCodes);
        }

        /// <summary>
        /// Retrieves a list of LicenseInfos that match the given requests.
        /// </summary>
        /// <param name="includeActivatedLicenses">
        /// Include licenses that have already been activated (by activation code, or immediate activation). If false, any
        /// activated licenses are excluded from the results.
        /// </param>
        public static IList<LicenseInfo> GetLicenseInfosFromCheckoutRequests(IReadOnlyList<CheckoutRequest> checkoutRequests,
                                                            bool includeActivatedLicenses)
        {
            // Without checkout results, only the requests and the activated-license filter reach
            // the engine.
            return Engine.LicensingEngine.CheckoutLicenses(checkoutRequests, includeActivatedLicenses);
        }

        /// <summary>
        /// Retrieves a list of LicenseInfos that match the results of the provided checkout (the checkout used to produce
        /// checkoutResults used identical parameters).
        /// </summary>
        /// <param name="checkoutResults">The results of a successful checkout. If checkout failed to enable eval, this argument can be null..</param>
        /// <param name="includeActivatedLicenses">
        /// Include licenses that have already been activated (by activation code, or immediate activation). If false, any
        /// activated licenses are excluded from the results.
        /// </param>
        public static IList<LicenseInfo> GetLicenseInfosFromCheckoutRequests(IReadOnlyList<CheckoutRequest> checkoutRequests,
                                                                        CheckoutResults checkoutResults,
                                                                        bool includeActivatedLicenses)
        {
            // This passes the results of a previous checkout run with the same requests. Per the
            // parameter note, checkoutResults may be null when checkout failed to enable
            // evaluation.
            return Engine.LicensingEngine.CheckoutLicenses(checkoutRequests, checkoutResults, includeActivatedLicenses);
        }

        /// <summary>
        /// Returns all license information that is eligible for activation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Keeping method for parity and consistency with similar methods")]
        public static IList<LicenseInfo> GetLicenseInfosFromAllActivatableLicenses()
        {
            return Engine.LicensingEngine.GetInstalledLicenses();
        }

        /// <summary>
        /// Retrieves LicenseInfos for checkout requests that can be used for evaluation.
        /// </summary>
        /// <param name="exactVersionMatch">
        /// true: evaluation licenses exist only for the exact requested version.
        /// false: they may exist for all versions with the same code at least as high as the requested version.
        /// </param>
        /// <returns>Returns LicenseInfos for checkout requests that can be used for evaluation.</returns>
        public static IList<LicenseInfo> GetLicenseInfosForEvaluation(IReadOnlyList<CheckoutRequest> checkoutRequests, bool exactVersionMatch)
        {
            // The exactVersionMatch flag narrows the evaluation licenses considered to the exact
            // requested version.
            return Engine.LicensingEngine.SelectBestLicenses(checkoutRequests, exactVersionMatch);
        }

        /// <summary>
        /// Adds the Serial Numbers in the Datastore to the PackageActivationRequests
        /// </summary>
        /// <param name="packageActivationRequests">Package Activation Requests to add serial numbers from the datastore to</param>
        public static void AddSerialNumbersFromDatastore(IEnumerable<PackageActivationRequest> packageActivationRequests)
        {
            Engine.LicensingEngine.GetStatusForPackageRequests(packageActivationRequests);
        }

        /// <summary>
        /// This returns the engine's license description for the product name and version.
        /// </summary>
        public static string GetDisplayNameFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseDescription(productName, productVersion);
        }

        /// <summary>
        /// The display version is the engine's license code for the product name and version.
        /// </summary>
        public static string GetDisplayVersionFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseCode(productName, productVersion);
        }

        /// <summary>
        /// The background image is the engine's license image.
        /// </summary>
        public static Image GetBackgroundImageFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseImage(productName, productVersion);
        }

        /// <summary>
        /// The banner image is the engine's license icon.
        /// </summary>
        public static Image GetBannerImageFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseIcon(productName, productVersion);
        }

        /// <summary>
        /// The product icon is the engine's license thumbnail.
        /// </summary>
        public static Image GetProductIconFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseThumbnail(productName, productVersion);
        }

        /// <summary>
        /// This returns the engine's license URL for the product name and version.
        /// </summary>
        public static string GetPurchaseUrlFromProductInfo(string productName, Version productVersion)
        {
            return Engine.LicensingEngine.GetLicenseUrl(productName, productVersion);
        }

        /// <summary>
        /// This function returns whether we are connected to the internet.
        /// </summary>
        /// <summary>
        /// The evaluation each request could start, by request. Evaluations are started by the licensing core, which is
        /// not here: none could.
        /// </summary>
        public static IDictionary<CheckoutRequest, DemoInfo> CalculateDemoDays(IReadOnlyList<CheckoutRequest> checkoutRequests, bool useExtendedDemo)
        {
            return new Dictionary<CheckoutRequest, DemoInfo>();
        }

        public static bool IsConnectedToInternet()
        {
            // Connectivity here is whatever the engine's IsLicensingAvailable reports.
            return Engine.LicensingEngine.IsLicensingAvailable();
        }

        /// <summary>
        /// Iterates the given LicenseInfos to check to see if they need attention.
        /// </summary>
        /// <param name="licenseInfos">LicenseInfos to analyze.</param>
        public static bool AggregateNeedsAttention(IEnumerable<LicenseInfo> licenseInfos)
        {
            // This overload only forwards to the ILicenseInfo overload. The cast tells the
            // compiler which overload to call, which avoids recursing into this one.
            return AggregateNeedsAttention((IEnumerable<ILicenseInfo>)licenseInfos);
        }

        /// <summary>
        /// Iterates the given LicenseInfos to check to see if they need attention.
        /// </summary>
        /// <param name="licenseInfos">LicenseInfos to analyze.</param>
        public static bool AggregateNeedsAttention(IEnumerable<ILicenseInfo> licenseInfos)
        {
            return Engine.LicensingEngine.HasLicensesNeedingAttention(licenseInfos);
        }

        /// <summary>
        /// Calculates whether the AggregateNeedsAttention(..) method should ask the user
        /// what they want to do.
        /// </summary>
        /// <returns>whether the aggrgate should needs attention</returns>
        public static bool IsUserInteractionNeededOnSuccessfulCheckout(IReadOnlyList<CheckoutRequest> checkoutRequests,
                                                                       CheckoutResults checkoutResults,
                                                                       IReadOnlyList<LicenseInfo> licenseInfos)
        {
            // The cast forwards to the ILicenseInfo overload instead of calling this method again.
            return IsUserInteractionNeededOnSuccessfulCheckout(checkoutRequests, checkoutResults, (IReadOnlyList<ILicenseInfo>)licenseInfos);
        }

        /// <summary>
        /// Calculates whether the AggregateNeedsAttention(..) method should ask the user
        /// what they want to do.
        /// 
        /// Please see the xml comments on AggregateNeedsAttention for a more detailed
        /// description of what this function is for.
        /// 
        /// checkoutRequests is the parameter as in DoCheckout.
        /// checkoutResults is the output of DoCheckout.
        /// 
        /// </summary>
        /// <returns>whether the aggrgate should needs attention</returns>
        public static bool IsUserInteractionNeededOnSuccessfulCheckout(IReadOnlyList<CheckoutRequest> checkoutRequests, CheckoutResults checkoutResults, IReadOnlyList<ILicenseInfo> licenseInfos)
        {
            // The answer comes from the engine's CanCheckoutAll, using the same requests and
            // results as the checkout that produced them.
            return Engine.LicensingEngine.CanCheckoutAll(checkoutRequests, checkoutResults, licenseInfos);
        }

        /// <summary>
        /// Reports whether the current feature release supports entitlements.
        /// </summary>
        public static bool IsEntitlementSupported()
        {
            // Entitlements are always supported now.
            return true;
        }

        /// <summary>
        /// Determines if a file with the given filename exists in the licensing store
        /// </summary>
        /// <returns>true if the file exists</returns>
        public static bool LicenseFileExists(string fileName)
        {
            return Engine.LicensingEngine.LicenseFileExists(fileName);
        }

        /// <summary>
        /// Determines if first 4 bytes of a license matches "LIC2" format
        /// </summary>
        /// <returns>true if the license is valid</returns>
        public static bool IsLicenseFileValid(string filePath)
        {
            // Whether the file counts as valid is decided by the engine's HasComponent check on
            // the path.
            return Engine.LicensingEngine.HasComponent(filePath);
        }

        /// <summary>
        /// Returns an IAdminInfo the user has access to on the given server.
        /// 
        /// Returns null if server is inaccessible
        /// </summary>
        public static async Task<IAdminInfo> TryGetAdminInfoFromServerNameAsync(string serverName)
        {
            // The name is validated before any server object is created, so invalid input never
            // reaches Engine.Server.
            if (IsValidServerName(serverName))
            {
                // Only the admin info is needed here, so the server connection is disposed when
                // this block exits. Both flags are passed as false so that package metadata is not
                // loaded.
                using (var s = new Engine.Server(ServerIdentifier.TryCreate(serverName)))
                {
                    // We're only asking for admin info, not for all 
                    // package information so don't load extra metadata
                    await s.TryRefresh(false, false);

                    // After the refresh, a null admin info means the server did not answer or gave
                    // no admin data. In that case the caller gets null and no wrapper.
                    var engineAdminInfo = s.GetAdminInfo();
                    return engineAdminInfo == null ? null : new AdminInfoWrapper(engineAdminInfo);
                }
            }
            // An invalid server name is reported as null, the same result as an unreachable
            // server, so the caller cannot tell the two cases apart.
            return null;
        }

        /// <summary>
        /// Connects to the provided server to load and update server information in the cache.
        /// </summary>
        public static async Task<TemporaryServerConnection> TryConnectToServerAsync(string serverName)
        {
            // Invalid names return null before any network refresh or change to the server list.
            if (IsValidServerName(serverName))
            {
                // This server is not disposed here. On success it is handed to the
                // TemporaryServerConnection that is returned. On either failure path it is left
                // undisposed.
                var server = new Engine.Server(ServerIdentifier.TryCreate(serverName));

                // We're calling TryRefresh(true,true) to try to get certificate issuer and 
                // owner and since this is from the configuration tool, we might as well get 
                // the package information since we have that code already.
                await server.TryRefresh(true, forceExtraServerMetadataLoad: true);

                // The server is added to the list only after a refresh that returns admin info.
                // Keeping this order means a server that cannot be reached never enters the stored
                // list.
                if (server.GetAdminInfo() == null)
                {
                    Engine.Logger.AssertMessage("Failed to refresh the server {0}.", serverName);
                    return null;
                }

                // A server that is already in the list counts as a failure and the method returns
                // null, even if the refresh above succeeded and updated the cache.
                if (!LicensingEngine.TryAddToServerList(serverName))
                {
                    Engine.Logger.AssertMessage("Failed to add server {0} to server list because it already exists in the list.", serverName);
                    return null;
                }

                // The connection is returned only after both checks pass: the refresh produced
                // admin info and the name was new to the server list.
                return new TemporaryServerConnection(server);
            }
            return null;
        }

        /// <summary>
        /// Checks if the server name conforms to the correct ipadress:port patter 
        /// </summary>
        /// <param name="serverName">The server name to check. <b>note</b> It is checking for a remote server</param>
        /// <returns>true if the server name conforms to the correct pattern</returns>
        public static bool IsValidServerName(string serverName)
        {
            // A name counts as valid exactly when ServerIdentifier.TryCreate returns non-null.
            // Both connect methods depend on this same check.
            return ServerIdentifier.TryCreate(serverName) != null;
        }

        /// <summary>
        /// Reads a preference under the "LICENSE/USER_PREFS" section.
        /// </summary>
        /// <param name="preferenceTag">The name of the preference inside the "LICENSE/USER_PREFS" section.</param>
        /// <returns>A string representing the value. An empty string if invalid.</returns>
        public static string GetUserPreference(string preferenceTag)
        {
            return UserPreferenceStore.GetUserPreference(preferenceTag);
        }

        /// <summary>
        /// Set a preference under the "LICENSE/USER_PREFS" section. Note, this personalizes the user preferences. If no
        /// username exists, an exception is thrown.
        /// </summary>
        /// <param name="preferenceTag">The name of the preference inside the "LICENSE/USER_PREFS" section.</param>
        /// <param name="value">The value for the preference.</param>
        public static void SetUserPreference(string preferenceTag, string value)
        {
            UserPreferenceStore.SetUserPreference(preferenceTag, value);
        }

        /// <summary>
        /// Deactivates the installed package with the serial number that matches the supplied serial number
        /// </summary>
        /// <param name="licensePackageName">Name of the package to deactivate</param>
        /// <param name="version">Version of the package to deactivate, or null for all versions</param>
        public static void DeactivateLicensePackage(string licensePackageName, Version? version)
        {
            // The Where query is deferred, so ComponentRegistry.GetPackages() and the filter run
            // once for Any() and again for the foreach. Package names match case-insensitively. A
            // null version matches every installed version of the package.
            var installedPackages = ComponentRegistry.GetPackages().Where(
                p => p.GetPackageName().Equals(licensePackageName, StringComparison.OrdinalIgnoreCase) &&
                        (version == null || new Version(p.GetVersion()) == version));

            // If nothing matches, this throws rather than returning quietly. With a null version
            // the message leaves the version slot empty, for example "Package 'X'  not found!".
            if (!installedPackages.Any())
            {
                throw new InvalidOperationException(
                    "Unable to deactivate license package: " +
                    string.Format(CultureInfo.InvariantCulture, "Package '{0}' {1} not found!", licensePackageName, version));
            }
            // Every matching version is backed up through BackupLicense. When version is null,
            // that means all installed versions of the package.
            foreach (var package in installedPackages)
            {
                Engine.LicensingEngine.BackupLicense(package);
            }
        }

        /// <summary>
        /// Display a user-friendly error message for checkout failure
        /// </summary>
        /// <param name="serverDisplayName">Display name of the server.</param>
        /// <param name="result">Checkout Result.</param>
        /// <returns>Checkout error message</returns>
        public static string GetErrorMessage(CheckoutResult result, string serverDisplayName)
        {
            // This forwards the result and server display name unchanged to the engine's message
            // builder.
            return Engine.LicensingEngine.GetCheckoutMessage(result, serverDisplayName);
        }
    }
}
