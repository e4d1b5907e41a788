using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Wizard;

using static NationalInstruments.LicenseManagement.Engine.Logger;
using NationalInstruments.LicenseManagement.EngineInterface;


namespace NationalInstruments.LicenseManagement.UI
{
    /// <summary>
    /// Entry point for the license wizard.
    /// </summary>
    public static class EntryPoint
    {
        static EntryPoint()
        {
            // internal-entry-point: This assembly is in the process of being loaded, no public API from this assembly can be called until the process has successully been loaded.
            ControlUtils.MarkAsRuntime();
            AssertTrue(true, "DevExpress version has changed, verify all code marked '[BRITTLE]'");
        }

        /// <summary>
        /// Sets the locale for the wizard UI. This method should be called prior to launching the wizard.
        /// </summary>
        /// <param name="locale">The locale to set</param>
        public static void SetUILocale(CultureInfo locale)
        {
            Localizer.Locale = locale;
        }

        /// <summary>
        /// Checks out in demo starts (after evaluations expire), as well as when requests come from a license server.
        /// Launches wizard when any condition is met where intervention is needed.
        /// </summary>
        /// <returns>
        /// A WizardResponse object indicating which action the user selected.
        /// </returns>
        public static WizardResponse LaunchWizard(
            CultureInfo locale,
            IList<CheckoutRequest> checkoutRequests,
            CustomWizardInfo customInfo,
            Client client,
            SourceOfActivation sourceOfActivation)
        {
            // This list stays empty unless LaunchNeeded fills it. ShowWizard then picks the
            // controller constructor that gathers its own license data.
            var wizardLicenseInfos = new List<WizardLicenseInfo>();
            bool needsAttention = false;
            bool showUI =
                customInfo.WizardMode == WizardMode.Interactive ||
                customInfo.WizardMode == WizardMode.InteractiveExpirationCheck;

            // Interactive mode with no activatable licenses returns Continue right away, without
            // contacting the client or showing any UI.
            if (customInfo.WizardMode == WizardMode.Interactive &&
                !NationalInstruments.LicenseManagement.EngineInterface.LicensingEngine
                .GetLicenseInfosFromAllActivatableLicenses(false).Any())
            {
                return new WizardResponse(WizardAction.Continue, true);
            }

            // Checkout and the launch decision run only for non-interactive modes with a client.
            // Interactive modes, or a null client, go straight to the wizard with empty license
            // infos.
            if (client != null && !showUI)
            {
                TryCheckout(checkoutRequests, customInfo, client);
                showUI = LaunchNeeded(checkoutRequests, client, out wizardLicenseInfos, out needsAttention);
                if (!showUI)
                {
                    if (customInfo.WizardMode == WizardMode.InteractiveCheckIn)
                    {
                        // At this point the client has checked out licenses, but we're
                        // completely done with the client. We've pulled all the information
                        // we care about from the client.
                        client.Checkout(checkoutRequests, customInfo.DemoStartMode);
                    }
                    return new WizardResponse(WizardAction.Continue);
                }
            }

            // This only fills a locale that is still unset, so a locale set earlier through
            // SetUILocale wins over this argument.
            if (Localizer.IsLocaleNull)
            {
                Localizer.Locale = locale; // use the given locale when no other locale is specified before launching the wizard
            }

            return ShowWizardUI(locale, checkoutRequests, customInfo, client, sourceOfActivation, wizardLicenseInfos,
                needsAttention);
        }

