/*
 * Wizard page view model that starts an entitlement update in the background as soon as it is
 * built, then navigates on its own. It checks internet connectivity and runs
 * WizardActivationHelper.UpdateEntitlementsAsync only when connected and logged in. That run uses
 * a cancellation source that StopCommand can cancel. On success or partial success it checks out
 * the model's requests and launches the product if the engine reports no user interaction is
 * needed. Any other outcome, including offline, logged out, cancelled or failed, falls back to
 * NavigationHelper with the model's notification states.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.Engine.Common;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    internal class UpdateEntitlementPageViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Non-null only while an update runs, so StopCommand's null-conditional Cancel does
        /// nothing before or after that window.
        /// </summary>
        CancellationTokenSource activationCancellationTokenSource;
        public UpdateEntitlementPageViewModel(IWizardModel model, IUserAccountService userAccountService) : base(model, userAccountService, true) 
        {
            // The task is not awaited, so the constructor returns at once; exceptions raised
            // inside the method's try block are caught and logged there.
            AsyncHelpers.IgnoreAwaitTag(DoEntitlementUpdateAsync());
        }

        public ICommand StopCommand
        {
            get
            {
                // A new RelayCommand is built on every get, and it can always execute.
                return new RelayCommand(p => activationCancellationTokenSource?.Cancel(), p => true);
            }
        }

        async Task DoEntitlementUpdateAsync()
        {
            await CheckInternetConnectivityAsync();

            try
            {
                if (NetworkState == NetworkState.Connected && UserLoggedIn)
                {
                    activationCancellationTokenSource = new CancellationTokenSource();
                    var entitlementUpdateRequests = Model.WizardLicenseInfos.Where(wizardLicenseInfo => wizardLicenseInfo.IsEntitlementExpiring)
                        .Select(wizardLicenseInfo => wizardLicenseInfo.CreateEntitlementUpdateRequest());
                    var activationResult = await WizardActivationHelper.UpdateEntitlementsAsync(Model, CurrentUserInfo, activationCancellationTokenSource);
                    // Partial success is treated the same as full success for checkout.
                    if (activationResult.Status == ActivationResultStatus.Success || activationResult.Status == ActivationResultStatus.PartialSuccess)
                    {
                        Model.Checkout(Model.CheckoutRequests, DemoStartMode.LaunchMostRecentlyUsed);
                        if (!LicensingEngine.IsUserInteractionNeededOnSuccessfulCheckout(Model.CheckoutRequests, Model.CheckoutResults, Model.WizardLicenseInfos.ToList()))
                        {
                            Navigator.NavigateTo(NavigationTarget.LaunchProduct);
                            // Returning here skips the fallback navigation at the end of the
                            // method.
                            return;
                        }
                    }
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                Logger.LogException(ex.Message);
            }
            finally
            {
                activationCancellationTokenSource?.Dispose();
                // Clearing the field after disposal keeps a later StopCommand from cancelling a
                // disposed source.
                activationCancellationTokenSource = null;
            }
            // Reached on every path except the direct product launch above.
            NavigationHelper.NavigateBasedOnNotificationStates(Model.CoreNotificationState, Model.AddonNotificationState);
        }
    }
}
