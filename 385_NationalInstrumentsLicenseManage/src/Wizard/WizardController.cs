/*
 * Runs a Windows Forms licensing wizard on top of WizardFrmMain by swapping embedded views inside
 * PnlContent and keeping a back stack of earlier views. When the form is first shown,
 * InitializeView picks the opening view from the wizard mode and the hardware-changed and
 * needs-attention flags. The views then call back into NewView, Back, ActivateLicenseInfoAsync,
 * ApplyCodes and the demo methods. Several methods replace WizardLicenseInfos, and the user
 * account service supplies UserInfo for activation. Internet connectivity is checked once in the
 * constructor and reused everywhere. ShowWizardDialog blocks until the form closes and then builds
 * its response from WizardAction.
 */
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.Activation;
namespace NationalInstruments.LicenseManagement.UI.Wizard
{

    internal sealed class WizardController : WizardFrmMain
    {
        /// <summary>
        /// Handler for the latest activation, replaced on every ActivateLicenseInfoAsync call and
        /// disposed when its ActivationCompleted event fires; CancelActivation needs it to have
        /// been created first.
        /// </summary>
        private IAsyncActivationHandler asyncActivationHandler;
        /// <summary>
        /// Created when the controller is constructed and shared by login, logout, the warning
        /// label and the login label logic.
        /// </summary>
        private IUserAccountService userAccountService = UserAccountServiceProvider.CreateUserAccountService();
        /// <summary>
        /// The view currently shown in PnlContent; it stays null until the first NewView call
        /// succeeds.
        /// </summary>
        private WizardEmbView currentView;
        /// <summary>
        /// Back stack of earlier views: the top is what PreviousView reports and what Back shows
        /// next. Transient views are never pushed.
        /// </summary>
        private Stack<WizardEmbView> previousViews = new Stack<WizardEmbView>();

