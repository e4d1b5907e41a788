using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using App.Activation;
using Licensing;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.EngineInterface;
using Component = NationalInstruments.LicenseManagement.Engine.Component;
using LicensingEngine = NationalInstruments.LicenseManagement.Engine.LicensingEngine;
using LicenseKey = App.Activation.LicenseKey;

namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    /// <summary>
    /// This class provides the main interface for client interaction with the License Manager.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public static class CoreClient
    {
        /// <summary>Gets the license file directory.</summary>
        public static string LicenseFileDirectory => LicensePaths.LicenseManagerDirectory();

        /// <summary>Gets the product info directory.</summary>
        public static string ProductInfoDirectory => LicensePaths.OverridesDirectory();

        /// <summary>Gets the license manager command line path.</summary>
        public static string LicenseManagerCmdLinePath => LicensePaths.LicensingCmdPath();

        /// <summary>
        /// Gets the full path of the License Manager executable. This property is used primarily for recording purposes.
        /// </summary>
        public static string LegacyExecutablePath => LicensePaths.CoreDllPath();

        #region public methods

        /// <summary>
        /// Initializes all of the data within the Core Client so that it is in sync with all of the data on the system. This
        /// should generally not be called by the client of this component. Calling Initialize at the start of a client process
        /// is also not very useful. If the client has a need to re-initialize due to changes that have occurred since the
        /// process started, it should call <see cref="ReloadLicenseInformation"/> instead.
        /// </summary>
        /// <param name="locale">The locale to be used for the user interface. This parameter
        /// is null if system locale is to be used.</param>
        public static void Initialize(CultureInfo locale)
        {
            LicensingEngine.Initialize(locale, false, null);
        }

        /// <summary>
        /// Think carefully when you decide to use this method. For most clients this method is not needed. Only a few clients,
        /// such as the License Manager, need this ability. This is because most license management clients are short running
        /// processes. For example, they'll do some checkouts, which will take a few seconds, and then they'll exit. The only
        /// long running process is the License Manager itself. It's expected that as long as the License Manager is running,
        /// other client processes will complete before data has time to expire. The default behavior for the License Manager
        /// is to display a prompt if this scenario doesn't work. To recover, the client may call this method and try again.
        /// Another such scenario occurs if the Server is long-running.
        /// </summary>
        public static void ReloadLicenseInformation()
        {
            LicensingEngine.StartServices();
        }

        /// <summary>
        /// Launches the License Manager to allow the user to start making changes to the licenses on the system.
        /// </summary>
        /// <returns>True if the license manager was successfully launched, false otherwise.</returns>
        public static bool LaunchLicenseManager()
        {
            try
            {
                Process.Start(LicensePaths.LicenseManagerExePath());
            }
            catch (Exception e)
            {
                Logger.LogException(Logger.Category.API, e);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the current user's information.
        /// </summary>
        /// <param name="userInfo">The information of the current user. If the user profile system is not enabled or there
        /// is currently no user logged in, the returned value will be null.</param>
        /// <returns>true if the system is currently logged-in to the user profile system and retrieving
        /// the user information is successful; otherwise false.</returns>
        public static bool GetCurrentUserInfo(out UserInfo userInfo)
        {
            userInfo = BuildUserInfo(true, false);
            return userInfo != null;
        }

        /// <summary>
        /// Gets the Computer ID that's based on the machine's hardware configuration.
        /// </summary>
        /// <returns>The Computer ID that's based on the machine's hardware configuration.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Name for consistency with legacy")]
        public static string GetComputerId()
        {
            return EngineInterface.LicensingEngine.ComputerId;
        }

        /// <summary>
        /// Do a set of checkouts requests from the local license files, without any sort of dialogs. The results are
        /// tabulated in the checkoutResults parameter.
        /// 
        /// Argument Exceptions:
        ///   checkoutResults: There should be enough space available to hold all of the results.
        /// </summary>
        /// <param name="checkoutRequests">Information about all of the requested checkouts.</param>
        /// <param name="demoStartMode">The type of requests that are allowed to begin new demos.</param>
        /// <param name="checkoutResults">The parameter where we store the results of all checkouts.</param>
        public static void Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode, CheckoutResults checkoutResults)
        {
            foreach (CheckoutRequest checkoutRequest in checkoutRequests)
            {
                if (checkoutRequest.RequestType == RequestType.Component)
                {
                    LicensingVersion licensingVersion = new LicensingVersion(checkoutRequest.Version.Major, checkoutRequest.Version.Minor, checkoutRequest.Version.Tiny);
                    Component component = new Component(checkoutRequest.RequestName, licensingVersion, false);

                    DemoMode demoMode = DemoMode.DoNotStartDemo;
                    if (demoStartMode == DemoStartMode.BeginAnyVersionDemo)
                    {
                        demoMode = DemoMode.StartAnyDemo;
                    }
                    else if (demoStartMode == DemoStartMode.BeginOnlySameVersionDemo)
                    {
                        demoMode = DemoMode.StartDemoWithExactVersion;
                    }

                    CheckoutService.CheckoutOutcome checkoutAttemptResults = CheckoutService.Checkout(component, demoMode);

                    CheckoutStatus checkoutStatus = CheckoutStatus.Failure;
                    if (checkoutAttemptResults.GetResult() == CheckoutResult.Success)
                    {
                        checkoutStatus = CheckoutStatus.Success;
                    }
                    else if (checkoutAttemptResults.GetResult() == CheckoutResult.SuccessUsingFullDemoLicense)
                    {
                        checkoutStatus = CheckoutStatus.FullDemoSuccess;
                    }
                    else if (checkoutAttemptResults.GetResult() == CheckoutResult.SuccessUsingDemoLicense)
                    {
                        checkoutStatus = CheckoutStatus.DemoSuccess;
                    }

                    LicenseEntry licenseInfo = checkoutAttemptResults.GetLicense();
                    string productDisplayName = licenseInfo?.GetName();

                    // A demo extension is offered only when a license was found and the checkout
                    // was not a full success.
                    bool canExtendDemo = licenseInfo != null && checkoutStatus != CheckoutStatus.Success && new DemoInfo(licenseInfo).CanExtendDemo;
                    bool checkoutFromServer = checkoutAttemptResults.IsFromServer();

                    Dictionary<string, CheckoutResult> aggregatedComponentCheckoutResults = new Dictionary<string, CheckoutResult>();
                    // Add throws if two component results share a display name.
                    foreach (CheckoutService.CheckoutOutcome.CheckoutOutcomeEntry individualResult in checkoutAttemptResults.GetComponentResults())
                    {
                        aggregatedComponentCheckoutResults.Add(individualResult.GetComponent().DisplayName, individualResult.GetResult());
                    }

                    DateTime? checkoutExpirationDate = checkoutAttemptResults.GetCheckoutExpiration()?.UtcDateTime;
                    DateTime? trialExtensionExpirationDate = checkoutAttemptResults.GetTrialExtensionExpiration()?.UtcDateTime;

                    checkoutResults.Add(
                        checkoutRequest,
                        checkoutStatus,
                        productDisplayName,
                        checkoutFromServer,
                        aggregatedComponentCheckoutResults,
                        checkoutExpirationDate,
                        trialExtensionExpirationDate,
                        checkoutAttemptResults.GetServerId()?.DisplayName,
                        checkoutAttemptResults.IsEvaluationAvailable(),
                        checkoutAttemptResults.IsActivationRequired(),
                        checkoutAttemptResults.IsRenewalRequired(),
                        checkoutAttemptResults.GetLicenseStatus(),
                        checkoutAttemptResults.GetSerialNumber(),
                        checkoutAttemptResults.GetActivationCode(),
                        checkoutAttemptResults.GetEntitlementId(),
                        checkoutAttemptResults.GetExpirationDate(),
                        canExtendDemo,
                        checkoutAttemptResults.GetLicenseMessage());

                    // The licenses are reported after the results are recorded. Failed checkouts
                    // are reported too.
                    CheckoutAndOrphanLicenses(checkoutStatus, checkoutAttemptResults, checkoutRequest);
                }
            }
        }

        /// <summary>
        /// Perform a checkout for a server product using information about an installed server client product authorized via an APLS key.
        /// Requires that a server client product has been installed and then activated via an APLS key first. Will attempt
        /// a checkout to the current machine; it will fail if it is not connected to a network. The results are
        /// tabulated in the checkoutResults parameter.
        /// 
        /// Argument Exceptions:
        ///   checkoutResults: There should be enough space available to hold all of the results.
        /// </summary>
        /// <param name="checkoutRequests">Information about all of the requested checkouts.</param>
        /// <param name="checkoutResults">The parameter where we store the results of all checkouts.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void CheckoutUsingServerProduct(IEnumerable<CheckoutRequest> checkoutRequests, CheckoutResults checkoutResults)
        {
            foreach (CheckoutRequest checkoutRequest in checkoutRequests)
            {
                if (checkoutRequest.RequestType == RequestType.Component)
                {
                    LicensingVersion licensingVersion = new LicensingVersion(checkoutRequest.Version.Major, checkoutRequest.Version.Minor, checkoutRequest.Version.Tiny);
                    Component component = new Component(checkoutRequest.RequestName, licensingVersion, false);

                    CheckoutService.CheckoutOutcome checkoutAttemptResults = CheckoutService.Checkout(component, checkoutRequest.ClientId);

                    CheckoutStatus checkoutStatus = CheckoutStatus.Failure;
                    if (checkoutAttemptResults.GetResult() == CheckoutResult.Success)
                    {
                        checkoutStatus = CheckoutStatus.Success;
                    }

                    LicenseEntry licenseInfo = checkoutAttemptResults.GetLicense();
                    string productDisplayName = licenseInfo?.GetName();

                    bool canExtendDemo = licenseInfo != null && checkoutStatus != CheckoutStatus.Success && new DemoInfo(licenseInfo).CanExtendDemo;
                    bool checkoutFromServer = checkoutAttemptResults.IsFromServer();

                    Dictionary<string, CheckoutResult> aggregatedComponentCheckoutResults = new Dictionary<string, CheckoutResult>();
                    foreach (CheckoutService.CheckoutOutcome.CheckoutOutcomeEntry individualResult in checkoutAttemptResults.GetComponentResults())
                    {
                        aggregatedComponentCheckoutResults.Add(individualResult.GetComponent().DisplayName, individualResult.GetResult());
                    }

                    DateTime? checkoutExpirationDate = checkoutAttemptResults.GetCheckoutExpiration()?.UtcDateTime;
                    DateTime? trialExtensionExpirationDate = checkoutAttemptResults.GetTrialExtensionExpiration()?.UtcDateTime;

                    // Server-product checkouts never report evaluation, activation or renewal as
                    // needed.
                    checkoutResults.Add(
                        checkoutRequest,
                        checkoutStatus,
                        productDisplayName,
                        checkoutFromServer,
                        aggregatedComponentCheckoutResults,
                        checkoutExpirationDate,
                        trialExtensionExpirationDate,
                        checkoutAttemptResults.GetServerId()?.DisplayName,
                        false,
                        false,
                        false,
                        checkoutAttemptResults.GetLicenseStatus(),
                        checkoutAttemptResults.GetSerialNumber(),
                        checkoutAttemptResults.GetActivationCode(),
                        checkoutAttemptResults.GetEntitlementId(),
                        checkoutAttemptResults.GetExpirationDate(),
                        canExtendDemo,
                        checkoutAttemptResults.GetLicenseMessage());
                }
            }
        }

        /// <summary>
        /// Perform a checkin of a set of components from the local license files, without any sort of dialog. Errors
        /// are logged.
        /// 
        /// Argument Exceptions:
        ///   checkoutResults: This parameter should not be null.
        /// </summary>
        /// <param name="checkinRequests">The information for all of the components to be checked in.</param>
        /// <param name="checkoutResults">This parameter is used to determine whether the components being checked in came
        /// from a server or not.</param>
        public static void Checkin(IEnumerable<CheckoutRequest> checkinRequests, CheckoutResults checkoutResults)
        {
            Checkin(checkinRequests, false, checkoutResults);
        }

        /// <summary>
        /// Perform a checkin of a server product.
        /// </summary>
        /// <param name="checkinRequests">The information for all of the server products to be checked in.</param>
        /// <param name="checkoutResults">This parameter is used to determine whether the components being checked in came
        /// from a server or not.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void CheckinUsingServerProduct(IEnumerable<CheckoutRequest> checkinRequests, CheckoutResults checkoutResults)
        {
            Checkin(checkinRequests, true, checkoutResults);
        }

        /// <summary>
        /// Perform the network checkin of a set of args.
        /// 
        /// Argument Exceptions:
        ///   ComponentCheckinArgs: This parameter should not be null.
        /// </summary>
        /// <param name="checkinRequests">The information for all of the components to be checked in.</param>
        public static void NetworkCheckin(IList<Tuple<CheckoutRequest, string>> checkinRequests)
        {
            foreach (Tuple<CheckoutRequest, string> checkinRequest in checkinRequests)
            {
                Checkin(checkinRequest.Item1, false, checkinRequest.Item2);
            }
        }

        /// <summary>
        /// Perform the network checkin of a set of args for server products.
        /// 
        /// Argument Exceptions:
        ///   ComponentCheckinArgs: This parameter should not be null.
        /// </summary>
        /// <param name="checkinRequests">The information for all of the components to be checked in.</param>
        public static void NetworkCheckinForServerProducts(IList<Tuple<CheckoutRequest, string>> checkinRequests)
        {
            foreach (Tuple<CheckoutRequest, string> checkinRequest in checkinRequests)
            {
                Checkin(checkinRequest.Item1, true, checkinRequest.Item2);
            }
        }

        /// <summary>
        /// Gets information about the packages that this component is a part of.
        /// </summary>
        /// <param name="componentName">The component whose input package information is requested.</param>
        /// <param name="componentVersion">The component version whose input package information is requested.</param>
        /// <returns>Information about all of the packages that this component is a part of.</returns>
        public static IEnumerable<PackageInfo> GetPackageInfoForComponent(string componentName, Version componentVersion)
        {
            LicensingVersion licenseVersion = new LicensingVersion(componentVersion.Major, componentVersion.Minor, componentVersion.Tiny);
            return
                ComponentRegistry.GetLicenseLines()
                    .Where(l => l.IsEnabled() && l.GetComponents().Any(c => string.CompareOrdinal(c.Name, componentName) == 0 && c.Version >= licenseVersion))
                    .Select(l => new PackageInfo(l.GetName(), new Version(l.GetVersion().Major, l.GetVersion().Minor, l.GetVersion().Tiny),
                        LicenseQueries.GetFeatureLicenseFileInfo(l.GetProductName()).GetActivationState(LicensingEngine.GetCulture()), l.GetDisplayName()));
        }

        /// <summary>
        /// Gets the Venue License Access information obtained from the license servers
        /// by querying for the value of the client policy using a value of clientPolicyVersion as client's version.
        /// </summary>
        /// <param name="policyGuid">The policy Guid in the form 70565d52-de0b-47f4-a445-f1a7f2aa4aa0.</param>
        /// <param name="clientPolicyVersion">The client's version.</param>
        /// <param name="timeout">The maximum amount of time in milliseconds the client will wait for the query result before returning.</param>
        /// <returns>An array of multiple objects of <see cref="VlaPolicyResult"/> containing the result of the GetVlaPolicyValue operation.</returns>
        public static VlaPolicyResult[] GetVlaPolicyValue(string policyGuid, int clientPolicyVersion, long timeout)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            List<VlaPolicyResult> vlaPolicyResultSet = new List<VlaPolicyResult>();

            VlaPolicyQuery getVlaPolicyRequest = new VlaPolicyQuery();

            getVlaPolicyRequest.Request = new VlaPolicyQuery.RequestData(policyGuid, clientPolicyVersion);

            // Every configured network server gets exactly one entry in the returned array, added
            // in the finally block, so a server that throws or runs out of time still appears,
            // with Failure or Timeout. The result count always equals the server count.
            foreach (Server server in LicensingEngine.NetworkServers)
            {
                string displayName = server.Id.DisplayName;
                var policyResult = new VlaPolicyResult(displayName, null, null, null, VlaPolicyStatus.NotSupported);

                try
                {
                    // One timeout budget is shared by all servers rather than applied to each. For
                    // example, with timeout 3000 ms, if the first server takes 2200 ms the second
                    // gets only 800 ms, and every server after the budget runs out is marked
                    // Timeout without being queried.
                    long remainingTimeoutInMilliseconds = timeout - stopWatch.ElapsedMilliseconds;
                    if (remainingTimeoutInMilliseconds > 0)
                    {
                        var requestResult = server.SendQuery(getVlaPolicyRequest, TimeSpan.FromMilliseconds(remainingTimeoutInMilliseconds));

                        // The same query object is reused for every server. Response can therefore
                        // still hold the previous server's reply when this server's query does not
                        // replace it, so a server can be reported with another server's values.
                        if (getVlaPolicyRequest.Response != null)
                        {
                            policyResult = new VlaPolicyResult(
                                server.Id.DisplayName,
                                getVlaPolicyRequest.Response.ServerVersion,
                                getVlaPolicyRequest.Response.ResultInt,
                                getVlaPolicyRequest.Response.ResultString,
                                VlaPolicyStatus.NotSupported);
                        }

                        if (requestResult == QueryResult.Success)
                        {
                            policyResult.Status = VlaPolicyStatus.Success;
                        }
                        else if (requestResult == QueryResult.Timeout)
                        {
                            policyResult.Status = VlaPolicyStatus.Timeout;
                        }
                        else if (requestResult == QueryResult.Failure)
                        {
                            policyResult.Status = VlaPolicyStatus.Failure;
                        }

                        // This condition indicates earlier servers that do not support GetVlaPolicyValue
                        if (getVlaPolicyRequest.Response != null)
                        {
                            if (getVlaPolicyRequest.Response.ServerVersion == null)
                            {
                                policyResult.Status = VlaPolicyStatus.NotSupported;
                            }
                        }
                    }
                    else
                    {
                        policyResult.Status = VlaPolicyStatus.Timeout;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogException(Logger.Category.API, e);
                    policyResult.Status = VlaPolicyStatus.Failure;
                }
                finally
                {
                    vlaPolicyResultSet.Add(policyResult);
                }
            }

            return vlaPolicyResultSet.ToArray();
        }

        /// <summary>
        /// Gets the serial number of a component that is available on the system.
        /// </summary>
        /// <param name="licenseName">The component to check.</param>
        /// <param name="version">The component version to check.</param>
        /// <param name="returnedInfo">The serial number, version, and license name of the component.</param>
        /// <returns>true if the serial number and version are present; otherwise false.</returns>
        public static bool GetSerialNumber(string licenseName, Version version, out SerialNumberInfo returnedInfo)
        {
            string serialNumber = GetSerialNumberExtended(licenseName, version);
            returnedInfo = new SerialNumberInfo(licenseName, version, serialNumber);
            return !string.IsNullOrEmpty(returnedInfo.SerialNumber);
        }

        /// <summary>
        /// Gets the serial number for server checkout of a component that is available on the server.
        /// </summary>
        /// <param name="licenseName">The component to check.</param>
        /// <param name="version">The component version to check.</param>
        /// <param name="returnedInfo">The serial number, version, and license name of the component.</param>
        /// <returns>true if the serial number and version are present; otherwise false.</returns>
        public static bool GetSerialNumberForServerCheckout(string licenseName, Version version, out SerialNumberInfo returnedInfo)
        {
            string serialNumber = GetSerialNumberForServer(licenseName, version);
            returnedInfo = new SerialNumberInfo(licenseName, version, serialNumber);
            return !string.IsNullOrEmpty(returnedInfo.SerialNumber);
        }

        /// <summary>
        /// Sets the serial number of a component that is available on the system. It will not be reflected in the License Manager.
        /// </summary>
        /// <param name="newSerialNumberInfo">New serial number and version to set.</param>
        public static void SetSerialNumber(SerialNumberInfo newSerialNumberInfo)
        {
            LicensingVersion version = new LicensingVersion(newSerialNumberInfo.Version.Major, newSerialNumberInfo.Version.Minor, newSerialNumberInfo.Version.Tiny);
            LicensingEngine.SetActivationCode(newSerialNumberInfo.LicenseName, version, newSerialNumberInfo.SerialNumber);
        }

        /// <summary>
        /// Returns whether the current computer is a blocked guest machine.
        /// </summary>
        /// <param name="showUI">Whether the method should show a UI or not.</param>
        /// <param name="locale">The locale to be used for the user interface or null which defaults to the operating system's UI language.</param>
        /// <returns>Whether or not the current computer is a blocked guest machine.</returns>
        public static bool IsBlockedGuest(bool showUI, CultureInfo locale)
        {
            // A failure while checking counts as blocked, because result starts out true and is
            // returned as-is if an exception occurs.
            bool result = true;
            try
            {
                // A user is blocked only if guest access is disallowed and the user is a Guest
                // member who is not also an Administrator.
                result = !LicensingEngine.GetMainDatastore().IsGuestAccessAllowed() && SystemInformation.IsMemberOfBuiltInGuestGroup && !SystemInformation.IsMemberOfBuiltInAdministratorGroup;

                if (showUI && result)
                {
                    UserInteractionHandlerProvider.CreateUserInteractionHandler().ShowBlockedGuestDialog(locale);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(Logger.Category.API, e);
            }

            return result;
        }

        #region wizard methods

        /// <summary>
        /// Activate, demo, or extend demo performing a checkout based on given wizard mode.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests to activate, demo, or extend.</param>
        /// <param name="customInfo">Mode to use when activate, demo, or extend demo - application see <see cref="WizardMode.LaunchProduct"/>, requests <see cref="WizardMode.ActivateRequest"/>, or all activations <see cref="WizardMode.ActivateAll"/>.</param>
        /// <param name="locale">The locale to be used for the user interface.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="client">The client that contains checkout results.</param>
        /// <param name="wizardResponse">The information of the wizard running through the wizard mode and checkout result.</param>
        public static void StartLicensingWizard(IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, CultureInfo locale, SourceOfActivation sourceOfActivation, Client client, out WizardResponse wizardResponse)
        {
            if (checkoutRequests != null)
            {
                // Duplicate requests are removed before logging and running the wizard. This
                // relies on CheckoutRequest equality.
                checkoutRequests = checkoutRequests.Distinct().ToList();

                if (Logger.IsEnabled())
                {
                    string requestsString = string.Empty;
                    foreach (CheckoutRequest checkoutRequest in checkoutRequests)
                    {
                        requestsString += checkoutRequest.RequestName + " " + checkoutRequest.Version.ToString() + " " + checkoutRequest.RequestType.ToString();
                        if (!string.IsNullOrEmpty(checkoutRequest.ClientId))
                        {
                            requestsString += " with client id " + checkoutRequest.ClientId;
                        }

                        requestsString += "; ";
                    }

                    Logger.Log(Logger.Category.API, Resources.EntryPointWithString, locale?.Name ?? "none", requestsString);
                }
            }

            // An explicit locale takes precedence over the client's own locale for the UI.
            wizardResponse = StartLicensingWizard(locale ?? client.GetLocale(), sourceOfActivation, checkoutRequests, customInfo, client);
        }

        /// <summary>
        /// Activate, demo, or extend demo performing a checkout based on given wizard mode.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests to activate, demo, or extend.</param>
        /// <param name="customInfo">Mode to use when activate, demo, or extend demo - application see <see cref="WizardMode.LaunchProduct"/>, requests <see cref="WizardMode.ActivateRequest"/>, or all activations <see cref="WizardMode.ActivateAll"/>.</param>
        /// <param name="locale">The locale to be used for the user interface.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="clientLocale">Locale to provide to the client when making checkouts as well as for localizing status messages.</param>
        /// <param name="wizardResponse">The information of the wizard running through the wizard mode and checkout result.</param>
        /// <returns>The results of checkouts performed by the wizard.</returns>
        public static CheckoutResults StartLicensingWizard(IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, CultureInfo locale, SourceOfActivation sourceOfActivation, CultureInfo clientLocale, out WizardResponse wizardResponse)
        {
            Client client = Client.CreateClient(clientLocale);
            StartLicensingWizard(checkoutRequests, customInfo, locale, sourceOfActivation, client, out wizardResponse);
            return client.CheckoutResults;
        }

        /// <summary>
        /// Run the licensing wizard to activate, demo, or extend demo based on checkout requests.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests to activate, demo, or extend.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="client">The client that contains checkout results.</param>
        public static void StartLicensingWizard(IReadOnlyList<CheckoutRequest> checkoutRequests, SourceOfActivation sourceOfActivation, Client client)
        {
            // The wizard is always run in ActivateRequest mode, with version 0.0.0 and no demo.
            // The computer ID is null when the requests resolve to different machines.
            CustomWizardInfo wizardInfo = new CustomWizardInfo(WizardMode.ActivateRequest, GetComputerId(checkoutRequests.ToArray()), new Version((short)0, (short)0, (short)0), DemoStartMode.DoNotBeginDemo);
            StartLicensingWizard(checkoutRequests, wizardInfo, LicensingEngine.GetCulture(), sourceOfActivation, client, out _);
        }

        /// <summary>
        /// Run the licensing wizard to activate, demo, or extend demo based on checkout requests.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests to activate, demo, or extend.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="locale">Locale to provide to the client when calling wizard and making checkouts as well as for localizing status messages.</param>
        /// <returns>The results of checkouts performed by the wizard.</returns>
        public static CheckoutResults StartLicensingWizard(IReadOnlyList<CheckoutRequest> checkoutRequests, SourceOfActivation sourceOfActivation, CultureInfo locale)
        {
            Client client = Client.CreateClient(locale);
            StartLicensingWizard(checkoutRequests, sourceOfActivation, client);
            return client.CheckoutResults;
        }

        /// <summary>
        /// Runs the licensing wizard for the activated licenses of a product.
        /// </summary>
        /// <param name="productName">Name of the product to activate.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="client">The client that contains checkout results.</param>
        /// <returns>The result of the activation.</returns>
        public static ActivationResult StartLicensingWizardForProductActivation(string productName, SourceOfActivation sourceOfActivation, Client client)
        {
            IEnumerable<LicenseEntry> matchingLicenseLines = ComponentRegistry.GetLicenseLines();
            matchingLicenseLines = matchingLicenseLines.Where(l => l.GetProductName() == productName);
            // No license line for the product is a failure. Having lines but none activated counts
            // as success with nothing to do.
            if (!matchingLicenseLines.Any())
            {
                return ActivationResult.FailureLicenseFileNotPresent; // doesn't have license line for the product
            }

            var activatedLicenseLines = matchingLicenseLines.Where(l => l.IsActivated());
            if (!activatedLicenseLines.Any())
            {
                return ActivationResult.Success;
            }

            // The highest activated version is passed to the wizard, and every activated line is
            // requested as a package.
            Version maxActivatedVersion = new Version(FormatExtensions.FormatVersion(activatedLicenseLines.Aggregate((l1, l2) => l1.GetVersion() > l2.GetVersion() ? l1 : l2).GetVersion()));
            List<CheckoutRequest> requestInfos = activatedLicenseLines.Select(l => new CheckoutRequest(l.GetName(), new Version(l.GetVersion().ToString()), RequestType.Package)).ToList();

            CustomWizardInfo wizardInfo = new CustomWizardInfo(WizardMode.ActivateRequest, productName, maxActivatedVersion, DemoStartMode.DoNotBeginDemo);
            StartLicensingWizard(requestInfos, wizardInfo, LicensingEngine.GetCulture(), sourceOfActivation, client, out WizardResponse wizardResponse);

            if (wizardResponse.WizardAction == WizardAction.Failure)
            {
                return ActivationResult.Failure;
            }

            // Success for any one package counts as success for the product. Otherwise the first
            // request's result is returned.
            if (requestInfos.Any(r => wizardResponse.GetActivationResult(r) == ActivationResult.Success))
            {
                return ActivationResult.Success;
            }

            return wizardResponse.GetActivationResult(requestInfos[0]);
        }

        /// <summary>
        /// Runs the licensing wizard for the activated licenses of a product.
        /// </summary>
        /// <param name="productName">Name of the product to activate.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="locale">Locale to provide to the client when calling wizard and making checkouts as well as for localizing status messages.</param>
        /// <returns>The result of the activation.</returns>
        public static ActivationResult StartLicensingWizardForProductActivation(string productName, SourceOfActivation sourceOfActivation, CultureInfo locale)
        {
            return StartLicensingWizardForProductActivation(productName, sourceOfActivation, Client.CreateClient(locale));
        }
        #endregion wizard methods

        #region silent-based activation

        /// <summary>
        /// Activate list of multiple product packages.
        /// </summary>
        /// <param name="packageActivationRequests">Packages to activate.</param>
        /// <param name="sendEmailConfirmation">Whether or not to send email confirmation of user information used during activation.</param>
        /// <param name="forceLogin">Specify where user will be forced to login if there's no user profile already associated with the installation.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="packageActivationResults">Result of each package activation.</param>
        /// <returns>The result of the whole activation.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Preferred parameter name")]
        public static MultipleActivationResult ActivatePackagesSilently(IReadOnlyList<PackageActivationRequest> packageActivationRequests, bool sendEmailConfirmation, bool forceLogin, SourceOfActivation sourceOfActivation, out IList<ActivationResult> packageActivationResults)
        {
            UserInfo userInfo = BuildUserInfo(sendEmailConfirmation, forceLogin);
            packageActivationResults = new List<ActivationResult>();
            // Without a user, because login was not forced or failed, the call fails with an empty
            // result list and nothing is activated.
            if (userInfo != null)
            {
                return ActivatePackagesSilently(packageActivationRequests.ToList(), userInfo, sourceOfActivation, out packageActivationResults);
            }

            return MultipleActivationResult.Failure;
        }

        /// <summary>
        /// Activate list of multiple product packages.
        /// </summary>
        /// <param name="packageActivationRequests">Packages to activate.</param>
        /// <param name="firstName">The first name to use if there is no user profile user logged in.</param>
        /// <param name="lastName">The last name to use if there is no user profile user logged in.</param>
        /// <param name="organization">The organization to use if there is no user profile user logged in.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <returns>The result of the whole activation.</returns>
        public static MultipleActivationResult ActivatePackagesSilently(IList<PackageActivationRequest> packageActivationRequests, string firstName, string lastName, string organization, SourceOfActivation sourceOfActivation)
        {
            // The logged-in profile takes precedence. The given names are used only when nobody is
            // logged in, and no login is forced.
            UserInfo userInfo = BuildUserInfo(false, false) ?? new UserInfo(null, firstName, lastName, organization, null);
            IList<ActivationResult> results = new List<ActivationResult>();
            return ActivatePackagesSilently(packageActivationRequests, userInfo, sourceOfActivation, out results);
        }

        /// <summary>
        /// Activate list of multiple product packages.
        /// </summary>
        /// <param name="packageActivationRequests">Packages to activate.</param>
        /// <param name="userProfileId">The user profile ID to use if there is no user profile user logged in.</param>
        /// <param name="sendEmailConfirmation">Whether or not to send email confirmation of user information used during activation.</param>
        /// <param name="packageActivationResults">Result of each package activation.</param>
        /// <returns>The result of the whole activation.</returns>
        public static MultipleActivationResult ActivatePackagesSilently(IList<PackageActivationRequest> packageActivationRequests, string userProfileId, bool sendEmailConfirmation, out IList<ActivationResult> packageActivationResults)
        {
            UserInfo userInfo = BuildUserInfo(sendEmailConfirmation, false) ?? new UserInfo(userProfileId, null, null, null, null);
            return ActivatePackagesSilently(packageActivationRequests, userInfo, SourceOfActivation.ProductInstallingOrLicenseManagerCommandLineActivation, out packageActivationResults);
        }

        /// <summary>
        /// Activate a family that is provided with the serial number.
        /// </summary>
        /// <param name="familyId">The family to activate.</param>
        /// <param name="serialNumber">The serial number for activation.</param>
        /// <param name="firstName">The first name to use if there is no user profile user logged in.</param>
        /// <param name="lastName">The last name to use if there is no user profile user logged in.</param>
        /// <param name="organization">The organization to use if there is no user profile user logged in.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <returns>The result of activating this activation key.</returns>
        public static ActivationResult ActivateFamilySilently(string familyId, string serialNumber, string firstName, string lastName, string organization, SourceOfActivation sourceOfActivation)
        {
            try
            {
                List<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest> packageActivationRequests = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest>();

                UserInfo userInfo = BuildUserInfo(false, false) ?? new UserInfo(null, firstName, lastName, organization, null);

                CheckoutRequest familyRequest = new CheckoutRequest(familyId, default, RequestType.Family);
                foreach (LicenseInfo li in LicensingEngine.CheckoutLicenses(new[] { familyRequest }, false))
                {
                    NationalInstruments.LicenseManagement.Activation.PackageActivationRequest pr = li.CreatePackageActivationRequest();

                    pr.SerialNumber = serialNumber;
                    packageActivationRequests.Add(pr);
                }

                // Partial success is reported to callers as full success.
                var result = EngineInterface.LicensingEngine.Activate(new ActivationRequest(userInfo, packageActivationRequests, sourceOfActivation, TypeOfActivation.SingleProductActivation, false), false);
                switch (result.Status)
                {
                    case ActivationResultStatus.Success:
                    case ActivationResultStatus.PartialSuccess:
                        return ActivationResult.Success;
                    case ActivationResultStatus.Failure:
                    case ActivationResultStatus.FailureInvalidSubmission:
                    case ActivationResultStatus.FailureInvalidResponse:
                    case ActivationResultStatus.FailureTimeOut:
                        return ActivationResult.Failure;
                    case ActivationResultStatus.FailureServerTechnicalDifficulties:
                    case ActivationResultStatus.FailureServerDownForMaintenance:
                        return ActivationResult.ServerError;
                    case ActivationResultStatus.FailureNetworkConnectionError:
                        return ActivationResult.NetworkConnectionError;
                    case ActivationResultStatus.FailureCanceledByUser:
                        return ActivationResult.Canceled;
                    default:
                        return ActivationResult.Failure;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(Logger.Category.API, e);
                return ActivationResult.UnknownError;
            }
        }

        #endregion silent-based activation

        /// <summary>
        /// Determine if the update service is permitted to run on this machine.
        ///
        /// The algorithm for resolving this method from conflicting results is also as follows:
        /// (1) DeniedTimeOut > DeniedServer > DeniedLocal
        /// (2) GrantedShowAll > GrantedShowUnsupported > GrantedShowProduct > GrantedNoNotifications > GrantedCriticalOnly > GrantedLocal
        /// </summary>
        /// <param name="timeout">How long to wait for a response from each server, in milliseconds.</param>
        /// <param name="attribute">The purpose of why we are doing the query.</param>
        /// <returns>The service policy (and its weight) indicated from a server.</returns>
        public static UpdateServiceResult IsUpdateServiceAllowed(long timeout, int attribute)
        {
            // The result only ever moves up the comparer's order, starting from GrantedLocal. The
            // loop stops early on DeniedServer or on a timeout, and later servers are not queried.
            Stopwatch stopWatch = Stopwatch.StartNew();
            UpdateServiceResult finalResults = UpdateServiceResult.GrantedLocal;

            UpdateServiceComparer comparer = new UpdateServiceComparer();

            UpdateServiceQuery queryAllowed = new UpdateServiceQuery();
            queryAllowed.Request = new UpdateServiceQuery.RequestData(SystemInformation.Username, SystemInformation.ComputerName);

            foreach (Server networkServer in LicensingEngine.NetworkServers)
            {
                try
                {
                    long remainingTimeoutInMilliseconds = timeout - stopWatch.ElapsedMilliseconds;
                    if (remainingTimeoutInMilliseconds > 0)
                    {
                        QueryResult queryResult = networkServer.SendQuery(queryAllowed, TimeSpan.FromMilliseconds(remainingTimeoutInMilliseconds));

                        UpdateServiceResult currentResult = UpdateServiceResult.GrantedLocal;
                        if (queryResult == QueryResult.Success)
                        {
                            if (!queryAllowed.Response.PartiallyOrFullyDisabled)
                            {
                                // When the server does not disable the service, GrantedServer
                                // replaces the current result only if the comparer ranks it
                                // higher. A stronger grant from an earlier server is kept.
                                currentResult = comparer.Compare(UpdateServiceResult.GrantedServer, finalResults) > 0 ? UpdateServiceResult.GrantedServer : finalResults;
                            }
                            else
                            {
                                // Attribute 0 means any disable on the server denies the service
                                // outright. A nonzero attribute can still get a restricted grant
                                // when the server allows showing info.
                                if (attribute == 0)
                                {
                                    currentResult = UpdateServiceResult.DeniedServer;
                                }
                                else if (!queryAllowed.Response.AllowShowInfo)
                                {
                                    currentResult = UpdateServiceResult.DeniedServer;
                                }
                                else
                                {
                                    currentResult = queryAllowed.Response.AllowCriticalDownload ? UpdateServiceResult.GrantedNoNotifications : UpdateServiceResult.GrantedCriticalOnly;
                                }
                            }

                            // The current result and the running result are merged through the
                            // comparer, so the order of servers does not weaken the outcome. Only
                            // a DeniedServer that wins the comparison ends the loop.
                            finalResults = comparer.Compare(currentResult, finalResults) > 0 ? currentResult : finalResults;
                            if (finalResults == UpdateServiceResult.DeniedServer)
                            {
                                break; // update service shouldn't run on this computer: end
                            }
                        }
                        else if (queryResult == QueryResult.Timeout)
                        {
                            // A timeout on any one server denies the service for the whole call.
                            // It also replaces any grant already collected from earlier servers.
                            finalResults = UpdateServiceResult.DeniedTimeout;
                            break; // update service shouldn't run on this computer: end
                        }
                        else
                        {
                            Logger.AssertMessage(Resources.UpdateServiceNotSupportedOnServer, networkServer.Id);
                        }
                    }
                    else
                    {
                        // The shared budget was used up before this server could be asked. This is
                        // treated the same as a server timeout.
                        finalResults = UpdateServiceResult.DeniedTimeout;
                        break;
                    }
                }
                catch (Exception e)
                {
                    // An exception sets DeniedLocal but does not stop the loop. A later server's
                    // result is then compared against DeniedLocal, so it can replace it.
                    finalResults = UpdateServiceResult.DeniedLocal;
                    Logger.LogException(Logger.Category.API, e);
                }
            }

            return finalResults;
        }

        /// <summary>
        /// Gets license-server specified information for all server and add it to a collection.
        /// </summary>
        /// <param name="timeout">The maximum amount of time in milliseconds the client will wait for the query result before returning.</param>
        /// <param name="attribute">The purpose of why we are doing the query.</param>
        /// <returns>A collection of license-server specific information.</returns>
        public static IEnumerable<ServerInfo> GetServerInformation(long timeout, int attribute)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            List<ServerInfo> serverInfoSet = new List<ServerInfo>();

            QueryGetServerInfo getLicenseServerInfo = new QueryGetServerInfo();
            getLicenseServerInfo.Request = new QueryGetServerInfo.RequestData(attribute);

            foreach (Server server in LicensingEngine.NetworkServers)
            {
                try
                {
                    long remainingTimeoutInMilliseconds = timeout - stopWatch.ElapsedMilliseconds;
                    string serverInfo = Resources.LocalLicenseServer;
                    if (remainingTimeoutInMilliseconds > 0)
                    {
                        QueryResult queryResult = server.SendQuery(getLicenseServerInfo, TimeSpan.FromMilliseconds(remainingTimeoutInMilliseconds));

                        switch (queryResult)
                        {
                            case QueryResult.Success:
                                // A successful reply is appended after a newline. Timeout and
                                // failure are appended on the same line.
                                serverInfo = serverInfo + ":\n" + getLicenseServerInfo.Response.ServerInfo;
                                break;
                            case QueryResult.Timeout:
                                serverInfo += ": " + Resources.ServerStatusQueryTimeout;
                                break;
                            case QueryResult.Failure:
                                serverInfo += ": " + Resources.ServerStatusQueryFailed;
                                Logger.AssertMessage(Resources.GetServerInfoNotSupportedOnServer, server.Id);
                                break;
                        }
                    }
                    else
                    {
                        serverInfo += ": " + Resources.ServerStatusQueryTimeout;
                    }

                    serverInfoSet.Add(new ServerInfo(server.Id.DisplayName, serverInfo));
                }
                catch (Exception e)
                {
                    Logger.LogException(Logger.Category.API, e);
                }
            }

            return serverInfoSet;
        }

        /// <summary>
        /// Gets the serial numbers of all activated licenses available on the system.
        /// </summary>
        /// <returns>The serial number information of the activated licenses.</returns>
        public static SerialNumberInfo[] GetSerialNumbers()
        {
            UpdateSerialNumbers();
            List<SerialNumberInfo> serialNumbers = LicensingEngine.GetMainDatastore().GetSerialNumbers().ToList();
            // License entries are loaded only when serials exist; with no serials, an empty array
            // is returned.
            if (serialNumbers.Any())
            {
                LicenseQueries.LoadEntries(LicenseQueries.GetLicenseEntries());
                return GetSerialNumberInfos(serialNumbers).ToArray();
            }

            return serialNumbers.ToArray();
        }

        /// <summary>
        /// Updates the serial numbers stored on the system.
        /// </summary>
        public static void UpdateSerialNumbers()
        {
            LicenseQueries.UpdateSerialNumbers();
        }

        /// <summary>
        /// Gets the entitlement line ID of a component that is available on the system.
        /// </summary>
        /// <param name="licenseName">The component to check.</param>
        /// <param name="version">The component version to check.</param>
        /// <returns>The entitlement line ID, or an empty string if there is none.</returns>
        public static string GetEntitlementLineId(string licenseName, Version version)
        {
            LicenseEntry licenseLine = GetMatchingLicenseLineForComponent(licenseName, version);
            if (licenseLine != null && new LicenseRank(licenseLine).GetResult() == LicenseRank.ActionResult.Success)
            {
                return LicensingEngine.GetMainDatastore().GetEntitlementRecord(licenseLine.GetName(), licenseLine.GetVersion()).GetEntitlementLineId();
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the activation code of a component that is available on the system.
        /// </summary>
        /// <param name="licenseName">The component to check.</param>
        /// <param name="version">The component version to check.</param>
        /// <returns>The activation code, or an empty string if there is none.</returns>
        public static string GetActivationCode(string licenseName, Version version)
        {
            LicenseEntry licenseLine = GetMatchingLicenseLineForComponent(licenseName, version);
            if (licenseLine != null && new LicenseRank(licenseLine).GetResult() == LicenseRank.ActionResult.Success)
            {
                return LicensingEngine.GetMainDatastore().GetActivationRecord(licenseLine.GetName(), licenseLine.GetVersion()).GetActivationCode();
            }

            return string.Empty;
        }
        #endregion

        #region private and internal methods

        /// <summary>
        /// Gets the user information, given the parameters.
        /// </summary>
        /// <param name="sendEmailConfirmation">Should email confirmation be sent.</param>
        /// <param name="forceLogin">Should login be forced.</param>
        /// <returns>The UserInfo parameter set by this method.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Preferred parameter name")]
        internal static UserInfo BuildUserInfo(bool sendEmailConfirmation, bool forceLogin)
        {
            IUserAccountService userAccountService = UserAccountServiceProvider.CreateUserAccountService();

            // if we're not logged in go ahead and try to force login
            if (!userAccountService.UserLoggedIn)
            {
                // didn't login, so no user information
                if (!forceLogin || !userAccountService.LogIn())
                {
                    return null;
                }
            }

            return new UserInfo(
                profileId: userAccountService.CurrentUserInfo.ProfileId,
                firstName: userAccountService.CurrentUserInfo.FirstName,
                lastName: userAccountService.CurrentUserInfo.LastName,
                organization: userAccountService.CurrentUserInfo.Organization,
                email: sendEmailConfirmation ? userAccountService.CurrentUserInfo.EmailAddress : null);
        }

        internal static ActivationCodeRecord FindCheckoutRecord(string componentName, Version componentVersion)
        {
            ActivationCodeRecord result = default(ActivationCodeRecord);

            LicenseEntry licenseLine = GetMatchingLicenseLineForComponent(componentName, componentVersion);
            if (licenseLine != null)
            {
                if (new LicenseRank(licenseLine).GetResult() == LicenseRank.ActionResult.Success)
                {
                    result = LicensingEngine.GetMainDatastore().GetActivationRecord(licenseLine.GetName(), licenseLine.GetVersion());
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the serial number of a component that is available on the system.
        /// </summary>
        /// <param name="singleComponentName">The name of the component that is being queried.</param>
        /// <param name="version">The version of the component that is being queried.</param>
        /// <returns>The serial number for the component that is being queried.</returns>
        private static string GetSerialNumberExtended(string singleComponentName, Version version)
        {
            var licenseLine = GetMatchingLicenseLineForComponent(singleComponentName, version);
            // An unmatched line, or one that does not rank as Success, gives an empty string
            // rather than null. GetSerialNumber relies on this when it reports false.
            if (licenseLine == null || new LicenseRank(licenseLine).GetResult() != LicenseRank.ActionResult.Success)
            {
                return string.Empty;
            }

            // obtain keycode thumbprint (legacy serial number) from the local datastore
            var serialNumber = LicensingEngine.GetMainDatastore().GetSerialNumber(licenseLine.GetName(), licenseLine.GetVersion());

            // If we didn't get a serial number back for a keyed component, fall back to looking it up by component name and version
            if (!string.IsNullOrEmpty(serialNumber) || licenseLine.GetLicenseKey()?.FullKey() != singleComponentName)
            {
                return serialNumber;
            }

            return LicensingEngine.GetMainDatastore().GetSerialNumber(singleComponentName, new LicensingVersion(version.Major, version.Minor, version.Tiny));
        }

        /// <summary>
        /// Gets the serial number of a component based on its name and version, obtaining the serial number from the server if applicable.
        /// </summary>
        /// <param name="singleComponentName">The name of the component that is being queried.</param>
        /// <param name="version">The version of the component that is being queried.</param>
        /// <returns>The serial number for the component that is being queried.</returns>
        private static string GetSerialNumberForServer(string singleComponentName, Version version)
        {
            // obtain keycode thumbprint (legacy serial number) from thumbprint, which can come from either server or locally
            string serialNumber = LicensingEngine.GetUserDatastore().GetSerialNumber(singleComponentName, new LicensingVersion(version.Major, version.Minor, version.Tiny));
            // Null from the datastore is normalized to an empty string, so callers and the log
            // line never see null.
            serialNumber = string.IsNullOrEmpty(serialNumber) ? string.Empty : serialNumber;
            Logger.Log(Logger.Category.API, Resources.LogSerialNumber, serialNumber, singleComponentName, version);
            return serialNumber;
        }

        private static IEnumerable<SerialNumberInfo> GetSerialNumberInfos(IEnumerable<SerialNumberInfo> serialNumberInfos)
        {
            List<SerialNumberInfo> sortedSerialNumbers = new List<SerialNumberInfo>();

            foreach (SerialNumberInfo serialNumberInfo in serialNumberInfos)
            {
                var matchingLicenseLine = GetMatchingLicenseLineForComponent(serialNumberInfo.LicenseName, serialNumberInfo.Version);

                if (matchingLicenseLine != null)
                {
                    CheckoutResult localCheckoutResult = ComponentRegistry.GetLocalCheckoutResult(matchingLicenseLine);

                    // Serials whose license is unactivated or has an invalid license file are
                    // dropped. Entries with no matching license line are dropped too.
                    if (localCheckoutResult != CheckoutResult.Unactivated && localCheckoutResult != CheckoutResult.InvalidLicenseFile)
                    {
                        sortedSerialNumbers.Add(new SerialNumberInfo(matchingLicenseLine.GetName(), serialNumberInfo.Version, serialNumberInfo.SerialNumber, matchingLicenseLine.GetDetails()));
                    }
                }
            }

            // Distinct relies on SerialNumberInfo equality. It removes repeats when several stored
            // serials resolve to the same license line.
            return sortedSerialNumbers.Distinct();
        }

        /// <summary>
        /// Gets a license line that contains the requested component information.
        /// If a license key carries the name, the best license for that key is used; otherwise the first license line
        /// with a matching name and version is returned.
        /// </summary>
        /// <param name="licenseName">The name of the component that is being queried.</param>
        /// <param name="version">The version of the component that is being queried.</param>
        /// <returns>Returns a license line that contains the requested component information.</returns>
        private static LicenseEntry GetMatchingLicenseLineForComponent(string licenseName, Version version)
        {
            LicensingVersion licensingVersion = new LicensingVersion(version.Major, version.Minor, version.Tiny);
            // If any license entry has a key with this name, the engine's best license for that
            // key wins. Otherwise the first entry whose own name and exact version match is used,
            // and null comes back when nothing matches.
            if (!LicenseQueries.GetLicenseEntries().Where(l => l.GetLicenseKey() != null).Select(l => l.GetLicenseKey().FullKey()).Contains(licenseName))
            {
                return LicenseQueries.GetLicenseEntries().FirstOrDefault(l => l.GetName() == licenseName && l.GetVersion() == licensingVersion);
            }

            return LicensingEngine.GetBestLicense(new LicenseKey(licenseName, licensingVersion));
        }

        /// <summary>
        /// Sends the request to the server/local.
        /// </summary>
        /// <param name="checkoutRequest">The request containing information about how the packages/families/components should be checked in.</param>
        /// <param name="checkoutRequestServer">True if the request is made from a checkout server, false otherwise.</param>
        /// <param name="serverId">The id of the server, which could be a local server or an IP address.</param>
        private static void Checkin(CheckoutRequest checkoutRequest, bool checkoutRequestServer, string serverId)
        {
            LicensingVersion licensingVersion = new LicensingVersion(checkoutRequest.Version.Major, checkoutRequest.Version.Minor, checkoutRequest.Version.Tiny);
            Component component = new Component(checkoutRequest.RequestName, licensingVersion, false);

            ServerIdentifier checkoutFromServer = ServerIdentifier.TryCreate(serverId);

            // SingleOrDefault throws if two network servers share this id; the batch Checkin
            // catches and logs that exception. When no server matches, including an id that
            // TryCreate could not parse, nothing is checked in.
            Server matchingServer = LicensingEngine.NetworkServers.SingleOrDefault(s => s.Id == checkoutFromServer);
            if (matchingServer != null)
            {
                if (checkoutRequestServer)
                {
                    matchingServer.Checkin(component, checkoutRequest.ClientId);
                }
                else
                {
                    matchingServer.Checkin(component);
                }
            }
        }

        /// <summary>
        /// Does a set of checkins from the local license files, without any sort of dialog. Errors are logged.
        /// </summary>
        /// <param name="checkinRequests">The checkout requests to checkin.</param>
        /// <param name="checkinRequestServer">True if the request is made from a product server, false otherwise.</param>
        /// <param name="checkoutResults">The parameter where we store the results of all checkins.</param>
        private static void Checkin(IEnumerable<CheckoutRequest> checkinRequests, bool checkinRequestServer, CheckoutResults checkoutResults)
        {
            try
            {
                // One exception stops the rest of the batch, because the try wraps the whole loop.
                // Requests already handled stay removed from the results.
                foreach (CheckoutRequest checkoutRequest in checkinRequests)
                {
                    CheckoutResults.CheckoutResult result;
                    bool response = checkoutResults.TryGetCheckoutResult(checkoutRequest, out result);

                    if (response)
                    {
                        // Only server checkouts need a network checkin. Local ones are just
                        // dropped from the results.
                        if (result.CheckoutFromServer)
                        {
                            Checkin(checkoutRequest, checkinRequestServer, result.ServerDisplayName);
                        }

                        // The result entry is removed even for local checkouts. A second checkin
                        // of the same request then finds nothing and does nothing.
                        checkoutResults.Remove(checkoutRequest);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(Logger.Category.API, e);
            }
        }

        /// <summary>
        /// Maps Package final results to external result.
        /// </summary>
        /// <param name="packageActivationResultStatus">The package result to map.</param>
        /// <returns>The mapped external package result.</returns>
        private static ActivationResult GetPackageActivationResult(PackageActivationResultStatus packageActivationResultStatus)
        {
            switch (packageActivationResultStatus)
            {
                case PackageActivationResultStatus.Success:
                    return ActivationResult.Success;
                case PackageActivationResultStatus.FailureApplyingKeycodeNoMatchingLicense:
                    return ActivationResult.FailureLicenseFileNotPresent;
                case PackageActivationResultStatus.FailureFetchingKeycodeServerTechnicalDifficulties:
                case PackageActivationResultStatus.FailureFetchingKeycodeServerDownForMaintenance:
                    return ActivationResult.ServerError;
                case PackageActivationResultStatus.FailureFetchingKeycodeNoSerialNumberMatch:
                case PackageActivationResultStatus.FailureFetchingKeycodeSerialNumberFlagged:
                case PackageActivationResultStatus.FailureFetchingKeycodeInvalidSubmission:
                case PackageActivationResultStatus.FailureFetchingKeycodeBlockedDueToVla:
                case PackageActivationResultStatus.FailureFetchingKeycodeProductTypeMismatch:
                case PackageActivationResultStatus.FailureApplyingKeycodeDateExpired:
                case PackageActivationResultStatus.FailureApplyingKeycodeDateWorseThanCurrentLicense:
                case PackageActivationResultStatus.FailureApplyingKeycodeInvalidCode:
                    return ActivationResult.Failure;
                case PackageActivationResultStatus.FailureUnknownError:
                    return ActivationResult.UnknownError;
                default:
                    return ActivationResult.UnknownError;
            }
        }

        /// <summary>
        /// Maps ActivationResult final results to external result.
        /// </summary>
        /// <param name="activationResultStatus">The results to map.</param>
        /// <returns>The mapped external results.</returns>
        private static MultipleActivationResult GetActivationResult(ActivationResultStatus activationResultStatus)
        {
            switch (activationResultStatus)
            {
                case ActivationResultStatus.Success:
                    return MultipleActivationResult.Success;
                case ActivationResultStatus.Failure:
                case ActivationResultStatus.FailureInvalidSubmission:
                case ActivationResultStatus.FailureInvalidResponse:
                case ActivationResultStatus.FailureTimeOut:
                    return MultipleActivationResult.Failure;
                case ActivationResultStatus.PartialSuccess:
                    return MultipleActivationResult.PartialSuccess;
                case ActivationResultStatus.FailureServerTechnicalDifficulties:
                case ActivationResultStatus.FailureServerDownForMaintenance:
                case ActivationResultStatus.FailureNetworkConnectionError:
                    return MultipleActivationResult.FailureNetwork;
                case ActivationResultStatus.FailureCanceledByUser:
                    return MultipleActivationResult.FailureCanceled;
                default:
                    return MultipleActivationResult.Failure;
            }
        }

        /// <summary>
        /// Gets all valid computer ID(s) based on checkout requests.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests.</param>
        /// <returns>The computer ID(s) string.</returns>
        private static string GetComputerId(CheckoutRequest[] checkoutRequests)
        {
            IEnumerable<LicenseInfo> licensesInfo = LicensingEngine.CheckoutLicenses(checkoutRequests, false);
            if (licensesInfo.Any())
            {
                // A single computer ID is returned only when every matched license agrees on it.
                // Otherwise, or when nothing matches, the result is null.
                string computerIdString = GetComputerId(licensesInfo.First());
                if (licensesInfo.All(l => GetComputerId(l) == computerIdString))
                {
                    return computerIdString;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the computer ID based on the <see cref="LicenseInfo"/>.
        /// </summary>
        /// <param name="licenseInfo">The license info to analyze.</param>
        /// <returns>The computer ID.</returns>
        private static string GetComputerId(LicenseInfo licenseInfo)
        {
            if (licenseInfo == null)
            {
                return null;
            }
            else if (licenseInfo.GetActivationInfo() != null)
            {
                return licenseInfo.GetActivationInfo().GetComputerId();
            }
            else
            {
                // Without activation info, the part of the keycode ID before the first underscore
                // is taken. For example, "A1B2_xyz" gives "A1B2", and an ID with no underscore is
                // returned whole.
                return licenseInfo.GetKeycodeId()?.Split('_')[0];
            }
        }

        /// <summary>
        /// Sends a request to the server/local to activate all the packages in the request.
        /// </summary>
        /// <param name="packageActivationRequests">The packages to activate.</param>
        /// <param name="userInfo">The user information.</param>
        /// <param name="sourceOfActivation">The source of activation.</param>
        /// <param name="packageActivationResults">The package activation results to be returned.</param>
        /// <returns>The result of the whole activation.</returns>
        private static MultipleActivationResult ActivatePackagesSilently(IList<PackageActivationRequest> packageActivationRequests, UserInfo userInfo, SourceOfActivation sourceOfActivation, out IList<ActivationResult> packageActivationResults)
        {
            // The output list is replaced on entry, so callers always get a list even when
            // activation throws.
            packageActivationResults = Enumerable.Empty<ActivationResult>().ToList();

            try
            {
                List<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest> enginePackageActivationRequests = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest>();

                Dictionary<PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationRequest> requestToEnginePackageActivationRequests = new Dictionary<PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationRequest>();
                foreach (PackageActivationRequest packageActivationRequest in packageActivationRequests)
                {
                    CheckoutRequest request = new CheckoutRequest(packageActivationRequest.PackageName, packageActivationRequest.PackageVersion, RequestType.Package);

                    foreach (LicenseInfo li in LicensingEngine.CheckoutLicenses(new[] { request }, false))
                    {
                        NationalInstruments.LicenseManagement.Activation.PackageActivationRequest pr = li.CreatePackageActivationRequest();

                        // When the engine cannot build a request, null is still recorded for the
                        // package, so the package maps to null instead of being marked unknown. It
                        // is also left out of the activation.
                        if (pr != null)
                        {
                            pr.SerialNumber = packageActivationRequest.SerialNumber;
                            enginePackageActivationRequests.Add(pr);
                        }

                        // If one package resolves to several licenses, each one overwrites the
                        // previous entry. Only the last engine request is mapped back for that
                        // package's result.
                        requestToEnginePackageActivationRequests[packageActivationRequest] = pr;
                    }
                }

                // More than one package is sent as a selection-wizard activation; a single package
                // is sent as a single-product activation.
                TypeOfActivation activationType = packageActivationRequests.Count > 1 ? TypeOfActivation.LicenseSelectionWizardActivation : TypeOfActivation.SingleProductActivation;

                var overallResult = EngineInterface.LicensingEngine.Activate(new ActivationRequest(userInfo, enginePackageActivationRequests, sourceOfActivation, activationType, false), false);

                // Results are produced in the same order and count as the input requests, so
                // callers can index them side by side.
                foreach (PackageActivationRequest request in packageActivationRequests)
                {
                    NationalInstruments.LicenseManagement.Activation.PackageActivationRequest enginePackageRequest;

                    if (requestToEnginePackageActivationRequests.TryGetValue(request, out enginePackageRequest))
                    {
                        packageActivationResults.Add(GetPackageActivationResult(overallResult.GetPackageActivationResult(enginePackageRequest)));
                    }
                    else
                    {
                        packageActivationResults.Add(ActivationResult.UnknownError);
                    }
                }

                return GetActivationResult(overallResult.Status);
            }
            catch (Exception e)
            {
                Logger.LogException(Logger.Category.API, e);
                // On an exception every package is reported as UnknownError. This keeps the count
                // equal to the number of requests.
                packageActivationResults = Enumerable.Repeat(ActivationResult.UnknownError, packageActivationRequests.Count).ToList();
                return MultipleActivationResult.FailureUnknown;
            }
        }

        /// <summary>
        /// Start licensing wizard with given wizard mode: activating all, launching product, activating request, and extending an evaluation.
        /// </summary>
        /// <param name="uiHandlerCultureInfo">The culture that should be applied to the UI.</param>
        /// <param name="sourceOfActivation">Denotes where the activation took place.</param>
        /// <param name="checkoutRequests">Information about all of the requested checkouts.</param>
        /// <param name="customInfo">The info that determines which mode to perform.</param>
        /// <param name="client">The client to do checkouts and hold aggregate result.</param>
        /// <returns>Wizard response indicating the chosen action.</returns>
        private static WizardResponse StartLicensingWizard(CultureInfo uiHandlerCultureInfo, SourceOfActivation sourceOfActivation, IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, Client client)
        {
            // Licenses are refreshed first so the mode checks below see the current files.
            LicensingEngine.RefreshLicenses();
            switch (customInfo.WizardMode)
            {
                case WizardMode.ActivateAll:
                    if (!CanActivateAll())
                    {
                        return new WizardResponse(WizardAction.NoAction, true);
                    }

                    // When no UI culture is given, the thread's current UI culture is used. The
                    // other modes fall back to the client's locale.
                    return UserInteractionHandlerProvider.CreateUserInteractionHandler().ActivateAll(uiHandlerCultureInfo ?? CultureInfo.CurrentUICulture, sourceOfActivation, client);

                case WizardMode.LaunchProduct:
                    // CanLaunchProduct performs a checkout as a side effect. When no UI is needed
                    // and the checkout did not all succeed, the checkout is repeated with the
                    // caller's demo mode, so a demo can start without the wizard.
                    if (!CanLaunchProduct(client, checkoutRequests))
                    {
                        // AllSuccessful is null when it has no value; GetValueOrDefault treats
                        // that as false, so the checkout is retried.
                        if (!client.CheckoutResults.AllSuccessful.GetValueOrDefault())
                        {
                            client.Checkout(checkoutRequests, customInfo.DemoStartMode);
                        }

                        return new WizardResponse(WizardAction.NoAction);
                    }

                    break;
                case WizardMode.ActivateRequest:
                    if (!CanActivateRequests(checkoutRequests))
                    {
                        return new WizardResponse(WizardAction.NoAction);
                    }

                    break;
                case WizardMode.ExtendEvaluationRequest:
                    if (!CanExtendEvaluation(checkoutRequests, customInfo))
                    {
                        return new WizardResponse(WizardAction.NoAction);
                    }

                    break;
                default:
                    return new WizardResponse(WizardAction.Failure);
            }

            return UserInteractionHandlerProvider.CreateUserInteractionHandler().Activate(uiHandlerCultureInfo ?? client.GetLocale(), sourceOfActivation, checkoutRequests, customInfo, client);
        }

        private static bool CanActivateAll()
        {
            return LicensingEngine.GetInstalledLicenses().Any();
        }

        private static bool CanActivateRequests(IReadOnlyList<CheckoutRequest> checkoutRequests)
        {
            return LicensingEngine.CheckoutLicenses(checkoutRequests, false).Any();
        }

        private static bool CanExtendEvaluation(IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo)
        {
            return LicensingEngine.SelectBestLicenses(checkoutRequests, customInfo.DemoStartMode == DemoStartMode.BeginOnlySameVersionDemo).Any();
        }

        private static bool CanLaunchProduct(Client client, IReadOnlyList<CheckoutRequest> checkoutRequests)
        {
            List<LicenseInfo> licenseInfos = new List<LicenseInfo>();
            client.Checkout(checkoutRequests, DemoStartMode.DoNotBeginDemo);

            // If every component request was already checked out successfully from a server, no UI
            // is shown.
            if (IsValidCheckoutResultSet(client, checkoutRequests))
            {
                return false;
            }

            foreach (LicenseInfo licenseInfo in LicensingEngine.CheckoutLicenses(checkoutRequests, client.CheckoutResults, true))
            {
                licenseInfos.Add(new LicenseInfo(licenseInfo));
            }

            if (!EngineInterface.LicensingEngine.IsUserInteractionNeededOnSuccessfulCheckout(checkoutRequests, client.CheckoutResults, licenseInfos))
            {
                return false;
            }

            // The order of these checks matters. An expiring entitlement asks for renewal before
            // the full-demo check runs.
            if (licenseInfos.Any(l => l.IsEntitlementExpiring))
            {
                return true; // present renewal
            }

            // check for full-demo licenses
            if (licenseInfos.All(l => l.LicensingStatus == LicensingStatus.Unlicensed || (l.LicensingStatus == LicensingStatus.Evaluation && !l.DemoInfo.HasInitialDemoStarted())))
            {
                return true; // present buy pane for full demo licenses
            }

            return IsValidCheckoutResults(client, checkoutRequests, licenseInfos);
        }

        private static bool IsValidCheckoutResultSet(Client client, IReadOnlyList<CheckoutRequest> checkoutRequests)
        {
            // This is false when there are no component requests at all, so package-only requests
            // always go on to the license checks.
            return checkoutRequests.Any(r => r.RequestType == RequestType.Component) && checkoutRequests.All(r => r.RequestType != RequestType.Component || (client.CheckoutResults.GetStatus(r) == CheckoutStatus.Success && client.CheckoutResults.IsCheckoutFromServer(r)));
        }

        private static bool IsValidCheckoutResults(Client client, IReadOnlyList<CheckoutRequest> checkoutRequests, IReadOnlyList<LicenseInfo> licenseInfos)
        {
            bool anyActivatedLicenseInfos = LicensingEngine.HasActivatedLicenses(licenseInfos);

            CheckoutRequest singleComponentCheckoutRequest = checkoutRequests.FirstOrDefault(r => r.RequestType == RequestType.Component);
            // Whenever this branch is taken the result equals anyActivatedLicenseInfos. In all
            // cases the method returns that value.
            if (client.CheckoutResults.GetStatus(singleComponentCheckoutRequest) == CheckoutStatus.Success || anyActivatedLicenseInfos)
            {
                return anyActivatedLicenseInfos;
            }

            return false;
        }

        /// <summary>
        /// Reports the licenses used by the given checkout request and the results of the checkout attempt.
        /// </summary>
        /// <param name="checkoutStatus">The aggregate checkout status.</param>
        /// <param name="checkoutAttemptResults">The specific checkout attempt results.</param>
        /// <param name="checkoutRequest">The checkout request that we're checking out.</param>
        private static void CheckoutAndOrphanLicenses(CheckoutStatus checkoutStatus, CheckoutService.CheckoutOutcome checkoutAttemptResults, CheckoutRequest checkoutRequest)
        {
            if (checkoutStatus != CheckoutStatus.Failure)
            {
                // By default the single chosen license is reported. A successful local checkout
                // that used more than one package reports all the successful packages instead.
                List<LicenseEntry> checkedoutLicenses = new List<LicenseEntry>() { checkoutAttemptResults.GetLicense() };

                if (checkoutStatus == CheckoutStatus.Success && !checkoutAttemptResults.IsFromServer())
                {
                    var checkedoutPackages = checkoutAttemptResults.GetLicenseResults().Where(b => b.Item2 == CheckoutResult.Success).Select(b => b.Item1).ToList();

                    if (checkedoutPackages.Count > 1)
                    {
                        checkedoutLicenses = checkedoutPackages;
                    }
                }

                CheckoutReporter.Report(checkoutRequest.RequestName, checkoutRequest.Version, GetComputerId(), checkedoutLicenses);
            }

            // Every attempt reports the per-license results, failures included, in addition to the
            // success report above.
            CheckoutReporter.Report(checkoutRequest.RequestName, checkoutRequest.Version, GetComputerId(), checkoutAttemptResults.GetLicenseResults());
        }

        #endregion private and internal methods
    }
}
