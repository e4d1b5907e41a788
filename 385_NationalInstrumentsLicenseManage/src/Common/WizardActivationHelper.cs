using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.EngineInterface;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    using Engine = NationalInstruments.LicenseManagement.EngineInterface.LicensingEngine;

    /// <summary>
    /// Drives every activation path of the wizard through one flow: build package requests,
    /// activate, reload local licenses, map per-package results onto the wizard licenses, then pick
    /// the next wizard action.
    /// </summary>
    internal class WizardActivationHelper : IWizardActivationHelper
    {
        #region fields

        /// <summary>
        /// Two minutes. Used as the activation timeout when no user preference is set, and as the
        /// wait for server data after a reload.
        /// </summary>
        private int DefaultTimeOutInMilliseconds = 120 * 1000;

        private readonly HttpClientTimeoutUserPreference _httpClientTimeoutUserPreference = new HttpClientTimeoutUserPreference();

        #endregion fields

        #region properties

        internal TimeSpan ActivationTimeout
        {
            get
            {
                // The user preference is in seconds while the default is in milliseconds; a
                // preference of 30 gives a 30 s timeout, otherwise 120000 ms.
                if (_httpClientTimeoutUserPreference.HttpClientTimeout != null)
                {
                    return TimeSpan.FromSeconds(_httpClientTimeoutUserPreference.HttpClientTimeout.Value);
                }

                return TimeSpan.FromMilliseconds(DefaultTimeOutInMilliseconds);
            }
        }

        #endregion properties

        #region public methods

        /// <summary>
        /// Tries to extends the demo on the current machine by sending the activation and localhost hardware to VLM server.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="currentUserInfo">The current user information.</param>
        /// <returns>Activation result</returns>
        public async Task<ActivationResult> ExtendDemoAsync(IWizardModel model, UserInfo currentUserInfo)
        {
            // Any failure, including a timeout cancellation, is logged and turned into a null
            // result, so callers must handle null as well as a result.
            try
            {
                // Check if any of the wizardLicenseInfos is eligible for evaluation extension.
                if (model.WizardLicenseInfos.Any(info => info.DemoInfo?.CanExtendDemo ?? false))
                {
                    // We can use a local CancellationTokenSource here since we don't have a cancel button for this operation. Therefore we don't have to store the cancellationTokenSource.
                    using var cancellationTokenSource = new CancellationTokenSource();
                    // The extension runs only when at least one license can still extend its demo;
                    // otherwise null is returned without contacting the server.
                    return await UpdateAndActivateAsync(model, currentUserInfo, cancellationTokenSource, ActivationType.ExtendedDemo);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Extend evaluation. Details: {0}", ex);
            }

            return null;
        }

        /// <summary>
        /// Performs the activation to serial numbers and stores the results.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="currentUserInfo">The current user information.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <returns>Activation result</returns>
        public async Task<ActivationResult> ActivateUsingSerialNumbersAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource cancellationTokenSource)
        {
            return await UpdateAndActivateAsync(model, currentUserInfo, cancellationTokenSource, ActivationType.SerialNumberActivation);
        }

        /// <summary>
        /// Performs the activation to network license and stores the results.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="currentUserInfo">The current user information</param>
        /// <param name="activationCancellationTokenSource">The cancellation token source.</param>
        /// <param name="resolveConflictsCallBack">The resolve conflicts call back if any.</param>
        /// <returns>Activation result</returns>
        public async Task<ActivationResult> ActivateUsingEntitlementsAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource activationCancellationTokenSource, ResolveConflictsAsyncCallback resolveConflictsCallBack)
        {
            return await UpdateAndActivateAsync(model, currentUserInfo, activationCancellationTokenSource, ActivationType.EntitlementActivation, resolveConflictsCallBack);
        }

        /// <summary>
        /// Performs the entitlements update.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="currentUserInfo">The current user information.</param>
        /// <param name="activationCancellationTokenSource">The activation cancellation token source.</param>
        /// <returns>Activation result</returns>
        public async Task<ActivationResult> UpdateEntitlementsAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource activationCancellationTokenSource)
        {
            return await UpdateAndActivateAsync(model, currentUserInfo, activationCancellationTokenSource, ActivationType.EntitlementUpdate);
        }

        /// <summary>
        /// Tries to apply the activation codes.
        /// </summary>
        /// <param name="model">The wizard model.</param>
        /// <param name="activationCodes">The activation codes.</param>
        /// <returns>The licenses with the status of their applied activation codes.</returns>
        public IEnumerable<System.Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(IWizardModel model, IList<string> activationCodes)
        {
            // The engine gets the activation source and a non-extension activation type, so codes
            // are always applied as a regular activation.
            var activationResults = LicensingEngine.ApplyActivationCodes(
                activationCodes,
                model.SourceOfActivation,
                model.GetTypeOfActivation(false));

            // An empty result is only logged; the empty sequence is still returned to the caller.
            if (!activationResults.Any())
            {
                Logger.LogException("Unknown error while applying activation codes");
            }

            // The reload happens only when at least one code succeeded, which keeps failed
            // attempts from touching local license state.
            if (activationResults.Any(info => info.Item2 == ApplyActivationCodeStatus.Success))
            {
                // Reload engine here so that IsUserLicense is set correctly.
                Engine.ReloadLocalLicenseInformation();
            }

            return activationResults;
        }

        /// <summary>
        /// Update the status of package activation requests based on just applied activation code status results
        /// </summary>
        /// <param name="model">The wizard model</param>
        /// <param name="activationCodeResults">LicenseInfos with respective activation code status</param>
        public void UpdateActivationCodeResult(IWizardModel model, IEnumerable<System.Tuple<LicenseInfo, ApplyActivationCodeStatus>> activationCodeResults)
        {
            foreach (var activationResult in activationCodeResults)
            {
                // Results whose license matches no wizard license are skipped, and so is any
                // status not listed below, which keeps the previous status.
                var wizardLicenseInfo = model.WizardLicenseInfos.FirstOrDefault(info => info.IsFromSameLicense(activationResult.Item1));
                if (wizardLicenseInfo != null)
                {
                    switch (activationResult.Item2)
                    {
                        case ApplyActivationCodeStatus.Success:
                            // Refresh status to make sure that we have the correct status for package activation result.
                            wizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.Succeeded;
                            wizardLicenseInfo.RefreshStatus();
                            // After the refresh, an Activated license counts as a serial number
                            // activation and anything else as an entitlement activation. With
                            // several successes, the last one decides LastActivationType.
                            model.LastActivationType = (wizardLicenseInfo.LicensingStatus == LicensingStatus.Activated) ? ActivationType.SerialNumberActivation : ActivationType.EntitlementActivation;
                            break;
                        case ApplyActivationCodeStatus.NotOnServer:
                            wizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.NotOnServer;
                            break;
                        case ApplyActivationCodeStatus.InvalidPermissions:
                            wizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.InvalidPermissions;
                            break;
                        case ApplyActivationCodeStatus.UnableToConnectToNationalInstrumentsRegistrationManager:
                            wizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.UnableToConnectToNationalInstrumentsRegistrationManager;
                            break;
                        case ApplyActivationCodeStatus.Failed:
                            wizardLicenseInfo.PackageActivationResultStatus = PackageActivationResultStatus.Failed;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the licensing engine, waits until the server data is loaded and checks out the wizard's checkout requests again.
        /// </summary>
        /// <param name="wizardModel">The wizard model.</param>
        /// <returns>The checkout results.</returns>
        public CheckoutResults ReloadEngineAndCheckout(IWizardModel wizardModel)
        {
            // The checkout must come after the server data wait, or it may run against stale
            // server information. The wait uses the fixed default, not the user timeout.
            Engine.Reload();
            Engine.WaitUntilServerDataLoaded(DefaultTimeOutInMilliseconds);
            return wizardModel.Checkout(wizardModel.CheckoutRequests, DemoStartMode.DoNothing);
        }

        public bool IsActivationFromNetworkSuccessful(IWizardModel wizardModel, CheckoutResults checkoutResults, string vlmServerName)
        {
            // The checks run left to right and stop at the first false, so licenses are only
            // marked as succeeded in network mode once the core request checked out from a server.
            return wizardModel.CustomWizardInfo.WizardMode == WizardMode.CustomerActivationNetwork
                   && IsCheckoutFromServerSuccessful(checkoutResults, wizardModel.CoreCheckoutRequest)
                   && TryUpdatingWizardLicenseInfosBasedOnCheckoutResults(wizardModel, checkoutResults, vlmServerName);
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Package requests must be rebuilt for the given type before activating, because
        /// ActivateAsync reads model.PackageActivationRequests. Both entitlement types use the
        /// entitlement handler and all other types use the activation handler.
        /// </summary>
        internal async Task<ActivationResult> UpdateAndActivateAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource cancellationTokenSource, ActivationType activationType,
            ResolveConflictsAsyncCallback resolveConflictsCallBack = null)
        {
            model.UpdatePackageActivationRequests(activationType);
            var activationResult = await ActivateAsync(model,
                (activationType == ActivationType.EntitlementActivation || activationType == ActivationType.EntitlementUpdate) ? ActivationHandlerProvider.CreateEntitlementHandler() : ActivationHandlerProvider.CreateActivationHandler(),
                activationType == ActivationType.ExtendedDemo, currentUserInfo, cancellationTokenSource, resolveConflictsCallBack);
            
            // LastActivationType is set only after the statuses are updated, and only if
            // activation did not throw.
            UpdateWizardLicensesStatus(model, activationResult, activationType);
            model.LastActivationType = activationType;
            return activationResult;
        }

        /// <summary>
        /// Success alone is not enough here; the checkout must also have come from a server rather
        /// than a local license.
        /// </summary>
        private bool IsCheckoutFromServerSuccessful(CheckoutResults checkoutResults, CheckoutRequest checkoutRequest)
        {
            return checkoutResults.GetStatus(checkoutRequest) == CheckoutStatus.Success &&
                  checkoutResults.IsCheckoutFromServer(checkoutRequest);
        }

        private bool TryUpdatingWizardLicenseInfosBasedOnCheckoutResults(IWizardModel wizardModel, CheckoutResults checkoutResults, string vlmServerName)
        {
            var licenseSuccessfullyActivatedWithServer = false;
            // Only requests served by the server whose display name exactly equals vlmServerName
            // count, so a checkout from another server leaves its license untouched.
            var checkoutRequestsSuccessfulFromNamedServer = wizardModel.CheckoutRequests.Where(request => IsCheckoutFromServerSuccessful(checkoutResults, request) && checkoutResults.GetServerDisplayName(request) == vlmServerName).ToList();
            var licensesCheckedOutFromVsms = Engine.GetLicenseInfosFromCheckoutRequests(checkoutRequestsSuccessfulFromNamedServer, true).Select(info => new WizardLicenseInfo(info));
            foreach (var licenseCheckedOutFromVsms in licensesCheckedOutFromVsms)
            {
                var destinationWizardLicenseToUpdate = wizardModel.WizardLicenseInfos.FirstOrDefault(info => info.IsFromSameLicense(licenseCheckedOutFromVsms));
                if (destinationWizardLicenseToUpdate is not null)
                {
                    destinationWizardLicenseToUpdate.PackageActivationResultStatus = PackageActivationResultStatus.Succeeded;
                    // The method returns true if at least one wizard license was matched and
                    // updated.
                    licenseSuccessfullyActivatedWithServer = true;
                }
            }

            return licenseSuccessfullyActivatedWithServer;
        }

        /// <summary>
        /// Performs the activation and fetches the activation result.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="activationHandler">The activation handler.</param>
        /// <param name="isExtendingEvaluation">if set to <c>true</c> [is extending evaluation].</param>
        /// <param name="userInfo">The user information.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <param name="resolveConflictsCallBack">The conflicts handling callback.</param>
        /// <returns>The activation result.</returns>
        /// <exception cref="Exception">ActivationResult cannot be null</exception>
        private async Task<ActivationResult> ActivateAsync(IWizardModel model, IActivationHandler activationHandler, bool isExtendingEvaluation, UserInfo userInfo,
            CancellationTokenSource cancellationTokenSource, ResolveConflictsAsyncCallback resolveConflictsCallBack = null)
        {
            var activationRequest = new ActivationRequest(userInfo, model.PackageActivationRequests, model.SourceOfActivation, model.GetTypeOfActivation(isExtendingEvaluation), isExtendingEvaluation);

            // CancelAfter is called on the caller's source, so the timeout also cancels anything
            // else sharing that token, and a user cancel still works before it fires.
            cancellationTokenSource.CancelAfter(ActivationTimeout);
            var activationResult =
                await activationHandler.ActivateAsync(activationRequest, cancellationTokenSource.Token, resolveConflictsCallBack)
                ?? throw new Exception("ActivationResult cannot be null");

            return activationResult;
        }

        /// <summary>
        /// Updates the wizard licenses status.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="activationResult">The activation result.</param>
        /// <param name="activationType">The type of the activation.</param>
        private void UpdateWizardLicensesStatus(IWizardModel model, ActivationResult activationResult, ActivationType activationType)
        {
            // Reload current user licenses
            Engine.ReloadLocalLicenseInformation();
            // Package and batch feature results are searched together, and the first match by
            // package name and version wins.
            var packageActivationResults = activationResult.PackageActivationResults.
                Concat(activationResult.BatchFeatureActivationResults).
                ToList();

            foreach (var wizardLicenseInfo in model.WizardLicenseInfos)
            {
                var wizardPackageActivationRequest = GetActivationRequest(wizardLicenseInfo, activationType);
                // Licenses without a request for this activation type keep their earlier status.
                if (wizardPackageActivationRequest is not null)
                {
                    var packageActivationResult = packageActivationResults
                        .FirstOrDefault(result => result.PackageActivationRequest.PackageName == wizardPackageActivationRequest.PackageName &&
                                                  result.PackageActivationRequest.PackageVersion == wizardPackageActivationRequest.PackageVersion);

                    // When no result matches the name and version, the status is taken from the
                    // raw responses instead.
                    wizardLicenseInfo.PackageActivationResultStatus = packageActivationResult?.PackageActivationResultStatus ??
                                                        activationResult.GetPackageActivationResultFromResponses(wizardPackageActivationRequest.PackageName, wizardPackageActivationRequest.PackageVersion);

                    // If the activation succeeded, refresh the status of the license.
                    if (wizardLicenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.Succeeded)
                    {
                        // Only successful licenses are refreshed; this relies on the local license
                        // reload at the top of the method having already happened.
                        wizardLicenseInfo.RefreshStatus();
                    }
                }
            }

            SetWizardAction(model, activationResult, activationType);
        }

        private PackageActivationRequest GetActivationRequest(IWizardLicenseInfo wizardLicenseInfo, ActivationType activationType)
        {
            switch (activationType)
            {
                // Extension and entitlement update each have their own request. Every other type,
                // including entitlement activation, uses the normal package request.
                case ActivationType.ExtendedDemo:
                    return wizardLicenseInfo.EvaluationExtensionRequest;
                case ActivationType.EntitlementUpdate:
                    return wizardLicenseInfo.EntitlementUpdateRequest;
                default:
                    return wizardLicenseInfo.PackageActivationRequest;
            }
        }

        /// <summary>
        /// Sets the wizard action based on the activation result.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="activationResult">The activation result.</param>
        /// <param name="activationType">Determines whether the activation is for extending the evaluation or the package work flow.</param>
        private void SetWizardAction(IWizardModel model, ActivationResult activationResult, ActivationType activationType)
        {
            // If the extend evaluation results are good we need to go back to the viewing license feedback page
            if (activationType == ActivationType.ExtendedDemo)
            {
                // A demo extension always returns to the feedback page, whatever its result
                // status, and never records a successful activation result.
                model.WizardAction = WizardAction.ViewLicenseFeedback;
                return;
            }

            // Save success when all the packages are successfully activated/has alteast one valid license, or if it's an in network activation VSMS connection failed but all are serial numbers
            if ((activationResult.Status == ActivationResultStatus.Success) || (activationResult.Status == ActivationResultStatus.VSMSConnectionFailed))
            {
                // VSMSConnectionFailed is treated as a success here, and the result is kept as the
                // last successful one.
                model.LastSuccessfulActivationResult = activationResult;
                model.WizardAction = WizardAction.Save;
                return;
            }

            // Current activation status is set to PartialSuccess or License management tool error or VT engine error. Either way we show failure page.
            model.WizardAction = WizardAction.Back;
        }
        #endregion private methods
    }
}