        /// <summary>
        /// The activation codes entered by the user, once available.
        /// </summary>
        public IEnumerable<string> EnteredActivationCodes { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// The extended evaluation codes entered by the user, once available.
        /// </summary>
        public IEnumerable<string> EnteredExtendedEvaluationCodes { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// Identifiers passed to NewView; CurrentViewType maps six of them back from the concrete
        /// view type, but not UAULoginScreen or Registration.
        /// </summary>
        public enum View
      {
         WelcomeScreen,
         EnterSerialNumbers,
         WaitingScreen,
         ActivationResults,
         EnterActivationCodes,
         NeedsAttention,
         UAULoginScreen,
         Registration,
      }

        /// <summary>
        /// Starts with an empty license info list and without the needs-attention flag.
        /// </summary>
        public WizardController(IList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, Client client, SourceOfActivation sourceOfActivation)
            : this(checkoutRequests, customInfo, client, sourceOfActivation, new List<WizardLicenseInfo>(), false)
        {
        }

        public WizardController(IList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, Client client, SourceOfActivation sourceOfActivation, IList<WizardLicenseInfo> wizardLicenseInfos, bool needsAttention)
        {
            // A null client is replaced by one created for the localizer's locale, and
            // CheckoutResults is then taken from whichever client is used. A null license list
            // becomes an empty list.
            CheckoutRequests = checkoutRequests;
            CustomInfo = customInfo;
            Client = client ?? Client.CreateClient(Localizer.Locale);
            SourceOfActivation = sourceOfActivation;
            CheckoutResults = Client.CheckoutResults;
            WizardLicenseInfos = wizardLicenseInfos ?? new List<WizardLicenseInfo>();
            NeedsAttention = needsAttention;
            // Computed once from the initial license infos, so later replacements of
            // WizardLicenseInfos do not change it.
            HardwareChanged = WizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.HasHardwareChanged);
            
            // The first view is built only when the form is shown, through WizardShown and
            // InitializeView.
            Shown += new EventHandler(WizardShown);
            // Connectivity is checked only here; the warning label, login control, Back and
            // StartExtendedDemo all rely on this cached value.
            IsConnectedToInternet = LicensingEngine.IsConnectedToInternet();
        }

        public event EventHandler UserAccountLogout;

        /// <summary>
        /// A cached value for whether the PC running the licensing wizard was connected to the Internet
        /// as the licensing wizard was created.
        /// </summary>
        public bool IsConnectedToInternet { get; private set; }
        /// <summary>
        /// Results obtained from the checkout request.
        /// </summary>
        public CheckoutResults CheckoutResults { get; set; }
        /// <summary>
        /// Set by ComputeWizardActionForEvaluation and read by ShowWizardDialog after the form
        /// closes.
        /// </summary>
        public WizardAction WizardAction { get; set; }
        public Client Client { get; private set; }
        public IList<CheckoutRequest> CheckoutRequests { get; private set; }
        public CustomWizardInfo CustomInfo { get; private set; }
        /// <summary>
        /// Set only in InitializeView, in AutoActivate mode, when both checkout requests and
        /// results exist; IsDemoAvailable reads it without a null check.
        /// </summary>
        public DemoInfo DemoInfo { get; private set; }
        public bool NeedsAttention { get; private set; }
        public bool HardwareChanged { get; private set; }
        /// <summary>
        /// Filled together with DemoInfo in InitializeView; StartInitialDemo and StartExtendedDemo
        /// look requests up in it, so it must be set before they run.
        /// </summary>
        public Dictionary<CheckoutRequest, DemoInfo> RequestDemoInfoMapping { get; private set; }
        /// <summary>
        /// Maps the concrete type of currentView back to a View value. It returns null when no view
        /// exists yet or when the login or registration view is current. LaunchHelp uses it.
        /// </summary>
        public View? CurrentViewType
        {
            get
            {
                if (currentView is WizardEmbWelcomeView)
                {
                    return View.WelcomeScreen;
                }
                else if (currentView is WizardEmbEnterSerialNumbers)
                {
                    return View.EnterSerialNumbers;
                }
                else if (currentView is WizardEmbWaitingScreen)
                {
                    return View.WaitingScreen;
                }
                else if (currentView is WizardEmbActivationResults)
                {
                    return View.ActivationResults;
                }
                else if (currentView is WizardEmbActivationCodes)
                {
                    return View.EnterActivationCodes;
                }
                else if (currentView is WizardEmbNeedsAttention)
                {
                    return View.NeedsAttention;
                }
                else return null;
            }
        }
        /// <summary>
        /// Stack enumeration starts at the top, so First returns the view Back would show next
        /// without popping it.
        /// </summary>
        public WizardEmbView PreviousView
        {
            get
            {
                if (previousViews.Any())
                {
                    return previousViews.First();
                }
                return null;
            }
        }
        public IList<WizardLicenseInfo> WizardLicenseInfos { get; internal set; }
        /// <summary>
        /// Records which source last filled WizardLicenseInfos: false after the request-based
        /// update and true after the all-activatable update. The serial-number view uses it to
        /// refresh from the same source.
        /// </summary>
        public bool AllActivatableLocalLicenses { get; private set; }

        /// <summary>
        /// When true, activation uses TypeOfActivation.EvalExtension, ApplyCodes sends the extended
        /// evaluation codes, and LaunchHelp opens the evaluation help page.
        /// </summary>
        public bool IsExtendingEvaluation { get; set; }

        internal UserInfo UserInfo { get; private set; }
        private ActivationResult ActivationResult { get; set; }
        private SourceOfActivation SourceOfActivation { get; set; }
        /// <summary>
        /// The extension flag is checked first, then ExtendedEvaluation mode gives Automatic.
        /// Otherwise the count of license infos decides: 3 infos give Bundle, while 1 or 0 give
        /// Standard.
        /// </summary>
        private TypeOfActivation TypeOfActivation
        {
            get
            {
                if (IsExtendingEvaluation)
                {
                    return TypeOfActivation.EvalExtension;
                }
                CustomWizardInfo customInfo = CustomInfo;
                switch (customInfo.WizardMode)
                {
                    case WizardMode.ExtendedEvaluation:
                        return TypeOfActivation.Automatic;
                    default:
                        if (WizardLicenseInfos.Count > 1)
                        {
                            return TypeOfActivation.Bundle;
                        }
                        else
                        {
                            return TypeOfActivation.Standard;
                        }
                }
            }
        }

        /// <summary>
        /// Returns int.MinValue and logs when values is null or empty. For example, {3, 7, 2} gives
        /// 7 and an empty sequence gives int.MinValue.
        /// </summary>
        public static int MaxInt(IEnumerable<int> values)
        {
            int maxInt = int.MinValue;
            if (values != null && values.Any())
            {
                maxInt = values.Max();
            }
            else
            {
                Logger.LogException("Exception caught in Wizard Controller when trying to find max integer.");
            }
            return maxInt;
        }

        /// <summary>
        /// Pushes the current view and shows the login screen, then calls the service's LogIn. On
        /// success it copies the user info, shows the email and hides the warning. Back then
        /// returns to the stored view. The result is the service's current logged-in state, not
        /// LogIn's return value.
        /// </summary>
        public bool HandleUserLogin()
        {
            NewView(View.UAULoginScreen, true);
            var loginSuccessful = userAccountService.LogIn();

            if (loginSuccessful)
            {
                UserInfo = userAccountService.CurrentUserInfo;
                LblLoginText = UserInfo.EmailAddress;
                ShowWarningLabel(WarningLabelType.DoNotShowLabel);
            }

            // Runs whether or not login succeeded, so the caller always ends up on the view that
            // was current before the login screen.
            Back();

            return userAccountService.UserLoggedIn;
        }

        public bool IsUserLoggedIn()
        {
            return userAccountService.UserLoggedIn;
        }

        /// <summary>
        /// Disposes every stored view before emptying the stack; the current view is not touched.
        /// </summary>
        public void ClearPreviousViews()
        {
            foreach (WizardEmbView previousView in previousViews)
            {
                previousView.Dispose();
            }
            previousViews.Clear();
        }

        /// <summary>
        /// Swaps in a new view built for viewType. The old view is pushed first when storeCurrent
        /// is set and the old view is not transient. If building fails, the error is logged, any
        /// partly built view is disposed, drawing and cursor are restored, and the old view stays
        /// current. On success the old view is hidden and the new one shown. The old view is
        /// disposed only when it was not meant to be stored.
        /// </summary>
        public void NewView(View viewType, bool storeCurrent)
        {
            var oldView = currentView;
            // The wait cursor and suspended drawing cover the whole swap; both the failure path
            // and the success path restore them.
            Cursor = Cursors.WaitCursor;
            SuspendDrawingContent();
            if (currentView != null && !currentView.IsTransient && storeCurrent)
            {
                previousViews.Push(currentView);
            }

            WizardEmbView newView = null;
            // The login control stays visible unless the waiting, login or registration view is
            // chosen below.
            bool showLogIn = true;
            try
            {
                switch (viewType)
                {
                    case View.WelcomeScreen:
                        {
                            SetWizardTitleToApplicationName(true);
                            newView = new WizardEmbWelcomeView(this, PnlContent);
                            break;
                        }
                    case View.EnterSerialNumbers:
                        {

                            // Refreshes the list from the same source that last filled it, leaving
                            // out already activated licenses. The title uses the product name only
                            // for request-based lists.
                            if (AllActivatableLocalLicenses)
                            {
                                SetWizardTitleToApplicationName(false);
                                UpdateLicenseInformationBasedOnAllActivatableLicenses(false);
                            }
                            else
                            {
                                SetWizardTitleToApplicationName(true);
                                UpdateLicenseInformationBasedOnRequests(false);
                            }
                            newView = new WizardEmbEnterSerialNumbers(this, PnlContent);
                            break;
                        }
                    case View.WaitingScreen:
                        {
                            newView = new WizardEmbWaitingScreen(this, PnlContent);
                            showLogIn = false;
                            break;
                        }
                    case View.ActivationResults:
                        {
                            newView = new WizardEmbActivationResults(this, PnlContent);
                            break;
                        }
                    case View.EnterActivationCodes:
                        {
                            newView = new WizardEmbActivationCodes(this, PnlContent);
                            break;
                        }
                    case View.NeedsAttention:
                        {
                            // only update wizard license infos if none are known yet.
                            if (!WizardLicenseInfos.Any())
                            {
                                // With no checkout requests, the list falls back to all
                                // activatable local licenses; both branches keep activated
                                // licenses so the view can list them.
                                if (CheckoutRequests.Any())
                                {
                                    UpdateLicenseInformationBasedOnRequests(true);
                                }
                                else
                                {
                                    UpdateLicenseInformationBasedOnAllActivatableLicenses(true);
                                }
                            }
                            newView = new WizardEmbNeedsAttention(this, PnlContent);
                            break;
                        }
                    case View.UAULoginScreen:
                        {
                            newView = new WizardEmbUAULoginScreen(this, PnlContent);
                            showLogIn = false;
                            break;
                        }
                    case View.Registration:
                        {
                            newView = new WizardEmbRegistration(this, PnlContent);
                            showLogIn = false;
                            break;
                        }
                    default:
                        {
                            // The catch below catches this exception, so an unknown view type is
                            // only logged and the current view is kept.
                            throw new ArgumentException("View type not valid.");
                        }
                }
            }
            catch (Exception e)
            {
                Logger.LogException("Error trying to create new embedded view for Wizard. Details: {0}", e);
                if (newView != null)
                {
                    newView.Dispose();
                }
                ResumeDrawingContent();
                Cursor = Cursors.Default;
                return;
            }

            // Login control visibility is set before the old view is hidden and the new one shown.
            ShowLogIn(showLogIn);

            if (currentView != null)
            {
                currentView.Hide();
            }

            currentView = newView;
            // Recomputed after currentView is reassigned, because UseHalfCoverBackgroundImage
            // reads currentView.
            UseHalfCover = UseHalfCoverBackgroundImage();
            currentView.Show();
            ResumeDrawingContent();
            Cursor = Cursors.Default;
            // A view that was not stored is no longer referenced anywhere, so it is disposed after
            // its replacement is shown.
            if (!storeCurrent)
            {
                oldView?.Dispose();
            }
        }

        /// <summary>
        /// With an empty stack it returns without changes, asserting unless the mode is Deactivate.
        /// A stored serial-number view is skipped while offline or logged out. For example, with a
        /// stack of Serial over Welcome while offline, Serial is popped and disposed and Back
        /// recurses to show Welcome. If Serial was the only entry, it is discarded and the current
        /// view stays.
        /// </summary>
        public void Back()
        {
            if (!previousViews.Any())
            {
                if (CustomInfo.WizardMode != WizardMode.Deactivate)
                {
                    Logger.AssertMessage("Trying to go back in the Wizard when there isn't anything to go back to.");
                }
                return;
            }

            if (PreviousView is WizardEmbEnterSerialNumbers && (!IsConnectedToInternet || !IsUserLoggedIn()))
            {
                previousViews.Pop()?.Dispose();

                if (previousViews.Any())
                {
                    Back();
                }

                return;
            }

            // The view being left is hidden but neither stored nor disposed here.
            Cursor = Cursors.WaitCursor;
            var backView = previousViews.Pop();
            // Unlike NewView, Back always shows the login control, whatever view it returns to.
            ShowLogIn(true);
            currentView.Hide();
            currentView = backView;
            UseHalfCover = UseHalfCoverBackgroundImage();
            currentView.Show();
            Cursor = Cursors.Default;
        }

        public void WizardClose()
        {
            FrmClose();
        }

        /// <summary>
        /// Offline takes priority over not being logged in, and the login state is checked only
        /// when forceUserLogin is set; otherwise the label is hidden.
        /// </summary>
        public void UpdateWarningLabel(bool forceUserLogin)
        {
            if (!IsConnectedToInternet)
            {
                ShowWarningLabel(WarningLabelType.NoInternet);
                return;
            }

            if (forceUserLogin && !userAccountService.UserLoggedIn)
            {
                ShowWarningLabel(WarningLabelType.UserNotLoggedIn);
                return;
            }

            ShowWarningLabel(WarningLabelType.DoNotShowLabel);
        }

        /// <summary>
        /// The login control can only be used when the cached connectivity check succeeded.
        /// </summary>
        public void UpdateLogInControlStatus()
        {
            if (!IsConnectedToInternet)
            {
                DisableLogInControl();
                return;
            }

            EnableLogInControl();
        }

        /// <summary>
        /// The engine returns license infos for the given evaluation requests. They are wrapped and
        /// merged through UpdateWizardLicenseInfos, so serial numbers entered earlier carry over.
        /// </summary>
        public void UpdateWizardInfoForEvaluation(IList<CheckoutRequest> requests, bool exactVersionMatch)
        {
            var newWizardLicenseInfos = LicensingEngine.GetLicenseInfosForEvaluation(requests, exactVersionMatch).Select(licenseInfo => new WizardLicenseInfo(licenseInfo)).ToList();
            UpdateWizardLicenseInfos(newWizardLicenseInfos);
        }

        /// <summary>
        /// Builds license infos for the checkout requests. Without includeActivatedLicenses, only
        /// infos marked activatable are kept. The result is merged so earlier serial numbers
        /// survive, and the list is marked as request-based.
        /// </summary>
        public void UpdateLicenseInformationBasedOnRequests(bool includeActivatedLicenses)
        {
            List<WizardLicenseInfo> newWizardLicenseInfos = LicensingEngine.GetLicenseInfosFromCheckoutRequests(CheckoutRequests, CheckoutResults, includeActivatedLicenses)
                .Select(licenseInfo => new WizardLicenseInfo(licenseInfo)).ToList();

            List<WizardLicenseInfo> licensesNeedingAttention;
            if (!includeActivatedLicenses)
            {
                licensesNeedingAttention = newWizardLicenseInfos.Where(licenseInfo => licenseInfo.IsActivatable).ToList();
            }
            else
            {
                licensesNeedingAttention = newWizardLicenseInfos;
            }

            UpdateWizardLicenseInfos(licensesNeedingAttention);
            AllActivatableLocalLicenses = false;
        }

        /// <summary>
        /// Same steps as the request-based update, but the engine lists every activatable local
        /// license, and the list is marked as coming from that source.
        /// </summary>
        public void UpdateLicenseInformationBasedOnAllActivatableLicenses(bool includeActivatedLicenses)
        {
            List<WizardLicenseInfo> newWizardLicenseInfos = LicensingEngine.GetLicenseInfosFromAllActivatableLicenses(includeActivatedLicenses)
                .Select(licenseInfo => new WizardLicenseInfo(licenseInfo)).ToList();

            List<WizardLicenseInfo> licensesNeedingAttention;
            if (!includeActivatedLicenses)
            {
                licensesNeedingAttention = newWizardLicenseInfos.Where(licenseInfo => licenseInfo.IsActivatable).ToList();
            }
            else
            {
                licensesNeedingAttention = newWizardLicenseInfos;
            }

            UpdateWizardLicenseInfos(licensesNeedingAttention);
            AllActivatableLocalLicenses = true;
        }

        /// <summary>
        /// Shows the waiting screen first. It then builds one activation request from the current
        /// UserInfo, each info's PackageActivationRequest and the extension flag. It subscribes to
        /// completion and completing before starting. Results arrive in AsyncActivationHandler. If
        /// setup throws, the error is logged and the waiting screen stops its waiting phase.
        /// </summary>
        public void ActivateLicenseInfoAsync(bool storeCurrentView)
        {
            NewView(View.WaitingScreen, storeCurrentView);

            try
            {
                ActivationRequest request = new ActivationRequest(UserInfo, WizardLicenseInfos.Select(info => info.PackageActivationRequest), IsExtendingEvaluation);
                asyncActivationHandler = AsyncActivationHandlerProvider.CreateAsyncActivationHandler(request, SourceOfActivation, TypeOfActivation, false);
                asyncActivationHandler.ActivationCompleted += AsyncActivationHandler;
                asyncActivationHandler.ActivationCompleting += DisableActivationCancellation;
                asyncActivationHandler.InitiateActivationAsync();
            }
            catch (Exception e)
            {
                Logger.LogException("Error setting up async activation handler. Details: {0}", e);
                if (currentView is WizardEmbWaitingScreen)
                {
                    ((WizardEmbWaitingScreen)currentView).StopWaitingPhase();
                }
            }
        }

        /// <summary>
        /// Needs a handler from an earlier ActivateLicenseInfoAsync call.
        /// </summary>
        public void CancelActivation()
        {
            asyncActivationHandler.CancelActivation();
        }

        /// <summary>
        /// Works on a copy and assigns it only when the removal succeeds, so on an exception the
        /// list is left as it was.
        /// </summary>
        public void RemoveActivatedFromLicenseInfo()
        {
            try
            {
                List<WizardLicenseInfo> remainingLicenseInfos = WizardLicenseInfos.ToList();
                remainingLicenseInfos.RemoveAll(wizardLicenseInfo => wizardLicenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.Succeeded);
                WizardLicenseInfos = remainingLicenseInfos;
            }
            catch (Exception e)
            {
                Logger.LogException("Error removing already activated requests from activation request list. Details: {0}", e);
            }
        }

        /// <summary>
        /// Sends the extended evaluation codes when extending and the activation codes otherwise.
        /// Each result pairs a license info with a status that is mapped onto the package status;
        /// unmapped statuses leave the info's default. The license list is replaced, not merged,
        /// before the results view is pushed.
        /// </summary>
        public void ApplyCodes()
        {
            Cursor = Cursors.WaitCursor;
            var newWizardLicenseInfos = new List<WizardLicenseInfo>();
            var licenseCodeResults = LicensingEngine.ApplyActivationCodes(IsExtendingEvaluation ? EnteredExtendedEvaluationCodes : EnteredActivationCodes, SourceOfActivation, TypeOfActivation);
            foreach (var licenseCodeResult in licenseCodeResults)
            {
                var newWizardLicenseInfo = new WizardLicenseInfo(licenseCodeResult.Item1);
                switch (licenseCodeResult.Item2)
                {
                    case ApplyActivationCodeStatus.Succeeded:
                        newWizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.Succeeded;
                        break;
                    case ApplyActivationCodeStatus.CodeDoesNotContainLicense:
                        newWizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.CodeDoesNotContainLicense;
                        break;
                    case ApplyActivationCodeStatus.ExtensionCannotBeAppliedToLicense:
                        newWizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.CodeDoesNotExtendLicense;
                        break;
                    case ApplyActivationCodeStatus.CodeIsNotApplicable:
                        newWizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.CodeNotApplicable;
                        break;
                    case ApplyActivationCodeStatus.LicenseAlreadyActivated:
                        newWizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.LicenseAlreadyActivated;
                        break;
                }
                newWizardLicenseInfos.Add(newWizardLicenseInfo);
            }
            WizardLicenseInfos = newWizardLicenseInfos;
            // NewView resets the cursor to the default once the results view is shown.
            Cursor = Cursors.WaitCursor;
            NewView(View.ActivationResults, true);
        }

        /// <summary>
        /// Does nothing when no license infos are known; otherwise the engine receives each info's
        /// package activation request.
        /// </summary>
        public void AddSerialNumbersFromDatastore()
        {
            if (WizardLicenseInfos.Any())
            {
                LicensingEngine.AddSerialNumbersFromDatastore(WizardLicenseInfos.Select(wizardLicenseInfos => wizardLicenseInfos.PackageActivationRequest));
            }
        }

        /// <summary>
        /// The default title is the localized "Global.NI" string. It becomes the product's display
        /// name only when useAppName is set and a product name exists. A trimmed title that
        /// contains a space uses the multiple-words format; a single word uses the one-word format.
        /// </summary>
        public void SetWizardTitleToApplicationName(bool useAppName)
        {
            string wizardTitleText = Localizer.GetString("Global.NI");
            if (useAppName)
            {
                if (!string.IsNullOrEmpty(CustomInfo.ProductName))
                {
                    wizardTitleText = LicensingEngine.GetDisplayNameFromProductInfo(CustomInfo.ProductName, CustomInfo.ProductVersion);
                }
            }

            if (wizardTitleText.Trim().Contains(" "))
            {
                LblTitleText = Localizer.GetFormattedString("WizardFrmMain.MultipleWordsTitle", wizardTitleText);
            }
            else
            {
                LblTitleText = Localizer.GetFormattedString("WizardFrmMain.OneWordTitle", wizardTitleText);
            }
        }

        /// <summary>
        /// Checks out all requests in the configured demo start mode. It collects demo requests
        /// that came back PartiallyLicensed and whose demo info offers an extended evaluation. If
        /// any exist, a confirmation lists their names, and Yes hands over to StartExtendedDemo.
        /// Otherwise the wizard action is computed and the form closes. RequestDemoInfoMapping must
        /// already be set.
        /// </summary>
        public void StartInitialDemo()
        {
            CheckoutResults results = Client.Checkout(CheckoutRequests, CustomInfo.DemoStartMode);
            List<CheckoutRequest> evaluationRequestsNeedingAttention = new List<CheckoutRequest>();
            foreach (CheckoutRequest checkoutRequest in CheckoutRequests.Where(request => request.RequestType == RequestType.DemoRequest && results.GetStatus(request) == CheckoutStatus.PartiallyLicensed))
            {
                if (RequestDemoInfoMapping.TryGetValue(checkoutRequest, out DemoInfo demoInfo))
                {
                    if (demoInfo.Extended.Available)
                    {
                        evaluationRequestsNeedingAttention.Add(checkoutRequest);
                    }
                }
            }

            if (evaluationRequestsNeedingAttention.Any())
            {
                // An exact version match is asked for only when the demo start mode is Extended.
                UpdateWizardInfoForEvaluation(evaluationRequestsNeedingAttention, CustomInfo.DemoStartMode == DemoStartMode.Extended);
                using (var evaluationPopup = new WizardPopupConfirmationDialog(Localizer.GetString("Global.EvaluationExtension"), Localizer.GetString("WizardEmbNeedsAttention.EvaluationExtensionConfirmation"), WizardLicenseInfos.Select(licenseInfos => licenseInfos.LicenseDisplayName).ToList()))
                {
                    if (PopupManager.ShowModally(this, evaluationPopup) == DialogResult.Yes)
                    {
                        StartExtendedDemo();
                        return;
                    }
                }
            }

            ComputeWizardActionForEvaluation(false);
            Close();
        }

        /// <summary>
        /// Outside Deactivate mode it sorts demo requests. Those with an initial demo available,
        /// not started and no extension are checked out now; those with an unstarted extension are
        /// queued for extension. Deactivate mode, or any queued request, starts the extension flow:
        /// activation codes when offline or when login fails, online activation otherwise. With
        /// nothing to extend, the action is computed and the form closes.
        /// </summary>
        public void StartExtendedDemo()
        {
            var initialAlreadyStartedOrUnavailableRequests = new List<CheckoutRequest>();
            var extendedRequestsToActivate = new List<CheckoutRequest>();

            if (CustomInfo.WizardMode != WizardMode.Deactivate)
            {
                foreach (CheckoutRequest checkoutRequest in CheckoutRequests.Where(request => request.RequestType == RequestType.DemoRequest))
                {
                    if (RequestDemoInfoMapping.TryGetValue(checkoutRequest, out DemoInfo demoInfo))
                    {
                        if (demoInfo.Initial.Available && !demoInfo.Initial.Started && !demoInfo.Extended.Available)
                        {
                            initialAlreadyStartedOrUnavailableRequests.Add(checkoutRequest);
                            continue;
                        }
                        if (demoInfo.Extended.Available && !demoInfo.Extended.Started)
                        {
                            extendedRequestsToActivate.Add(checkoutRequest);
                        }
                    }
                }

                if (initialAlreadyStartedOrUnavailableRequests.Any())
                {
                    Client.Checkout(initialAlreadyStartedOrUnavailableRequests, CustomInfo.DemoStartMode);
                }
            }

            if (CustomInfo.WizardMode == WizardMode.Deactivate || extendedRequestsToActivate.Any())
            {
                IsExtendingEvaluation = true;

                if (!IsConnectedToInternet)
                {
                    NewView(View.EnterActivationCodes, true);
                    return;
                }

                try
                {
                    // Short-circuit evaluation shows the login screen only when no user is logged
                    // in yet.
                    if ((IsUserLoggedIn() || HandleUserLogin()))
                    {
                        // Deactivate mode extends every checkout request; other modes extend only
                        // the queued ones.
                        IList<CheckoutRequest> requests = CustomInfo.WizardMode != WizardMode.Deactivate ? extendedRequestsToActivate : CheckoutRequests;
                        UpdateWizardInfoForEvaluation(requests, CustomInfo.DemoStartMode == DemoStartMode.Extended);
                        ActivateLicenseInfoAsync(true);

                    }
                    else
                    {
                        NewView(WizardController.View.EnterActivationCodes, true);
                    }
                }
                catch (Exception e)
                {
                    // The failure is only logged, so the wizard stays on whatever view is current.
                    Logger.LogException("Exception trying to Extend evaluation. Details: {0}", e);
                }

            }
            else
            {
                ComputeWizardActionForEvaluation(true);
                Close();
            }
        }

        /// <summary>
        /// ShowDialog blocks until the form closes. Only the Activate action returns the checkout
        /// requests with the stored activation result; every other action returns just the action.
        /// </summary>
        internal WizardResponse ShowWizardDialog()
        {
            ShowDialog();
            if (WizardAction == WizardAction.Activate)
            {
                return new WizardResponse(CheckoutRequests, ActivationResult);
            }
            return new WizardResponse(WizardAction);
        }

        /// <summary>
        /// The main help page is the default. The results and code-entry views switch to the
        /// evaluation or activation page depending on the extension flag, and the serial-number
        /// view always uses the activation page.
        /// </summary>
        protected override void LaunchHelp()
        {
            string page = "/html/mainhelp2.htm";
            View? currentView = CurrentViewType;
            if (currentView != null)
            {
                switch (currentView.Value)
                {
                    case View.ActivationResults:
                    case View.EnterActivationCodes:
                        page = IsExtendingEvaluation ? "/html/eval.html" : "/html/activating.html";
                        break;
                    case View.EnterSerialNumbers:
                        page = "/html/activating.html";
                        break;
                }
            }
            HelpDialog.LaunchHelp(this, page);
        }

        /// <summary>
        /// Copies the logged-in user's info and email, or clears UserInfo. It then sets the title
        /// and replaces the background only when the product supplies a different image. The
        /// warning label is updated without forcing login.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (userAccountService.UserLoggedIn)
            {
                UserInfo = userAccountService.CurrentUserInfo;
                LblLoginText = UserInfo.EmailAddress;
            }
            else
            {
                UserInfo = null;
            }

            SetWizardTitleToApplicationName(true);
            var maybeBackgroundImage = LicensingEngine.GetBackgroundImageFromProductInfo(CustomInfo.ProductName, CustomInfo.ProductVersion);
            if (maybeBackgroundImage != null && Background != maybeBackgroundImage)
            {
                Background = maybeBackgroundImage;
            }

            UpdateWarningLabel(false);
            UpdateLogInControlStatus();
        }

