using IC=NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    /// <summary>Holds the response given by ActivationWizard.</summary>
    public class WizardResponse
    {
        private readonly IC.WizardResponse _internalWizardResponse;

        /// <summary>
        /// Internal, so only this library can create responses; the internal response is kept
        /// rather than copied.
        /// </summary>
        internal WizardResponse(IC.WizardResponse internalWizardResponse)
        {
            _internalWizardResponse = internalWizardResponse;
        }

        /// <summary>Checks if all licenses were activated at the end of an ActivateAll activation process.</summary>
        /// <remarks>This will return false in the special cases such as only being able to extend an evaluation period, which still complies with the requests.</remarks>
        public bool AllActivationsSuccessful => _internalWizardResponse.AllActivationsSuccessful;

        /// <summary>Gets whether the user clicked Activate during the Activation Wizard.</summary>
        public bool ActivationAttempted => _internalWizardResponse.ActivationAttempted;

        /// <summary>Gets the activation result for a component based on the component checkout request.</summary>
        /// <param name="checkoutRequest">The component checkout request.</param>
        /// <returns>Activation result.</returns>
        public ActivationResult GetActivationResult(CheckoutRequest checkoutRequest)
        {
            // The request is converted again here, so it has to match the request used for
            // activation by the fields that conversion carries over.
            return _internalWizardResponse.GetActivationResult(checkoutRequest.ToInternalCheckoutRequest()).ToActivationResult();
        }
    }
}
