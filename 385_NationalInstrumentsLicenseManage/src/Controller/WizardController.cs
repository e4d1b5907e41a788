using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Wizard;
using WizardLicenseInfo = NationalInstruments.LicenseManagement.UI.Common.WizardLicenseInfo;

namespace NationalInstruments.LicenseManagement.UI.Controller
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    internal sealed class WizardController : IWizardController, IDisposable, IActivationWaitingScreenController, IEnterCodesController, IConflictResolutionController
    {
        private readonly IUserAccountService userAccountService;

        public event EventHandler UserAccountLogout;

        private readonly Stack<WizardEmbView> previousViews = new Stack<WizardEmbView>();

        private WizardEmbView currentView;

        private CancellationTokenSource activationCancellationTokenSource;

        private bool isActivationCanceledByUser;

        private IWizardModel model;

        private IEnterCodesModel enterCodesModel;

        private IConflictResolutionModel conflictResolutionModel;

        private IActivationResultsModel activationResultsModel;

        private TaskCompletionSource<ConflictResolutionResult> resolveConflictTaskCompletionSource;

        private WizardFrmMain wizardContainer;

        public WizardController(CultureInfo locale, IWizardModel model)
        {
            Localizer.Locale = locale;
            this.model = model;
            CheckoutResults = Client.CheckoutResults;
            enterCodesModel = new EnterCodesModel();

            userAccountService = UserAccountServiceProvider.CreateUserAccountService();
            userAccountService.UserAccountLoggedIn += UserAccountService_UserAccountLoggedIn;
            userAccountService.UserAccountLoggedOut += UserAccountService_UserAccountLoggedOut;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected to internet.
        /// </summary>
        public bool IsConnectedToInternet
        {
            get { return model.IsConnectedToInternet; }
        }

        public CheckoutResults CheckoutResults { get; set; }

        public WizardAction WizardAction { get; set; }

        public Client Client
        {
            get { return model.Client; }
        }

        public IReadOnlyList<CheckoutRequest> CheckoutRequests
        {
            get { return model.CheckoutRequests; }
        }

        public CustomWizardInfo CustomWizardInfo
        {
            get { return model.CustomWizardInfo; }
        }

        /// <summary>
        /// Gets the previous view.
        /// </summary>
        /// <value>
        /// The previous view.
        /// </value>
        public WizardEmbView PreviousView
        {
            get
            {
                return previousViews.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the current view.
        /// </summary>
        /// <value>
        /// The current view.
        /// </value>
        public WizardEmbView CurrentView
        {
            get { return currentView; }
        }

        public IList<WizardLicenseInfo> WizardLicenseInfos
        {
            get { return model.WizardLicenseInfos; }
            set { model.WizardLicenseInfos = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [evaluation extension pending].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [evaluation extension started]; otherwise, <c>false</c>.
        /// </value>
        public bool IsExtendingEvaluation { get; set; }

        /// <summary>
        /// Gets the user info.
        /// </summary>
        /// <value>
        /// The user info.
        /// </value>
        public UserInfo UserInfo
        {
            get { return userAccountService.CurrentUserInfo; }
        }

        /// <summary>
        /// Gets a value indicating whether user is logged in.
        /// </summary>
        /// <value>
        /// <c>true</c> if user is logged in; otherwise, <c>false</c>.
        /// </value>
        public bool UserLoggedIn
        {
            get { return userAccountService.UserLoggedIn; }
        }

        /// <summary>
        /// Gets the activation timeout.
        /// </summary>
        /// <value>
        /// Timeout in milliseconds.
        /// </value>
        internal static int ActivationTimeOutInMilliseconds
        {
            get
            {
                // 2 minutes = 120000 ms.
                return (int)TimeSpan.FromMinutes(2D).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Gets or sets the activation result.
        /// </summary>
        /// <value>
        /// The activation result.
        /// </value>
        private ActivationResult ActivationResult { get; set; }

        /// <summary>
        /// Gets the type of the source of activation.
        /// </summary>
        /// <value>
        /// The type of the source of activation.
        /// </value>
        private SourceOfActivation SourceOfActivation
        {
            get { return model.SourceOfActivation; }
        }

        /// <summary>
        /// Gets the type of the type of activation.
        /// </summary>
        /// <value>
        /// The type of the type of activation.
        /// </value>
        private TypeOfActivation TypeOfActivation
        {
            get
            {
                // An evaluation extension takes precedence over the activation type implied by the
                // wizard mode.
                if (IsExtendingEvaluation)
                {
                    return TypeOfActivation.EvaluationExtension;
                }
                else
                {
                    switch (CustomWizardInfo.WizardMode)
                    {
                        case WizardMode.ActivateAll:
                            return TypeOfActivation.ActivateAll;
                        case WizardMode.Activation:
                        case WizardMode.NeedsAttention:
                        default:
                            return WizardLicenseInfos.Count > 1 ? TypeOfActivation.BundleActivation : TypeOfActivation.Normal;
                    }
                }
            }
        }
        /// <summary>
        /// The login screen is pushed with the current view kept, so the OnBack at the end returns
        /// to the view that was showing before the login, whatever the result.
        /// </summary>
        public bool HandleUserLogin()
        {
            NewView(View.UAULoginScreen, true);
            // The mouse capture is released first, probably because LogIn can block while its own
            // UI takes input.
            MouseClickHandler.ReleaseMouseCapture();
            bool loggedIn = userAccountService.LogIn();
            if (loggedIn)
            {
                wizardContainer.UpdateUserInfo();
            }

            // Stay on the login screen until the result of login scenario is decided
            OnBack();
            return loggedIn;
        }

        /// <summary>
        /// Handles user login for activation. If user is offline or user has chosen to login later, we fallback activation with
        /// serial numbers.
        /// </summary>
        public void HandleUserLoginForActivation()
        {
            // Serial number entry is the fallback when offline or when the login is declined. The
            // view that was showing is kept for Back only when online.
            if (IsConnectedToInternet == false || (UserLoggedIn == false && HandleUserLogin() == false))
            {
                OnEnterActivationCodes(IsConnectedToInternet);
            }
        }
        /// <summary>
        /// Disposes and clear previous views.
        /// </summary>
        public void ClearPreviousViews()
        {
            foreach (WizardEmbView view in previousViews)
            {
                view.Dispose();
            }

            previousViews.Clear();
        }

        /// <summary>
        /// Add new view and store current view.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <param name="storeCurrent">if set to <c>true</c> stores the current view in PreviousViews.</param>
        public void NewView(View viewType, bool storeCurrent)
        {
            // Add current view to previous views and store for 'back' operation
            if (currentView != null && currentView.IsTransient == false && storeCurrent)
            {
                previousViews.Push(currentView);
            }

            WizardEmbView newView = CreateView(viewType);

            // CreateView logs and returns null on failure. In that case the current view stays on
            // screen, but if storeCurrent was set it is also already on the back stack.
            if (newView == null)
            {
                return;
            }
            else
            {
                WizardEmbView oldView = currentView;
                currentView = newView;

                // The new view is shown before the old one is disposed, so the container never
                // shows a view that has been disposed.
                wizardContainer.SetupAndShowView(oldView, newView);

                // Dispose old view
                if (oldView != null)
                {
                    if (oldView.IsTransient || storeCurrent == false)
                    {
                        oldView.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can back].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can back]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBack()
        {
            return PreviousView != null;
        }

        /// <summary>
        /// Called when [back].
        /// </summary>
        public void OnBack()
        {
            try
            {
                // If there is no previous view, then return.
                if (previousViews.Any() == false)
                {
                    return;
                }
                else
                {
                    // We default to Add Codes screen when applying codes fails due to codes already added,
                    // but we then show the serial numbers screen if it was launched initially
                    if (PreviousView is WizardEmbEnterSerialNumbers)
                    {
                        // For a user only if the user has logged in else go back our dialog else stay back to the another previous view
                        if (IsConnectedToInternet == false || UserLoggedIn == false)
                        {
                            previousViews.Pop().Dispose();
                            OnBack();
                            return;
                        }
                    }

                    // Store the previous and current view the will become the current ones if we update
                    // navigate back
                    WizardEmbView newView = previousViews.Pop();
                    WizardEmbView oldView = currentView;
                    currentView = newView;

                    wizardContainer.SetupAndShowView(oldView, newView);

                    // Dispose the current one
                    oldView?.Dispose();
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to go back from the current dialog. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Called when [enter serial numbers].
        /// </summary>
        /// <param name="storeCurrentView">if set to <c>true</c> stores the current loaded view.</param>
        public void OnEnterSerialNumbers(bool storeCurrentView)
        {
            try
            {
                NewView(View.EnterSerialNumbers, storeCurrentView);
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to link to the Enter Serial Numbers dialog. Details: {0}", exception);
            }
        }

        public void OnEnterActivationCodes(bool storeCurrentView)
        {
            NewView(View.EnterCodes, storeCurrentView);
        }

        public void OnRegistration()
        {
            NewView(View.Registration, true);
        }

        public void ShowWarning(WizardFrmMain.WarningLabelType warningLabelType)
        {
            wizardContainer.ShowWarningLabel(warningLabelType);
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Preferred term")]
        public void UpdateWarning(bool forceUserLogin)
        {
            wizardContainer.UpdateWarningLabel(forceUserLogin);
        }

        /// <summary>
        /// Activates the license info.
        /// </summary>
        /// <param name="storeCurrentView">if set to <c>true</c> stores the current loaded view.</param>
        public async Task ActivateLicenseInfoAsync(bool storeCurrentView)
        {
            NewView(View.ActivationWaitingScreen, storeCurrentView);
            // The field and the local point at the same source; the field lets CancelActivation
            // reach it while the await is pending, and the using block disposes it through the
            // local. The field is reset to null afterwards so a later cancel does nothing.
            var taskCancellationSource = activationCancellationTokenSource = new CancellationTokenSource();

            using (taskCancellationSource)
            {
                try
                {
                    model.UpdatePackageActivationRequests(!IsExtendingEvaluation);
                    var request = ActivateAsync(ActivationHandlerProvider.CreateActivationHandler(), model.PackageActivationRequests, null);
                    ActivationResult = await request;
                    ShowActivationResults();
                }
                catch (OperationCanceledException)
                {
                    HandleActivationCancellation();

                    // A timeout only stops the waiting animation and leaves the waiting screen up;
                    // a user cancel goes on to the results view with a UserCanceled result.
                    if(isActivationCanceledByUser)
                    {
                        ShowActivationResults();
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogException("Error trying to activate asynchronously. Details: {0}", exception);
                    (currentView as WizardEmbWaitingScreen)?.StopWaitingPhase();
                }
            }

            // These resets run on every path out of the try, so the next activation starts with a
            // fresh cancel flag and no stale token source.
            isActivationCanceledByUser = false;
            activationCancellationTokenSource = null;
        }

        /// <summary>
        /// Activates the using entitlements.
        /// </summary>
        public async Task ActivateUsingEntitlementsAsync()
        {
            NewView(View.FetchingEntitlementWaitingScreen, true);
            var taskCancellationSource = activationCancellationTokenSource = new CancellationTokenSource();

            using (taskCancellationSource)
            {
                try
                {
                    model.UpdatePackageActivationRequests(false);
                    var request = ActivateAsync(ActivationHandlerProvider.CreateEntitlementHandler(), model.PackageActivationRequests, ResolveConflictsAsync);
                    
                    ActivationResult = await request;

                    // Only Success and Failure count as Activated, so ShowWizardDialog returns the
                    // activation result for them. Other statuses, such as a user cancel, leave
                    // WizardAction unchanged.
                    if(ActivationResult.Status == ActivationResultStatus.Success || ActivationResult.Status == ActivationResultStatus.Failure)
                    {
                        WizardAction = WizardAction.Activated;
                    }

                    if (ActivationResult.Status == ActivationResultStatus.Success)
                    {
                        OnLaunch();
                    }
                    else
                    {
                        // When some packages fail, their per-package statuses are written back
                        // before the serial number view, so that view can show which packages
                        // still need activation.
                        UpdateLicenseInfoPackageActivationResultStatus();
                        NewView(View.EnterSerialNumbers, true);
                    }
                }
                catch(OperationCanceledException)
                {
                    HandleActivationCancellation();
                }
                catch (Exception exception)
                {
                    Logger.LogException("Error trying to activate using entitlement asynchronously. Details: {0}", exception);
                    (currentView as WizardEmbWaitingScreen)?.StopWaitingPhase();
                }
            }

            isActivationCanceledByUser = false;
            activationCancellationTokenSource = null;
        }

        /// <summary>
        /// Performs an consecutive entitlement update.
        /// </summary>
        public async Task UpdateEntitlementsAsync()
        {
            NewView(View.EntitlementUpdateWaitingScreen, true);
            var taskCancellationSource = activationCancellationTokenSource = new CancellationTokenSource();

            using (taskCancellationSource)
            {
                try
                {
                    // The query is lazy, so WizardLicenseInfos is enumerated only when the handler
                    // reads the requests.
                    var packagesToUpdate = WizardLicenseInfos
                        .Where(wizardLicenseInfo => wizardLicenseInfo.IsEntitlementExpiring)
                        .Select(wizardLicenseInfo => wizardLicenseInfo.CreateEntitlementUpdateRequest());

                    var request = ActivateAsync(ActivationHandlerProvider.CreateEntitlementHandler(), packagesToUpdate, null);
                    ActivationResult = await request;
                    
                    // After a definite outcome, a new checkout without starting demos refreshes
                    // the license files and demo state before the Needs Attention check.
                    if (ActivationResult.Status == ActivationResultStatus.Success || ActivationResult.Status == ActivationResultStatus.Failure)
                    {
                        // Perform a checkout for updating license files
                        // Checkout again to update demo license info
                        model.Client.Checkout(model.CheckoutRequests, DemoStartMode.DoNotStartDemos);
                        model.UpdateLicenseInformationBasedOnRequests(true);
                    }

                    DoPostEntitlementUpdateInteraction();
                }
                catch (OperationCanceledException)
                {
                    HandleActivationCancellation();
                }
                catch (Exception exception)
                {
                    Logger.LogException("Error trying to update entitlements asynchronously. Details: {0}", exception);
                    (currentView as WizardEmbWaitingScreen)?.StopWaitingPhase();
                }
            }

            isActivationCanceledByUser = false;
            activationCancellationTokenSource = null;
        }

        /// <summary>
        /// Performs post entitlement update interaction.
        /// </summary>
        public void DoPostEntitlementUpdateInteraction()
        {
            IReadOnlyList<LicenseInfo> allLicenseInfos = WizardLicenseInfos.ToList();

            // The dialog closes unless both the engine says user interaction is needed and the
            // model still computes something needing attention.
            if(LicensingEngine.IsUserInteractionNeededOnSuccessfulCheckout(model.CheckoutRequests, model.Client.CheckoutResults, allLicenseInfos)
                && model.ComputeNeedsAttention())
            {
                NewView(View.NeedsAttention, true);
            }
            else
            {
                wizardContainer.Close();
            }
        }

        /// <summary>
        /// Called when [cancel].
        /// </summary>
        public void CancelActivation()
        {
            if(activationCancellationTokenSource != null)
            {
                isActivationCanceledByUser = true;
                activationCancellationTokenSource.Cancel();
            }
        }

        public void OnApplyCodes()
        {
            try
            {
                List<WizardLicenseInfo> wizardLicenseInfos = new List<WizardLicenseInfo>();

                foreach (var result in LicensingEngine.ApplyActivationCodes(enterCodesModel.EnteredCodes, SourceOfActivation, TypeOfActivation))
                {
                    var licenseInfo = result.Item1;
                    WizardLicenseInfo entry = new WizardLicenseInfo(licenseInfo, model.IsCoreLicense(licenseInfo));

                    switch (result.Item2)
                    {
                        case ApplyActivationCodeStatus.AddedSuccessfully:
                            entry.PackageActivationResultStatus = PackageActivationResultStatus.AddedSuccessfully;
                            break;
                        case ApplyActivationCodeStatus.AddedUnsuccessfully:
                            entry.PackageActivationResultStatus = PackageActivationResultStatus.AddedUnsuccessfully;
                            break;
                        case ApplyActivationCodeStatus.AlreadyAdded:
                            entry.PackageActivationResultStatus = PackageActivationResultStatus.AlreadyAdded;
                            break;
                        case ApplyActivationCodeStatus.Duplicate:
                            entry.PackageActivationResultStatus = PackageActivationResultStatus.Duplicate;
                            break;
                        case ApplyActivationCodeStatus.Invalid:
                            entry.PackageActivationResultStatus = PackageActivationResultStatus.Invalid;
                            break;
                    }

                    wizardLicenseInfos.Add(entry);
                }

                activationResultsModel = new ActivationResultsModel(wizardLicenseInfos, CustomWizardInfo.WizardMode);
                NewView(View.ActivationResults, true);
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to apply the codes. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Add serial numbers from datastore for post checkout add serial scenario.
        /// </summary>
        public void AddSerialNumbersFromDatastore()
        {
            // If there are licenses associated with the incoming add serials request.
            if (WizardLicenseInfos.Any())
            {
                LicensingEngine.AddSerialNumbersFromDatastore(WizardLicenseInfos.Select(wizardLicenseInfos => wizardLicenseInfos.PackageActivationRequest));
            }
        }

        public async Task StartInitialDemoAsync()
        {
            try
            {
                CheckoutResults results = Client.Checkout(CheckoutRequests, CustomWizardInfo.DemoStartMode);

                // Only extended demoable bundles need to show evaluation extension confirmation during intial demo interaction.
                List<CheckoutRequest> extendedDemoableBundles = new List<CheckoutRequest>();

                // Check if the intial checkout has failed and the request is for a bundled component.
                foreach (CheckoutRequest checkoutRequest in CheckoutRequests.Where(
                    request => request.RequestType == RequestType.LabVIEWComponent
                    && results.GetStatus(request) == CheckoutStatus.NotActivated))
                {
                    DemoInfo demoInfo;

                    // If the initial demo is not available
                    if(model.TryGetDemoInfo(checkoutRequest, out demoInfo) && demoInfo.IsExtendedDemoAvailable())
                    {
                        extendedDemoableBundles.Add(checkoutRequest);
                    }
                }

                if(extendedDemoableBundles.Any())
                {
                    // Evaluation Extension Confirmation.
                    // In Initial demo mode user is confirming Extended Demo, else the checkoutResult will be Evaluation
                    model.UpdateWizardInfoForEvaluation(extendedDemoableBundles, CustomWizardInfo.DemoStartMode == DemoStartMode.StartInitialDemos);

                    // If we have a bundle with feature flag enabled ask confirmation from customer.
                    using (WizardPopupConfirmationDialog popUpConfirmation = new WizardPopupConfirmationDialog(
                        Localizer.GetString("Global.EvaluationExtension"),
                        Localizer.GetString("WizardEmbNeedsAttention.EvaluationExtensionConfirmation"),
                        WizardLicenseInfos.Select(licenseInfos => licenseInfos.LicenseDisplayName).ToList()))
                    {
                        if (PopupManager.ShowModal(wizardContainer, popUpConfirmation) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // If the user confirms, StartExtendedDemoAsync decides the outcome and
                            // the dialog is not closed here.
                            await StartExtendedDemoAsync();
                            return;
                        }
                    }
                }

                ComputeWizardActionForEvaluation(isExtendingEvaluation: false);
                wizardContainer.Close();
            }
            catch (Exception e)
            {
                Logger.LogException("Exception while trying to start initial demo. Details: {0}", e);
            }
        }

        public async Task StartExtendedDemoAsync()
        {
            try
            {
                List<CheckoutRequest> bundlesForInitialDemo = new List<CheckoutRequest>();
                List<CheckoutRequest> bundlesForExtendedDemo = new List<CheckoutRequest>();

                // If the wizard is not in the most likely can activate mode
                if (CustomWizardInfo.WizardMode != WizardMode.MostLikelyCanActivate)
                {
                    // Separate requests based on the demo type they may qualify for, as we need a confirmation 
                    // if we plan to start extended demo
                    foreach (CheckoutRequest request in CheckoutRequests.Where(request => request.RequestType == RequestType.LabVIEWComponent))
                    {
                        DemoInfo demoInfo;
                        if (model.TryGetDemoInfo(request, out demoInfo))
                        {
                            // Initial demo available, not started yet and extended demo is not available
                            if (demoInfo.IsInitialDemoAvailable() && !demoInfo.HasInitialDemoStarted() && !demoInfo.IsExtendedDemoAvailable())
                            {
                                bundlesForInitialDemo.Add(request);
                            }
                            // Extended demo is available and not started yet
                            else if (demoInfo.IsExtendedDemoAvailable() && !demoInfo.HasExtendedDemoStarted())
                            {
                                bundlesForExtendedDemo.Add(request);
                            }
                        }
                    }

                    // Launch initial demo for those bundles
                    if (bundlesForInitialDemo.Any())
                    {
                        Client.Checkout(bundlesForInitialDemo, CustomWizardInfo.DemoStartMode);
                    }
                }

                if (CustomWizardInfo.WizardMode == WizardMode.MostLikelyCanActivate || bundlesForExtendedDemo.Any())
                {
                    IsExtendingEvaluation = true;

                    // The extension needs the network and a login; if either is missing, the
                    // wizard falls back to entering codes. IsExtendingEvaluation is already true,
                    // so the codes are applied as an evaluation extension.
                    if (IsConnectedToInternet)
                    {
                        if (UserLoggedIn || HandleUserLogin())
                        {
                                model.UpdateWizardInfoForEvaluation(CustomWizardInfo.WizardMode == WizardMode.MostLikelyCanActivate ? CheckoutRequests : bundlesForExtendedDemo, CustomWizardInfo.DemoStartMode == DemoStartMode.StartInitialDemos);
                                await ActivateLicenseInfoAsync(true);
                                return;
                            }
                    }

                    NewView(View.EnterCodes, true);
                }
                else
                {
                    ComputeWizardActionForEvaluation(isExtendingEvaluation: true);
                    wizardContainer.Close();
                }
            }
            catch (Exception e)
            {
                Logger.LogException("Exception trying to Extend evaluation. Details: {0}", e);
            }
        }

        /// <summary>
        /// Activates bundles that are in a demo or non-activated state using entitlements.
        /// </summary>
        public async Task DoEntitlementActivationAsync()
        {
            try
            {
                if (IsConnectedToInternet)
                {
                    if (UserLoggedIn || HandleUserLogin())
                    {
                        await ActivateUsingEntitlementsAsync();
                        return;
                    }
                }

                NewView(View.EnterCodes, true);
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to check entitlements. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Performs an asynchronous entitlement update of the current session user for the bundles that it qualifies for.
        /// </summary>
        public async Task DoEntitlementUpdateAsync()
        {
            try
            {
                if(IsConnectedToInternet)
                {
                    if (UserLoggedIn || HandleUserLogin())
                    {
                        await UpdateEntitlementsAsync();
                        return;
                    }
                }
                
                DoPostEntitlementUpdateInteraction();
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to update entitlements. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            try
            {
                userAccountService.UserAccountLoggedIn -= UserAccountService_UserAccountLoggedIn;
                userAccountService.UserAccountLoggedOut -= UserAccountService_UserAccountLoggedOut;

                // currentView is disposed directly, so it must already be set; if it is null, the
                // exception skips the view and container cleanup, and it is only logged.
                currentView.Dispose();
                ClearPreviousViews();
                wizardContainer.Dispose();
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while disposing controller. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Shows the Wizard to the user.
        /// </summary>
        public WizardResponse ShowWizard()
        {
            System.Windows.Forms.Application.EnableVisualStyles();

            // By default the user will cancel all actions
            WizardResponse response = new WizardResponse(WizardAction.Canceled);

            try
            {
                // If the current thread is not STA, show it on a new STA thread and
                // wait for the thread to complete. 
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                {
                    Thread thread = new Thread(() =>
                    {
                        Thread.CurrentThread.CurrentUICulture = Localizer.Locale;
                        response = this.ShowWizardDialog();
                    });

                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    CultureInfo threadCulture = Thread.CurrentThread.CurrentUICulture;

                    // The caller's UI culture is restored in the finally block, so the wizard's
                    // locale does not leak to the calling thread.
                    if (Localizer.Locale.Equals(threadCulture) == false)
                    {
                        // We need to set locale as current to left from current thread culture
                        Thread.CurrentThread.CurrentUICulture = Localizer.Locale;
                    }

                    try
                    {
                        response = this.ShowWizardDialog();
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentUICulture = threadCulture;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("Error when showing the wizard. Exception: {0}", exception);
            }

            return response;
        }
        /// <summary>
        /// Called when [close].
        /// </summary>
        public void OnClose()
        {
            // Checkin the requests, since the user is not launching LabVIEW with components on dialog cancel.
            if (CustomWizardInfo.WizardMode == WizardMode.Activation)
            {
                Client.Checkin(model.CheckoutRequests);
            }

            wizardContainer.Close();
        }

        /// <summary>
        /// Called when [activate].
        /// </summary>
        public async Task OnActivate()
        {
            IsExtendingEvaluation = false;

            try
            {
                if(LicensingEngine.IsEntitlementSupported())
                {
                    await DoEntitlementActivationAsync();
                }
                else
                {
                    NewView(View.EnterSerialNumbers, true);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception while trying to activate. Details: {0}", exception);
            }
        }

        public async Task OnSerialNumberActivate()
        {
            await ActivateAsync(true);
        }

        public async Task OnTryAgainActivate()
        {
            // A retry reuses the license infos from the last results view, so only those packages
            // are sent again.
            WizardLicenseInfos = activationResultsModel.WizardLicenseInfos;
            await ActivateAsync(false);
        }

        /// <summary>
        /// Called when [purchase].
        /// </summary>
        public void OnPurchase()
        {
            try
            {
                ProcessUtils.LaunchUrl(BuildPurchaseUrl());
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception while trying to purchase. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Called when [launch].
        /// </summary>
        public void OnLaunch()
        {
            try
            {
                if (model.CustomWizardInfo.WizardMode == WizardMode.Activation)
                {
                    // Since we just activated one or more packages, clear the cache
                    LicensingEngine.Reload();

                    //Launching a product and checkout for licenses
                    model.Client.Checkout(model.CheckoutRequests, model.CustomWizardInfo.DemoStartMode);
                }

                wizardContainer.Close();
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception while trying to launch. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Gets the Help Dialog Key Word.
        /// </summary>
        /// <returns>Key Word</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Method preferred")]
        public string GetHelpDialogKeyWord()
        {
            return currentView.HelpDialogKeyword;
        }

        /// <summary>
        /// Handles logout.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "Preferred term")]
        public void HandleUserLogout()
        {
            userAccountService.LogOut();

            // Notify the SPAppController
            UserAccountLogout?.Invoke(null, null);
        }

        /// <summary>
        /// Shows the contact admin popup.
        /// </summary>
        public void ShowContactAdmin()
        {
            using (var needsAttentionDialog = new WizardPopupContactAdmin(new ContactAdminPopUpModel(WizardLicenseInfos, CheckoutResults), model))
            {
                PopupManager.ShowModal(wizardContainer, needsAttentionDialog);
            }
        }

        /// <summary>
        /// Determines whether this instance [can launch product].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can launch product]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanLaunchProduct()
        {
            // The core request is checked only in Activation mode, and as a side effect the
            // checkout runs without starting demos.
            return model.CustomWizardInfo.WizardMode == WizardMode.Activation &&
                model.Client.Checkout(new CheckoutRequest[] { model.CoreCheckoutRequest}, DemoStartMode.DoNotStartDemos).
                GetStatus(model.CoreCheckoutRequest) != CheckoutStatus.NotActivated;
        }

        /// <summary>
        /// Saves the user preference for whether or not to show the "Needs Attention" dialog
        /// </summary>
        public void SaveNeedsAttentionPreference()
        {
            foreach (WizardLicenseInfo wizardLicenseInfo in this.model.WizardLicenseInfos)
            {
                wizardLicenseInfo.ExcludeFromNeedsAttention();
            }
        }

        /// <summary>
        /// Fires when the 'Refresh' button is Clicked
        /// </summary>
        public void OnRefreshActivatableLicenses()
        {
            // Reload the sp cache from the file system.
            LicensingEngine.Reload();
            if (model.CustomWizardInfo.WizardMode == WizardMode.ActivateAll)
            {
                // Updates the Wizard to check the availability of all activatable licenses.
                model.UpdateLicenseInformationBasedOnAllActivatableLicenses();
            }
            else
            {
                // Checkin per client API contract, so we can get the latest status
                model.UpdateLicenseInformationBasedOnRequests(false);

                // If the user clicked refresh and newly added serial numbers caused some fatal or some other 'NeedsAttention' stuff
                // transform the UI into needs attention state since it could have been the case that the user started the dialog with
                // MainWindow.AddSerials
                if (model.NeedsAttention)
                {
                    model.UpdateLicenseInformationForNeedsAttention();
                }
            }
        }

        /// <summary>
        /// Fires when the 'Refresh' button is Clicked on Needs Attention page
        /// </summary>
        public void OnRefreshNeedsAttentionLicenses()
        {
            // Reload the sp cache from the file system.
            LicensingEngine.Reload();
            model.UpdateLicenseInformationBasedOnRequests(true);
            model.UpdateLicenseInformationForNeedsAttention();
        }

        #region IConflictResolutionController implementation

        /// <summary>
        /// Used as the conflict callback during entitlement activation. The returned task stays
        /// pending until the conflict view calls CompleteConflictResolution or
        /// CancelConflictResolution, so the activation handler waits on user input.
        /// </summary>
        public async Task<ConflictResolutionResult> ResolveConflictsAsync(IReadOnlyDictionary<PackageActivationRequest, IEnumerable<PackageActivationResponse>> conflicts)
        {
            conflictResolutionModel = new ConflictResolutionModel(model.OrderedWizardLicenseInfos, conflicts);
            this.resolveConflictTaskCompletionSource = new TaskCompletionSource<ConflictResolutionResult>();
            NewView(View.ConflictResolution, true);
            return await resolveConflictTaskCompletionSource.Task;
        }

        public void CompleteConflictResolution()
        {
            // TrySetResult ignores a second completion, so a double click or a complete after a
            // cancel is harmless. This does nothing if no conflict resolution was started.
            resolveConflictTaskCompletionSource?.TrySetResult(new ConflictResolutionResult(true, conflictResolutionModel.ResolvedConflicts));
        }

        public void CancelConflictResolution()
        {
            // A false result with null conflicts tells the handler that the user declined to
            // resolve the conflicts.
            resolveConflictTaskCompletionSource?.TrySetResult(new ConflictResolutionResult(false, null));
        }

        #endregion IConflictResolutionController implementation

        #region IActivationWaitingScreenController Members

        /// <summary>
        /// Called when [cancel] by the IActivationWaitingScreenController interface.
        /// </summary>
        void IActivationWaitingScreenController.OnCancel()
        {
            try
            {
                this.CancelActivation();
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to Cancel during serial number based activation. Details: {0}", exception);
            }
        }

        async Task IActivationWaitingScreenController.OnTryAgain()
        {
            try
            {
                await this.ActivateLicenseInfoAsync(true);
            }
            catch(Exception exception)
            {
                Logger.LogException("Exception trying to Try Again during serial number based activation. Details: {0}", exception);
            }
        }

        #endregion IActivationWaitingScreenController Members

        /// <summary>
        /// Creates a specified view.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "To be disposed by caller")]
        private WizardEmbView CreateView(View viewType)
        {
            WizardEmbView view = null;

            try
            {
                switch (viewType)
                {
                    case View.WelcomeScreen:
                        view = new WizardEmbWelcomeView(model, this);
                        break;
                    case View.EnterSerialNumbers:
                        if (model.CustomWizardInfo.WizardMode == WizardMode.ActivateAll)
                        {
                            // Update the Wizard to inspect all the packages.
                            model.UpdateLicenseInformationBasedOnAllActivatableLicenses();
                        }
                        else
                        {
                            model.UpdateLicenseInformationBasedOnRequests(false);
                        }

                        view = new WizardEmbEnterSerialNumbers(model, this);
                        break;
                    case View.ActivationWaitingScreen:
                        view = new WizardEmbActivationWaitingScreen(this, this);
                        break;
                    case View.FetchingEntitlementWaitingScreen:
                        view = new WizardEmbEntitlementActivationWaitingScreen(new FetchingEntitlementWaitingScreenController(this), this);
                        break;
                    case View.ConflictResolution:
                        view = new WizardEmbConflictResolution(this.conflictResolutionModel, this);
                        break;
                    case View.EntitlementUpdateWaitingScreen:
                        view = new WizardEmbEntitlementActivationWaitingScreen(new EntitlementUpdateWaitingScreenController(this), this);
                        break;
                    case View.ActivationResults:
                        view = new WizardEmbActivationResults(activationResultsModel, this);
                        // Reaching the results view sets WizardAction by itself, so both code
                        // results and online results report Activated or EvaluationExtended.
                        WizardAction = IsExtendingEvaluation ? WizardAction.EvaluationExtended : WizardAction.Activated;
                        break;
                    case View.EnterCodes:
                        view = new WizardEmbEnterCodes(enterCodesModel, this);
                        break;
                    case View.NeedsAttention:
                        // Don't reset the UI information with the license manager information.
                        // This is to prevent a UI flicker where we would see the licenses before the user clicked "Next"
                        if (!model.WizardLicenseInfos.Any() && model.CheckoutRequests.Any())
                        {
                            // This is called as a reference checkin, to fill the empty license
                            // list from the checkout requests.
                            model.UpdateLicenseInformationBasedOnRequests(asReferenceCheckin: true);
                        }
                        else
                        {
                            model.UpdateLicenseInformationForNeedsAttention();
                        }

                        view = new WizardEmbNeedsAttention(model, this);
                        break;
                    case View.UAULoginScreen:
                        view = new WizardEmbUAULoginScreen(this);
                        break;
                    case View.Registration:
                        view = new WizardEmbRegistration(model, this);
                        break;
                    default:
                        throw new ArgumentException("View type not valid.");
                }
            }
            catch (Exception exception)
            {
                // Any view that was partly created is disposed here; a null return tells NewView
                // to keep the current view.
                Logger.LogException("Error trying to create new embedded view for Wizard. Details: {0}", exception);

                if (view != null)
                {
                    view.Dispose();
                }

                return null;
            }

            return view;
        }

        /// <summary>
        /// Evaluates the state of the Wizard and navigates to the right initial view.
        /// </summary>
        private async Task InitializeViewAsync()
        {
            // The order of the checks matters: a hardware change wins over entitlement updates,
            // and both win over the mode-based screens.
            if (model.HardwareChanged)
            {
                NewView(View.NeedsAttention, true);
            }
            else if (model.CheckForEntitlementUpdates)
            {
                await DoEntitlementUpdateAsync();
            }
            else
            {
                // If there are components in a failed state and we haven't disabled the check, do a deferred expiration dialog
                if (model.NeedsAttention && CustomWizardInfo.WizardMode == WizardMode.Activation)
                {
                    NewView(View.NeedsAttention, true);
                }
                else if (CustomWizardInfo.WizardMode == WizardMode.Activation)
                {
                    NewView(View.WelcomeScreen, true);
                }
                else if (CustomWizardInfo.WizardMode == WizardMode.MostLikelyCanActivate)
                {
                    await StartExtendedDemoAsync();
                }
                else
                {
                    if (CustomWizardInfo.WizardMode == WizardMode.NeedsAttention)
                    {
                        // Not mostLikelyCanActivate, NeedsAttention is a requirement as set in WizardMode.cs
                        // Check the status for each incoming requests, only to filter out in the bundle scenario.
                        model.UpdateLicenseInformationBasedOnRequests(false);
                    }
                    else
                    {
                        // Activation has to always contact the license manager for now (in the mean time, we will have code to
                        // check whether or not a serial has been updated and activate based on the user preference)
                        model.UpdateLicenseInformationBasedOnAllActivatableLicenses();
                    }

                    if(LicensingEngine.IsEntitlementSupported())
                    {
                        await DoEntitlementActivationAsync();
                    }
                    else
                    {
                        NewView(View.EnterSerialNumbers, true);
                    }
                }
            }
        }

        /// <summary>
        /// The wizard action is Canceled unless the first component request checks out as
        /// Operational, which gives Launching, or as Evaluation, which gives Evaluating or
        /// EvaluationExtended. This checkout can start demos according to DemoStartMode.
        /// </summary>
        private void ComputeWizardActionForEvaluation(bool isExtendingEvaluation)
        {
            this.WizardAction = WizardAction.Canceled;

            CheckoutRequest coreRequest = CheckoutRequests.FirstOrDefault(checkoutRequest => checkoutRequest.RequestType == RequestType.LabVIEWComponent);
            if (coreRequest != default(CheckoutRequest))
            {
                CheckoutResults checkoutResults = Client.Checkout(new[] { coreRequest }, CustomWizardInfo.DemoStartMode);
                CheckoutStatus checkoutStatus = checkoutResults.GetStatus(coreRequest);

                if (checkoutStatus == CheckoutStatus.Operational)
                {
                    this.WizardAction = WizardAction.Launching;
                }
                else if (checkoutStatus == CheckoutStatus.Evaluation)
                {
                    this.WizardAction = isExtendingEvaluation ? WizardAction.EvaluationExtended : WizardAction.Evaluating;
                }
            }
        }

        /// <summary>
        /// Activates the license information packages asynchronously.
        /// </summary>
        /// <param name="packageActivationRequests">The package activation requests.</param>
        private async Task<ActivationResult> ActivateAsync(IActivationHandler activationHandler, IEnumerable<PackageActivationRequest> packageActivationRequests, ResolveConflictsAsyncCallback resolveConflictsCallBack)
        {
            // TypeOfActivation is read here at request time, so IsExtendingEvaluation and
            // WizardLicenseInfos must already be set by the caller; with more than one license
            // info the request goes out as a bundle activation.
            var activationRequest = new ActivationRequest(UserInfo, packageActivationRequests, SourceOfActivation, TypeOfActivation, IsExtendingEvaluation);
            // Once the handler raises ActivationCompleting, the waiting screen's cancel action is
            // disabled, so a late cancel cannot mark a finished activation as canceled by the
            // user.
            activationHandler.ActivationCompleting += DisableActivationCancellation;
            // The two-minute timeout is armed on the shared token source, so a timeout and a user
            // cancel both surface as OperationCanceledException; callers tell them apart only
            // through isActivationCanceledByUser, which CancelActivation sets before calling
            // Cancel.
            activationCancellationTokenSource.CancelAfter(ActivationTimeOutInMilliseconds);
            return await activationHandler.ActivateAsync(activationRequest, activationCancellationTokenSource.Token, resolveConflictsCallBack);
        }

        /// <summary>
        /// Handles the activation cancellation.
        /// </summary>
        private void HandleActivationCancellation()
        {
            if (isActivationCanceledByUser)
            {
                ActivationResult = new ActivationResult(ActivationResultStatus.UserCanceled, null);
                return;
            }

            (currentView as WizardEmbWaitingScreen)?.StopWaitingPhase();
        }

        private WizardResponse ShowWizardDialog()
        {
            try
            {
                if (wizardContainer == null)
                {
                    wizardContainer = new WizardFrmMain(model, this);
                    // Initial navigation starts only once the form is shown, because NewView needs
                    // a live container. The handler is attached only once, because the container
                    // is created only once.
                    wizardContainer.Shown += async (object sender, EventArgs eventArgs) => await this.InitializeViewAsync();
                }

                wizardContainer.ShowDialog();

                if(WizardAction == WizardAction.Activated)
                {
                    return new WizardResponse(CheckoutRequests, ActivationResult);
                }
                else
                {
                    return new WizardResponse(WizardAction);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("One of the operations in Wizard UI failed. Exception: {0}", exception);

                // In Activation mode, requests checked out by the caller are checked back in on
                // failure, just as OnClose does on cancel.
                if(CustomWizardInfo.WizardMode == WizardMode.Activation)
                {
                    Client?.Checkin(CheckoutRequests);
                }
            }

            return new WizardResponse(WizardAction.Canceled);
        }

        /// <summary>
        /// Builds the purchase URL.
        /// </summary>
        /// <returns></returns>
        private string BuildPurchaseUrl()
        {
            // Try to get the purchase URL from the product info.
            string uri = LicensingEngine.GetPurchaseUrlFromProductInfo(model.CustomWizardInfo.ProductName, model.CustomWizardInfo.ProductVersion);

            // If not present, get it from metadata file.
            if (string.IsNullOrEmpty(uri))
            {
                uri = LicensingEngine.PurchaseUrl;
            }

            // The Uri constructor throws if the URL is empty or not absolute, and OnPurchase logs
            // that exception.
            UriBuilder purchaseUri = new UriBuilder(new Uri(uri));
            NameValueCollection purchaseUriQuery = HttpUtility.ParseQueryString(purchaseUri.Query);

            // The default product reference is added only when the URL has no productref; one that
            // is already present is kept.
            if (purchaseUriQuery.AllKeys.Contains("productref") == false)
            {
                // Add the default product reference.
                purchaseUriQuery.Add("productref", "266186");
                purchaseUri.Query = purchaseUriQuery.ToString();
            }

            return purchaseUri.Uri.ToString();
        }

        private async Task ActivateAsync(bool storeCurrentView)
        {
            try
            {
                if (IsConnectedToInternet)
                {
                    if (UserLoggedIn || HandleUserLogin())
                    {
                        await ActivateLicenseInfoAsync(storeCurrentView);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while trying to activate. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Shows the activation results.
        /// </summary>
        private void ShowActivationResults()
        {
            UpdateLicenseInfoPackageActivationResultStatus();
            // Only entries that got a result status and that match a sent request by name and
            // version are listed, in the model's order.
            activationResultsModel = new ActivationResultsModel(model.OrderedWizardLicenseInfos.Where(licenseInfo => licenseInfo.PackageActivationResultStatus.HasValue && model.PackageActivationRequests.Any(request => request.PackageName == licenseInfo.PackageActivationRequest.PackageName && request.PackageVersion == licenseInfo.PackageActivationRequest.PackageVersion)).ToList(), model.CustomWizardInfo.WizardMode);
            NewView(View.ActivationResults, true);
        }

        /// <summary>
        /// Populates the license info package activation result status.
        /// </summary>
        private void UpdateLicenseInfoPackageActivationResultStatus()
        {
            // Finding the index of license info entries for which the package activation requests was sent.
            List<WizardLicenseInfo> licenseInfos = WizardLicenseInfos.ToList();

            foreach (PackageActivationRequest packageActivationRequest in model.PackageActivationRequests)
            {
                // FindIndex returns -1 when no license info matches a request's name and version,
                // and indexing with -1 would throw. Each activation request is expected to have a
                // matching entry in WizardLicenseInfos.
                int licenseInfoIndex = licenseInfos.FindIndex((info) => info.PackageActivationRequest.PackageName == packageActivationRequest.PackageName && info.PackageActivationRequest.PackageVersion == packageActivationRequest.PackageVersion);

                // Update the activation result status.
                licenseInfos[licenseInfoIndex].PackageActivationResultStatus = ActivationResult.GetPackageActivationResult(packageActivationRequest);
            }

            // Assigning the list back goes through the model setter, so the model receives the
            // updated statuses.
            WizardLicenseInfos = licenseInfos;
        }

        private void DisableActivationCancellation(object sender, EventArgs e)
        {
            (currentView as WizardEmbWaitingScreen)?.DisableCurrentActionCancellation();
        }

        private void UserAccountService_UserAccountLoggedOut(object sender, EventArgs e)
        {
            try
            {
                // It is possible to get a cross-thread issue when accessing the wizardContainer when running an activation. To avoid the issue, we use BeginInvoke.
                wizardContainer.BeginInvoke((Action)(() =>
                    {
                        wizardContainer.ShowLogIn(currentView.ShowLogin);
                    }
                ));
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while handling user log out. Details: {0}", exception);
            }
        }

        private void UserAccountService_UserAccountLoggedIn(object sender, EventArgs e)
        {
            try
            {
                // It is possible to get a cross-thread issue when accessing the wizardContainer when running an activation. To avoid the issue, we use BeginInvoke.
                wizardContainer.BeginInvoke((Action)(() =>
                    {
                        wizardContainer.UpdateUserInfo();
                    }
                ));
            }
            catch (Exception exception)
            {
                Logger.LogException("An exception occurred while handling user log in. Details: {0}", exception);
            }
        }

        /// <summary>
        /// Enum to describe each View in the Wizard.
        /// </summary>
        /// <exclude />
        public enum View
        {
            /// <summary>
            /// Welcome Screen.
            /// </summary>
            WelcomeScreen,
            /// <summary>
            /// Enter Serial Numbers.
            /// </summary>
            EnterSerialNumbers,
            /// <summary>
            /// Activation Waiting Screen
            /// </summary>
            ActivationWaitingScreen,

            FetchingEntitlementWaitingScreen,
            /// <summary>
            /// Conflict resolution sidedoor
            /// </summary>
            ConflictResolution,
            /// <summary>
            /// Entitlement Update waiting screen
            /// </summary>
            EntitlementUpdateWaitingScreen,
            /// <summary>
            /// Activation Results.
            /// </summary>
            ActivationResults,
            /// <summary>
            /// Add more activation codes.
            /// </summary>
            EnterCodes,
            /// <summary>
            /// Two or More Licenses Need Attention.
            /// </summary>
            NeedsAttention,
            /// <summary>
            /// UAU Login
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Preferred term")]
            UAULoginScreen,
            /// <summary>
            /// Registration
            /// </summary>
            Registration
        }
    }
}