        /// <summary>
        /// When showing, the label is refreshed to the user's email if it differs. When no user is
        /// logged in, the label is cleared regardless of show.
        /// </summary>
        protected override void ShowLogIn(bool show)
        {
            if (show && IsUserLoggedIn() && !LblLoginText.Equals(UserInfo.EmailAddress))
            {
                LblLoginText = UserInfo.EmailAddress;
            }
            else if (!IsUserLoggedIn())
            {
                LblLoginText = null;
            }
            base.ShowLogIn(show);
        }

        /// <summary>
        /// Disposes the current view and every stored view before the base form closes.
        /// </summary>
        protected override void FrmClose()
        {
            currentView.Dispose();
            ClearPreviousViews();
            base.FrmClose();
        }

        /// <summary>
        /// A logged-in user gets the logout button; otherwise the full login flow runs.
        /// </summary>
        protected override void LblLogin_Click(object sender, EventArgs e)
        {
            if (IsUserLoggedIn())
            {
                ShowLogoutButton();
            }
            else
            {
                HandleUserLogin();
            }
        }

        /// <summary>
        /// Clears local user state before the base handler runs, then raises UserAccountLogout with
        /// the original sender and arguments.
        /// </summary>
        protected override void BtnLogout_Click(object sender, EventArgs e)
        {
            userAccountService.LogOut();
            UserInfo = null;
            LblLoginText = null;
            base.BtnLogout_Click(sender, e);
            this.UserAccountLogout?.Invoke(sender, e);
        }

