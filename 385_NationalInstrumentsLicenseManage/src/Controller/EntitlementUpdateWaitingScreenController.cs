using System;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Controller
{
    /// <summary>
    /// This implements <see cref="IEntitlementActivationWaitingScreenController"/> for the
    /// scenario where the waiting screen that's shown is from the flow for updating
    /// the entitlement (triggered from backup activation flow).
    /// </summary>
    internal class EntitlementUpdateWaitingScreenController : IEntitlementActivationWaitingScreenController
    {
        /// <summary>
        /// Since we're updating the entitlement, we want to use the same wizard controller
        /// we used to trigger this.
        /// </summary>
        private readonly IWizardController wizardController;

        /// <summary>
        /// Constructor for <see cref="EntitlementUpdateWaitingScreenController"/>.
        /// </summary>
        public EntitlementUpdateWaitingScreenController(IWizardController wizardController)
        {
            this.wizardController = wizardController;
        }

        /// <summary>
        /// Allows the user to exit this screen.
        /// </summary>
        public void OnSkip()
        {
            // Activation is cancelled before moving on, so the pending update does not keep
            // running behind the next screen.
            try
            {
                wizardController.CancelActivation();
                wizardController.DoPostEntitlementUpdateInteraction();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Skip during entitlement update. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Allows the user to retry the current fetch.
        /// </summary>
        public async Task OnTryAgain()
        {
            try
            {
                // The retry reuses the same wizard controller that started the update, so its
                // state carries over.
                await wizardController.DoEntitlementUpdateAsync();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Try Again during entitlement update. Details: {0}", ex);
            }
        }        
    }
}
