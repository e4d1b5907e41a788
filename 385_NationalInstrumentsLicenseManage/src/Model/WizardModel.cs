/*
 * Holds the state of a licensing wizard: the product's checkout requests, the client that checks
 * licences out and in, and a list of WizardLicenseInfo built from licensing engine queries. The
 * constructor computes demo information and status flags once, and only in value-editing mode with
 * requests present. Each Update method rebuilds the list from the engine, carrying over the serial
 * numbers and activation statuses of earlier entries that share package name and version.
 * UpdatePackageActivationRequests then derives the requests to send from the current list. Whether
 * a licence is the core one is judged against the first core-component request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;

namespace NationalInstruments.LicenseManagement.UI.Model
{
    internal class WizardModel : IWizardModel
    {
        /// <summary>
        /// The client may be null, which leaves CheckoutResults null, but the value-editing branch
        /// reads client.CheckoutResults and so needs a client; customWizardInfo must be non-null
        /// whenever requests are given.
        /// </summary>
        public WizardModel(
            IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customWizardInfo,
            IWizardClient client, SourceOfActivation sourceOfActivation)
        {
            this.checkoutRequests = checkoutRequests;
            this.client = client;
            checkoutResults = client == null ? null : client.CheckoutResults;
            this.customWizardInfo = customWizardInfo;
            this.sourceOfActivation = sourceOfActivation;
            // Checked once here; IsConnectedToInternet reports this value for the model's whole
            // life.
            isConnectedToInternet = LicensingEngine.IsConnectedToInternet();

            if (this.checkoutRequests != null)
            {
                // The first request of type CoreComponent, or null when there is none;
                // IsCoreLicense and ComputeNeedsAttention both measure against it.
                coreCheckoutRequest =
                    this.checkoutRequests.FirstOrDefault(
                        request => request.RequestType == RequestType.CoreComponent);

                if (this.customWizardInfo.WizardMode == WizardMode.ValueEditing)
                {
                    // NoDemo gives an empty map, so no request has demo information; otherwise the
                    // engine computes it, asking for extended demo days only in UseExtendedDemo
                    // mode.
                    checkoutRequestDemoInfoMapping = this.customWizardInfo.DemoStartMode == DemoStartMode.NoDemo ? 
                                                     new Dictionary<CheckoutRequest, DemoInfo>() : 
                                                     LicensingEngine.CalculateDemoDays(this.checkoutRequests, 
                                                     this.customWizardInfo.DemoStartMode == DemoStartMode.UseExtendedDemo);

                    DemoInfo demoInfo;
                    // When the core request has no entry, coreDemoInfo stays null and
                    // CanEvaluateCore is false.
                    if (checkoutRequestDemoInfoMapping.TryGetValue(coreCheckoutRequest, out demoInfo))
                    {
                        coreDemoInfo = demoInfo;
                    }

                    // The final true asks the engine to include licences that are already
                    // activated.
                    var licenseInfos = LicensingEngine.GetLicenseInfosFromCheckoutRequests(this.checkoutRequests, client.CheckoutResults, true);
                    foreach (var licenseInfo in licenseInfos)
                    {
                        wizardLicenseInfos.Add(new WizardLicenseInfo(licenseInfo, IsCoreLicense(licenseInfo)));
                    }

                    // These two flags are computed once from the initial list and are readonly, so
                    // later Update calls do not change them; needsAttention, by contrast, is
                    // recomputed by ComputeNeedsAttention.
                    checkForEntitlementUpdates = wizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.IsEntitlementExpiring);
                    hardwareChanged = wizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.HasHardwareChanged);
                    needsAttention = LicensingEngine.AggregateNeedsAttention(wizardLicenseInfos);
                }
            }
        }

        public IReadOnlyList<CheckoutRequest> CheckoutRequests
        {
            get
            {
                return checkoutRequests;
            }
        }

        public CheckoutResults CheckoutResults
        {
            get
            {
                return checkoutResults;
            }
        }

        public IWizardClient Client
        {
            get
            {
                return client;
            }
        }

        public CheckoutRequest CoreCheckoutRequest
        {
            get
            {
                return coreCheckoutRequest;
            }
        }

        public DemoInfo CoreDemoInfo
        {
            get
            {
                return coreDemoInfo;
            }
        }

        public CustomWizardInfo CustomWizardInfo
        {
            get
            {
                return customWizardInfo;
            }
        }

        public bool HardwareChanged
        {
            get
            {
                return hardwareChanged;
            }
        }

        public bool IsConnectedToInternet
        {
            get
            {
                return isConnectedToInternet;
            }
        }

        public bool NeedsAttention
        {
            get
            {
                return needsAttention;
            }
        }

        public bool CheckForEntitlementUpdates
        {
            get
            {
                return checkForEntitlementUpdates;
            }
        }

        public SourceOfActivation SourceOfActivation
        {
            get
            {
                return sourceOfActivation;
            }
        }

        public IList<WizardLicenseInfo> WizardLicenseInfos
        {
            get
            {
                return wizardLicenseInfos;
            }

            set
            {
                wizardLicenseInfos = value;
            }
        }

        /// <summary>
        /// Builds a new sorted list on each read, so changing it leaves the model's own list
        /// untouched. Sorting descending on a bool puts core licences first; within each group,
        /// names run in ascending order.
        /// </summary>
        public IList<WizardLicenseInfo> OrderedWizardLicenseInfos
        {
            get
            {
                return
                    wizardLicenseInfos.OrderByDescending(WizardLicenseInfo => WizardLicenseInfo.IsCoreLicense)
                        .ThenBy(wizardLicenseInfo => wizardLicenseInfo.LicenseDisplayName)
                        .ToList();
            }
        }

        public IEnumerable<string> EnteredActivationCodes
        {
            get;
            set;
        }

        public IEnumerable<string> EnteredExtendedEvaluationCodes
        {
            get;
            set;
        }

        /// <summary>
        /// True only with core demo information, an initial or extended demo still available, and a
        /// demo mode other than NoDemo.
        /// </summary>
        public bool CanEvaluateCore
        {
            get
            {
                return CoreDemoInfo != null &&
                       (CoreDemoInfo.IsInitialDemoAvailable() || CoreDemoInfo.IsExtendedDemoAvailable()) &&
                       (CustomWizardInfo.DemoStartMode != DemoStartMode.NoDemo);
            }
        }

        /// <summary>
        /// Every licence must have checked out successfully with more than one day left; a licence
        /// with exactly one day left blocks this, and an empty list yields true.
        /// </summary>
        public bool CanDisableNeedsAttention
        {
            get
            {
                return WizardLicenseInfos.All(info =>
                    info.LicensingStatus == LicensingStatus.Success && info.AvailableDays > 1);
            }
        }

        /// <summary>
        /// Reading this calls the client to check the core request out without a demo. The checks
        /// before it short-circuit, so that call is made only in value-editing mode with a core
        /// request present.
        /// </summary>
        public bool CanLaunchActivatedProduct
        {
            get
            {
                return CustomWizardInfo.WizardMode == WizardMode.ValueEditing &&
                       CoreCheckoutRequest != default(CheckoutRequest) &&
                       Client.Checkout(new[] { CoreCheckoutRequest }, DemoStartMode.NoDemo).GetStatus(CoreCheckoutRequest) == CheckoutStatus.Success;
            }
        }

        public bool CanContactAdmin
        {
            get
            {
                return WizardLicenseInfos.Any(info => info.IsNetworkBackup);
            }
        }

        public bool CanActivate
        {
            get
            {
                return WizardLicenseInfos.Any(info => info.IsActivatable);
            }
        }

        /// <summary>
        /// Null until one of the UpdatePackageActivationRequests overloads has run.
        /// </summary>
        public IList<PackageActivationRequest> PackageActivationRequests
        {
            get;
            private set;
        }

        /// <summary>
        /// The map is empty unless the constructor ran in value-editing mode with a demo mode, so
        /// outside that case this returns false.
        /// </summary>
        public bool TryGetDemoInfo(CheckoutRequest request, out DemoInfo demoInfo)
        {
            return checkoutRequestDemoInfoMapping.TryGetValue(request, out demoInfo);
        }

        /// <summary>
        /// The engine's evaluation licences replace the list, merged by UpdateWizardLicenseInfos so
        /// entries already present keep their serial numbers and statuses.
        /// </summary>
        public void UpdateWizardInfoForEvaluation(IReadOnlyList<CheckoutRequest> requests,
        bool exactVersionMatch)
        {
            var wizardLicenseInfos =
               LicensingEngine.GetLicenseInfosForEvaluation(requests, exactVersionMatch)
                   .Select(licenseInfo => new WizardLicenseInfo(licenseInfo, IsCoreLicense(licenseInfo)))
                   .ToList();
            UpdateWizardLicenseInfos(wizardLicenseInfos);
        }

        public void UpdateLicenseInformationBasedOnRequests(bool includeActivatedLicenses)
        {
            var wizardLicenseInfos =
                LicensingEngine.GetLicenseInfosFromCheckoutRequests(CheckoutRequests, CheckoutResults, includeActivatedLicenses)
                    .Select(licenseInfo => new WizardLicenseInfo(licenseInfo, IsCoreLicense(licenseInfo)))
                    .ToList();
            // The flag is passed to the engine and also filters here: when activated licences are
            // excluded, only activatable entries are kept.
            UpdateWizardLicenseInfos(!includeActivatedLicenses ? wizardLicenseInfos.Where(licenseInfo => licenseInfo.IsActivatable).ToList() : wizardLicenseInfos);
        }

        public void UpdateLicenseInformationBasedOnAllActivatableLicenses()
        {
            // The single-argument constructor is used, so these entries are not checked against
            // the core request the way the other update paths check them.
            var wizardLicenseInfos =
                LicensingEngine.GetLicenseInfosFromAllActivatableLicenses()
                    .Select(licenseInfo => new WizardLicenseInfo(licenseInfo)).ToList();
            UpdateWizardLicenseInfos(wizardLicenseInfos);
        }

        /// <summary>
        /// Licences whose package activation already succeeded are left out. In serial-number mode,
        /// each remaining licence must carry a request, because its SerialNumber is read; that mode
        /// also drops requests with no serial number entered.
        /// </summary>
        public void UpdatePackageActivationRequests(bool serialNumberEntriesOnly)
        {
            if (serialNumberEntriesOnly)
            {
                PackageActivationRequests = WizardLicenseInfos
                                                .Where(info => info.PackageActivationResultStatus != PackageActivationResultStatus.Success)
                                                .Select(info => info.PackageActivationRequest)
                                                .Where(packageActivationRequest => !string.IsNullOrEmpty(packageActivationRequest.SerialNumber))
                                                .ToList();
            }
            else
            {
                PackageActivationRequests = WizardLicenseInfos
                                                .Where(info => info.PackageActivationResultStatus != PackageActivationResultStatus.Success)
                                                .Select(info => info.PackageActivationRequest)
                                                .ToList();
            }
        }

        /// <summary>
        /// Recomputes the stored flag, then reports attention only if the core checkout failed or
        /// the engine flags attention. With the core checked out and no flag, it returns false even
        /// when an add-on failed. With the core failed, it returns true if any licence's status is
        /// not Success.
        /// </summary>
        public bool ComputeNeedsAttention()
        {
            needsAttention = LicensingEngine.AggregateNeedsAttention(wizardLicenseInfos);

            if (client.CheckoutResults.GetStatus(coreCheckoutRequest) != CheckoutStatus.Success || needsAttention)
            {
                return needsAttention || wizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.LicensingStatus != LicensingStatus.Success);
            }

            return false;
        }
        
        public void UpdateLicenseInformationForNeedsAttention()
        {
            // Replaces the list with a new one that holds only the entries needing attention.
            WizardLicenseInfos = WizardLicenseInfos.Where(info => info.NeedsAttention).ToList();
        }

        /// <summary>
        /// A licence counts as core when one of its components has the core request's name and a
        /// version at least the request's. For a request of version 2.0, components at 2.1 or 2.0
        /// match and one at 1.9 does not. A core request must exist whenever a licence has
        /// components.
        /// </summary>
        public bool IsCoreLicense(LicenseInfo licenseInfo)
        {
            return licenseInfo.ComponentList.FirstOrDefault(
                        component => component.Item1 == CoreCheckoutRequest.RequestName &&
                            new ClientInteraction.Version(component.Item2) >= CoreCheckoutRequest.Version) != null;
        }

        /// <summary>
        /// Merges the new list with the current one, then makes the new list current. Entries
        /// without a package request are taken as they are. Each other entry copies the serial
        /// number and result status of the first current entry with the same package name and
        /// version. If an exception is thrown, it is logged and the current list stays in place.
        /// </summary>
        private void UpdateWizardLicenseInfos(IList<WizardLicenseInfo> newWizardLicenseInfos)
        {
            try
            {
                foreach (var newWizardLicenseInfo in newWizardLicenseInfos)
                {
                    if (newWizardLicenseInfo.PackageActivationRequest != null)
                    {
                        var originalWizardLicenseInfo =
                            WizardLicenseInfos.FirstOrDefault(
                                wizardLicenseInfo =>
                                    (wizardLicenseInfo.PackageActivationRequest != null) &&
                                    wizardLicenseInfo.PackageActivationRequest.PackageName ==
                                    newWizardLicenseInfo.PackageActivationRequest.PackageName &&
                                    wizardLicenseInfo.PackageActivationRequest.PackageVersion ==
                                    newWizardLicenseInfo.PackageActivationRequest.PackageVersion);
                        if (originalWizardLicenseInfo != null)
                        {
                            newWizardLicenseInfo.PackageActivationRequest.SerialNumber =
                                originalWizardLicenseInfo.PackageActivationRequest.SerialNumber;
                            newWizardLicenseInfo.PackageActivationResultStatus =
                                originalWizardLicenseInfo.PackageActivationResultStatus;
                        }
                    }
                }

                WizardLicenseInfos = newWizardLicenseInfos;
            }
            catch (Exception exception)
            {
                Logger.LogException("Error updating Licensing Wizard's activation list. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Set by the wizard; WizardResponse wraps whatever value is here when it is read.
        /// </summary>
        public WizardAction WizardAction { get; set; }

        /// <summary>What the wizard answers its caller: the action it ended with.</summary>
        public WizardResponse WizardResponse => new WizardResponse(WizardAction);

        public ActivationType LastActivationType { get; set; }

        public ActivationResult LastSuccessfulActivationResult { get; set; }

        /// <summary>The core licence with the most days left, or null when no licence is the core's.</summary>
        public WizardLicenseInfo BestCoreWizardLicenseInfo =>
            WizardLicenseInfos.Where(info => info.IsCoreLicense).OrderByDescending(info => info.AvailableDays).FirstOrDefault();

        /// <summary>
        /// Without a core licence, this is NoNotification.
        /// </summary>
        public NotificationState CoreNotificationState => BestCoreWizardLicenseInfo?.NotificationState ?? NotificationState.NoNotification;

        /// <summary>The first notification of a licence other than the core's.</summary>
        public NotificationState AddonNotificationState =>
            WizardLicenseInfos.Where(info => !info.IsCoreLicense).Select(info => info.NotificationState).FirstOrDefault(state => state != NotificationState.NoNotification);

        /// <summary>An evaluation extension or a product's own requests activate that product; else licences chosen in the wizard's list.</summary>
        public TypeOfActivation GetTypeOfActivation(bool isExtendingEvaluation)
        {
            return isExtendingEvaluation || (checkoutRequests != null && checkoutRequests.Any())
                ? TypeOfActivation.SingleProductActivation
                : TypeOfActivation.LicenseSelectionWizardActivation;
        }

        /// <summary>The requests of the licences not yet activated that activate them the given way.</summary>
        public void UpdatePackageActivationRequests(ActivationType activationType)
        {
            switch (activationType)
            {
                case ActivationType.ExtendedDemo:
                    PackageActivationRequests = WizardLicenseInfos.Select(info => info.EvaluationExtensionRequest).Where(request => request != null).ToList();
                    break;
                case ActivationType.EntitlementUpdate:
                    PackageActivationRequests = WizardLicenseInfos.Select(info => info.EntitlementUpdateRequest).Where(request => request != null).ToList();
                    break;
                default:
                    // Every other activation type uses the flag overload, which keeps
                    // serial-number requests only for SerialNumberActivation.
                    UpdatePackageActivationRequests(activationType == ActivationType.SerialNumberActivation);
                    break;
            }
        }

        /// <summary>
        /// Passes straight through to the client, which must therefore be non-null.
        /// </summary>
        public CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode)
        {
            return client.Checkout(checkoutRequests, demoStartMode);
        }

        public void Checkin(IEnumerable<CheckoutRequest> checkinRequests)
        {
            client.Checkin(checkinRequests);
        }

        /// <summary>The model holds nothing to release: the client belongs to the caller.</summary>
        public void Dispose()
        {
        }

        private readonly IReadOnlyList<CheckoutRequest> checkoutRequests;

        /// <summary>
        /// Replaced by the constructor only in value-editing mode; otherwise it stays this empty
        /// map.
        /// </summary>
        private IDictionary<CheckoutRequest, DemoInfo> checkoutRequestDemoInfoMapping =
            new Dictionary<CheckoutRequest, DemoInfo>();

        private readonly CheckoutResults checkoutResults;

        private readonly IWizardClient client;

        private readonly CustomWizardInfo customWizardInfo;

        private readonly bool isConnectedToInternet;

        private readonly SourceOfActivation sourceOfActivation;

        private DemoInfo coreDemoInfo;

        private readonly CheckoutRequest coreCheckoutRequest;

        /// <summary>
        /// Starts empty, so the list-based properties still work when the constructor skips
        /// building the list.
        /// </summary>
        private IList<WizardLicenseInfo> wizardLicenseInfos = new List<WizardLicenseInfo>();

        private bool needsAttention;

        private readonly bool checkForEntitlementUpdates;

        private readonly bool hardwareChanged;

    }

}