        /// <summary>
        /// In AutoActivate mode, demo days and the per-request demo mapping are computed first,
        /// when requests and results exist. Then, in order: changed hardware opens NeedsAttention,
        /// and so does NeedsAttention in AutoActivate. AutoActivate otherwise opens Welcome and
        /// Deactivate starts the extension flow. ManualActivate loads request-based licenses and
        /// other modes load all activatable ones before the serial-number view.
        /// </summary>
        private void InitializeView()
        {
            if (CheckoutRequests != null &&CheckoutResults != null)
            {
                if (CustomInfo.WizardMode == WizardMode.AutoActivate)
                {
                    Dictionary<CheckoutRequest, DemoInfo> requestDemoInfoMapping;
                    DemoInfo = LicensingEngine.CalculateDemoDays(CheckoutRequests, CustomInfo.DemoStartMode, out requestDemoInfoMapping);
                    RequestDemoInfoMapping = requestDemoInfoMapping;
                }
            }
            if (HardwareChanged)
            {
                NewView(View.NeedsAttention, true);
                return;
            }
            if (NeedsAttention)
            {
                if (CustomInfo.WizardMode == WizardMode.AutoActivate)
                {
                    NewView(View.NeedsAttention, true);
                    return;
                }
            }
            if (CustomInfo.WizardMode == WizardMode.AutoActivate)
            {
                NewView(View.WelcomeScreen, true);
                return;
            }

            if (CustomInfo.WizardMode == WizardMode.Deactivate)
            {
                StartExtendedDemo();
                return;
            }

            if (CustomInfo.WizardMode == WizardMode.ManualActivate)
            {
                UpdateLicenseInformationBasedOnRequests(false);
            }
            else
            {
                UpdateLicenseInformationBasedOnAllActivatableLicenses(false);
            }
            NewView(View.EnterSerialNumbers, true);
        }

