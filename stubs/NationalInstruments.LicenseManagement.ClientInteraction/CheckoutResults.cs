// Stand-in for the licence client library's checkout results (NationalInstruments.LicenseManagement.ClientInteraction):
// without a licence service every request is refused.
using System;
using System.Collections.Generic;

namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    public class CheckoutResults
    {
        private readonly HashSet<CheckoutRequest> refusedRequests;

        internal CheckoutResults(IEnumerable<CheckoutRequest> refusedRequests)
        {
            this.refusedRequests = new HashSet<CheckoutRequest>(refusedRequests);
        }

        public CheckoutStatus GetStatus(CheckoutRequest checkoutRequest) => CheckoutStatus.Failure;

        public string GetParentPackageName(CheckoutRequest checkoutRequest) => null;

        public bool IsCheckoutFromServer(CheckoutRequest checkoutRequest) => false;

        public DateTime? WhenDoesSuccessExpire(CheckoutRequest checkoutRequest) => null;

        public DateTime? WhenDoesFullDemoExpire(CheckoutRequest checkoutRequest) => null;

        public int GetPotentialDemoDays(CheckoutRequest checkoutRequest) => 0;

        public int GetPotentialFullDemoDays(CheckoutRequest checkoutRequest) => 0;

        public bool CanExtendDemo(CheckoutRequest checkoutRequest) => false;

        public bool IsSuccessFromLocalBackup(CheckoutRequest checkoutRequest) => false;

        public bool IsLocalLicenseExpired(CheckoutRequest checkoutRequest) => false;

        public bool ClockRollbackOnLocalSystem(CheckoutRequest checkoutRequest) => false;

        /// <summary>Null for a request that was not asked for.</summary>
        public string GetFailureMessage(CheckoutRequest checkoutRequest)
        {
            return refusedRequests.Contains(checkoutRequest)
                ? "No licence service is available: " + checkoutRequest.RequestName + " was not checked out."
                : null;
        }
    }

    /// <summary>Stand-in wizard response: the wizard never runs, so nothing is attempted or activated.</summary>
    public class WizardResponse
    {
        internal WizardResponse()
        {
        }

        public bool AllActivationsSuccessful => false;

        public bool ActivationAttempted => false;

        public ActivationResult GetActivationResult(CheckoutRequest checkoutRequest) => ActivationResult.Failure;
    }
}