        /// <summary>
        /// Wraps the call to the wizard class. Manages resources. Logs an exception, if one occurs,
        /// when launching the wizard.
        /// </summary>
        /// <returns>
        /// The wizard response.
        /// </returns>
        private static WizardResponse ShowWizard(
            IList<CheckoutRequest> checkoutRequests,
            CustomWizardInfo customInfo,
            Client client,
            SourceOfActivation sourceOfActivation,
            IList<WizardLicenseInfo> wizardLicenseInfos,
            bool needsAttention)
        {
            Application.EnableVisualStyles();

            // Assign a 'close' response to prevent the remote API call
            // from hanging if the ShowWizard() throws an exception
            WizardResponse wizardResponse = new WizardResponse(WizardAction.Close);

            try
            {
                // A non-empty list means LaunchNeeded already evaluated the licenses, and these
                // results are reused. Otherwise the controller is built without them.
                using (var wc = wizardLicenseInfos.Any() ?
                    new WizardController(checkoutRequests, customInfo, client, sourceOfActivation, wizardLicenseInfos, needsAttention) :
                    new WizardController(checkoutRequests, customInfo, client, sourceOfActivation))
                {
                    wizardResponse = wc.ShowWizardDialog();
                }
            }
            catch (Exception exception)
            {
                LogException("One of the operations in Wizard UI failed. Exception: {0}", exception);

                // If we are in the wizard which is run automatically (auto-activate), and if we are launching it when a program starts, checkin if we checked things out.
                if (customInfo.WizardMode == WizardMode.InteractiveCheckIn)
                {
                    // Licenses checked out by TryCheckout in InteractiveCheckIn mode are checked
                    // back in when the wizard fails.
                    client?.Checkin(checkoutRequests);
                }
            }
            return wizardResponse;
        }

        private static WizardResponse ShowWizardUI(CultureInfo locale, IList<CheckoutRequest> checkoutRequests,
            CustomWizardInfo customInfo, Client client, SourceOfActivation sourceOfActivation,
            IList<WizardLicenseInfo> wizardLicenseInfos, bool needsAttention)
        {
            Application.EnableVisualStyles();

            // This stays null if an exception escapes the thread setup and reaches the catch
            // below. Callers can therefore receive null rather than a Close response.
            WizardResponse wizardResponse = null;
            try
            {
                // Windows Forms dialogs need an STA thread. When the caller is MTA, the wizard
                // runs on a dedicated STA thread and Join blocks until it closes, so the call
                // stays synchronous.
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                {
                    var wizardThread = new Thread(() =>
                    {
                        // The new thread does not take on the caller's UI culture. With a null
                        // locale it keeps its default culture.
                        if (locale != null)
                        {
                            Thread.CurrentThread.CurrentUICulture = locale;
                        }
                        // The lambda writes into the captured local. ShowWizard catches its own
                        // exceptions, so the value is set before Join returns.
                        wizardResponse =
                            ShowWizard(checkoutRequests, customInfo, client, sourceOfActivation, wizardLicenseInfos,
                                needsAttention);
                    });
                    wizardThread.SetApartmentState(ApartmentState.STA);
                    wizardThread.Start();
                    wizardThread.Join();
                }
                else
                {
                    // On a caller's STA thread the culture is only borrowed. The finally block
                    // restores it even if the wizard throws.
                    var previousThreadUICulture = Thread.CurrentThread.CurrentUICulture;
                    if (locale != null && !locale.Equals(previousThreadUICulture))
                    {
                        Thread.CurrentThread.CurrentUICulture = locale;
                    }
                    try
                    {
                        wizardResponse = ShowWizard(checkoutRequests, customInfo, client, sourceOfActivation,
                            wizardLicenseInfos, needsAttention);
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentUICulture = previousThreadUICulture;
                    }
                }
            }
            catch (Exception exception)
            {
                LogException("Error when showing the wizard. Exception: {0}", exception);
            }
            return wizardResponse;
        }

        /// <summary>
        /// Tries to check out all licenses, on-demand, in case something is needed to complete the operation or get information
        /// about failures to check out.
        /// </summary>
        private static void TryCheckout(
            IEnumerable<CheckoutRequest> checkoutRequests,
            CustomWizardInfo customInfo,
            Client client)
        {
            // Checkout happens only in InteractiveCheckIn mode. In other modes LaunchNeeded reads
            // whatever results the client already holds.
            if (customInfo.WizardMode == WizardMode.InteractiveCheckIn)
            {
                client.Checkout(checkoutRequests, DemoStartMode.PromptAlways); // need to prompt, try to checkout 
            }
        }