        /// <summary>
        /// Only the welcome view uses the half-cover background.
        /// </summary>
        private bool UseHalfCoverBackgroundImage()
        {
            return currentView is WizardEmbWelcomeView;
        }

        /// <summary>
        /// Keeps serial numbers across refreshes. Each new info takes the serial of an existing
        /// info with the same package name and version, a non-empty serial and no successful
        /// activation. For example, an existing failed PkgA 1.0 with serial X gives a new PkgA 1.0
        /// serial X. The list is then replaced. On an exception the old list stays assigned.
        /// </summary>
        private void UpdateWizardLicenseInfos(IList<WizardLicenseInfo> newWizardLicenseInfos)
        {
            try
            {
                foreach (var newWizardLicenseInfo in newWizardLicenseInfos)
                {
                    if (newWizardLicenseInfo.PackageActivationRequest != null)
                    {
                        var equivalentLicenseInfo = WizardLicenseInfos.FirstOrDefault(wizardLicenseInfo => wizardLicenseInfo.PackageActivationRequest != null
                         && wizardLicenseInfo.PackageActivationRequest.PackageName == newWizardLicenseInfo.PackageActivationRequest.PackageName
                         && wizardLicenseInfo.PackageActivationRequest.PackageVersion == newWizardLicenseInfo.PackageActivationRequest.PackageVersion
                         && !string.IsNullOrEmpty(wizardLicenseInfo.PackageActivationRequest.SerialNumber)
                         && wizardLicenseInfo.PackageActivationResultStatus != PackageActivationResultStatus.Succeeded); // latter two cases need to come after equivalency case since necessary properties of packages would be null.

                        if (equivalentLicenseInfo != null)
                        {
                            newWizardLicenseInfo.PackageActivationRequest.SerialNumber = equivalentLicenseInfo.PackageActivationRequest.SerialNumber;
                        }
                    }
                }

                WizardLicenseInfos = newWizardLicenseInfos;
            }
            catch(Exception e)
            {
                Logger.LogException("Error updating Licensing Wizard's activation list. Details: {0}", e);
            }
        }

