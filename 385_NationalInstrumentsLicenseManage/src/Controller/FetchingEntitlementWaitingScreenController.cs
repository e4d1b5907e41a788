using System;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Controller
{
    /// <summary>
    /// This implements <see cref="IEntitlementActivationWaitingScreenController"/> for the
    /// scenario where the waiting screen that's shown is from the flow for entitlement based activation.
    /// </summary>
    internal class FetchingEntitlementWaitingScreenController : IEntitlementActivationWaitingScreenController
    {
        /// <summary>
        /// Since we're going to activation based on entitlements (possibly), we want to use the same wizard controller
        /// we used to trigger this.
        /// </summary>
        private readonly IWizardController wizardController;

        /// <summary>
        /// Constructor for <see cref="FetchingEntitlementWaitingScreenController"/>.
        /// </summary>
        public FetchingEntitlementWaitingScreenController(IWizardController wizardController)
        {
            this.wizardController = wizardController;
        }

        /// <summary>
        /// Allows the user to skip online activation to the offline dialog.
        /// </summary>
        public void OnSkip()
        {
            try
            {
                // The fetch is cancelled first so that its result cannot arrive after the user is
                // already on the serial-number screen.
                wizardController.CancelActivation();
                wizardController.OnEnterSerialNumbers(true);
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to go to serial number dialog during entitlement based activation. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Allows the user to retry the current fetch.
        /// </summary>
        public async Task OnTryAgain()
        {
            try
            {
                await wizardController.ActivateUsingEntitlementsAsync();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Try Again during entitlement based activation. Details: {0}", ex);
            }
        }
    }
}