        /// <summary>
        /// Returns whether launch is needed based on the checkout criteria.
        /// </summary>
        /// <param name="checkoutRequests">The checkout requests.</param>
        /// <param name="client">The client.</param>
        /// <param name="wizardLicenseInfos">The wizard license infos.</param>
        /// <param name="needsAttention">Whether any license needs attention.</param>
        private static bool LaunchNeeded(
            IList<CheckoutRequest> checkoutRequests,
            Client client,
            out List<WizardLicenseInfo> wizardLicenseInfos,
            out bool needsAttention)
        {
            wizardLicenseInfos = new List<WizardLicenseInfo>();
            needsAttention = false;

            // There must be at least one licensing request, and every licensing request must have
            // succeeded from a license server, to skip the wizard. Non-licensing requests are
            // ignored by this test.
            if (checkoutRequests.Any(checkoutRequest => checkoutRequest.RequestType == RequestType.Licensing) &&
                checkoutRequests.All(
                    checkoutRequest => checkoutRequest.RequestType != RequestType.Licensing ||
                                       (client.CheckoutResults.GetStatus(checkoutRequest) == CheckoutStatus.Success &&
                                        client.CheckoutResults.IsCheckoutFromServer(checkoutRequest))))
            {
                return false;
            }

            var checkoutLicenseInfos =
                LicensingEngine.GetLicenseInfosFromCheckoutRequests(checkoutRequests, client.CheckoutResults, true);
            foreach (var checkoutLicenseInfo in checkoutLicenseInfos)
                wizardLicenseInfos.Add(new WizardLicenseInfo(checkoutLicenseInfo));
            if (!LaunchNeededOnSuccessfulCheckout(client, checkoutRequests, wizardLicenseInfos))
                return false;

            // This is true only if some info needs attention and at least one info is not Licensed
            // and has its evaluation started. Attention flags on licensed or never-evaluated
            // licenses alone do not count.
            needsAttention = wizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.NeedsAttention) &&
                             !wizardLicenseInfos.All(wizardLicenseInfo =>
                                 wizardLicenseInfo.LicensingStatus == LicensingStatus.Licensed
                                 || !wizardLicenseInfo.IsEvaluationStarted);

            // A successful first licensing request with nothing needing attention ends here
            // without a launch. Only the first licensing request is checked.
            if (client.CheckoutResults.GetStatus(checkoutRequests.FirstOrDefault(
                checkoutRequest => checkoutRequest.RequestType == RequestType.Licensing)) ==
                CheckoutStatus.Success &&
                !needsAttention)
            {
                return false;
            }

            // Without attention, the wizard launches only if some license is not Unlicensed. An
            // empty info list gives false.
            if (!needsAttention)
            {
                return wizardLicenseInfos.Any(
                   wizardLicenseInfo => wizardLicenseInfo.LicensingStatus != LicensingStatus.Unlicensed);
            }
            return true;
        }

        
        /// <summary>
        /// Returns whether we should launch wizard on a successful check out.
        /// </summary>
        private static bool LaunchNeededOnSuccessfulCheckout(Client client, IEnumerable<CheckoutRequest> checkoutRequests, IEnumerable<WizardLicenseInfo> wizardLicenseInfos)
        {
            bool launchNeeded = true;
            // This deferred query is enumerated several times, so GetStatus is re-evaluated on
            // each pass.
            var licensingCheckoutRequests = checkoutRequests.Where(checkoutRequest => checkoutRequest.RequestType == RequestType.Licensing);

            // Any() is required because All() on an empty sequence is true. Without it, a request
            // list with no licensing entries would skip the wizard.
            if (licensingCheckoutRequests.Any() && licensingCheckoutRequests.All(componentRequest => client.CheckoutResults.GetStatus(componentRequest) == CheckoutStatus.Success))
            {
                var components = new HashSet<Tuple<string, string>>();
                foreach (var request in licensingCheckoutRequests)
                {
                    // Components are matched by name plus flex-formatted version. The same name at
                    // another version counts as a different component.
                    components.Add(Tuple.Create(request.RequestName, request.Version.ToFlexString()));
                }

                var wizardComponents = new HashSet<Tuple<string, string>>();
                // Infos that need attention are left out, so a requested component covered only by
                // such an info keeps the launch needed.
                foreach (var wizardLicenseInfo in wizardLicenseInfos.Where(info => !info.NeedsAttention))
                {
                    // don't include attention-needed components in the checked out set. This helps the dependency check
                    wizardComponents.UnionWith(wizardLicenseInfo.ComponentList);
                }

                // For example, requests {("A","1.0")} with non-attention infos covering A 1.0 and
                // B 2.0 form a subset, so no launch is needed. Requesting C as well would keep
                // launchNeeded true.
                if (components.IsSubsetOf(wizardComponents))
                {
                    launchNeeded = false;
                }
            }
            return launchNeeded;
        }
    }
}