        /// <summary>
        /// True when the initial demo is available and not expired. Otherwise the extended demo is
        /// checked the same way, then the full demo. For example, an expired initial demo, no
        /// extension and an unexpired full demo give true.
        /// </summary>
        private bool IsDemoAvailable()
        {
            if (!DemoInfo.Initial.Available || DemoInfo.Initial.Expired)
            {
                if (!DemoInfo.Extended.Available || DemoInfo.Extended.Expired)
                {
                    if (DemoInfo.Full.Available)
                    {
                        return !DemoInfo.Full.Expired;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts from Evaluate and checks out the first demo request on its own. Available gives
        /// CheckoutNormally, NotLicensed gives Deny when extending or Purchase otherwise, and any
        /// other status keeps Evaluate. Without a demo request the action stays Evaluate.
        /// </summary>
        private void ComputeWizardActionForEvaluation(bool isExtendingEvaluation)
        {
            WizardAction = WizardAction.Evaluate;
            CheckoutRequest checkoutRequest = CheckoutRequests.FirstOrDefault(checkoutRequest => checkoutRequest.RequestType == RequestType.DemoRequest);
            if (checkoutRequest != default(CheckoutRequest))
            {
                CheckoutResults evaluationResults = Client.Checkout(new CheckoutRequest[] { checkoutRequest }, CustomInfo.DemoStartMode);
                CheckoutStatus checkoutStatus = evaluationResults.GetStatus(checkoutRequest);
                if (checkoutStatus == CheckoutStatus.Available)
                {
                    WizardAction = WizardAction.CheckoutNormally;
                }
                else if (checkoutStatus == CheckoutStatus.NotLicensed)
                {
                    WizardAction = isExtendingEvaluation ? WizardAction.Deny : WizardAction.Purchase;
                }
            }
        }

        /// <summary>
        /// Shown is raised when the form is first displayed, so the opening view is chosen then.
        /// </summary>
        private void WizardShown(object sender, EventArgs e)
        {
            InitializeView();
        }

        /// <summary>
        /// Disposes the finished handler and stores the result. Unless activation failed, each
        /// package result's status is copied onto the license info with the same package name and
        /// version, using a copy of the list. The results view is then pushed. On failure, only the
        /// waiting screen's waiting phase is stopped.
        /// </summary>
        private void AsyncActivationHandler(object sender, ActivationCompletedEventArgs args)
        {
            asyncActivationHandler.Dispose();
            ActivationResult = args.ActivationResult;
            if (ActivationResult.Status != ActivationResultStatus.Failed)
            {
                // A null package result list is treated as empty, so the results view still opens
                // with the statuses unchanged.
                IEnumerable<PackageActivationResult> packageActivationResults = args.ActivationResult.PackageActivationResults ?? Enumerable.Empty<PackageActivationResult>();
                List<WizardLicenseInfo> licenseInfosWithActivationInformation = WizardLicenseInfos.ToList();
                foreach (var packageActivationResult in packageActivationResults)
                {
                    int index = licenseInfosWithActivationInformation.FindIndex(info => info.PackageActivationRequest.PackageName == packageActivationResult.PackageActivationRequest.PackageName
                        && info.PackageActivationRequest.PackageVersion == packageActivationResult.PackageActivationRequest.PackageVersion);
                    licenseInfosWithActivationInformation[index].PackageActivationResultStatus = packageActivationResult.PackageActivationResultStatus;
                }
                WizardLicenseInfos = licenseInfosWithActivationInformation;
                NewView(View.ActivationResults, true);
            }
            else
            {
                var waitingScreenView = currentView as WizardEmbWaitingScreen;
                waitingScreenView?.StopWaitingPhase();
            }
        }

        /// <summary>
        /// Raised while activation is completing; it disables the cancel button only if the waiting
        /// screen is still the current view.
        /// </summary>
        private void DisableActivationCancellation(object sender, EventArgs e)
        {
            var waitingScreenView = currentView as WizardEmbWaitingScreen;
            waitingScreenView?.DisableCancelButton();
        }
    }
}
