// Stand-in for the licence client library's checkout results (NationalInstruments.LicenseManagement.ClientInteraction):
// without a licence service every request is refused.
using System;
using System.Collections.Generic;

namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    public class CheckoutResults
    {
        private readonly HashSet<CheckoutRequest> refusedRequests;
        private readonly Dictionary<CheckoutRequest, CheckoutResult> results = new Dictionary<CheckoutRequest, CheckoutResult>();

        internal CheckoutResults(IEnumerable<CheckoutRequest> refusedRequests)
        {
            this.refusedRequests = new HashSet<CheckoutRequest>(refusedRequests);
        }

        /// <summary>False: no request succeeded.</summary>
        public bool? AllSuccessful => results.Count == 0 && refusedRequests.Count == 0 ? (bool?)null : false;

        /// <summary>
        /// Records a checkout done through the engine. Whatever the engine found, the request is kept as refused,
        /// not checked out from a server: the stand-in keeps none of the other details.
        /// </summary>
        public void Add(CheckoutRequest checkoutRequest, CheckoutStatus checkoutStatus, string productDisplayName, bool checkoutFromServer, System.Collections.IDictionary componentResults, DateTime? checkoutExpiration, DateTime? trialExtensionExpiration, string serverDisplayName, bool evaluationAvailable, bool activationRequired, bool renewalRequired, object licenseStatus, string serialNumber, string activationCode, string entitlementId, object expirationDate, bool canExtendDemo, string licenseMessage)
        {
            refusedRequests.Add(checkoutRequest);
            results[checkoutRequest] = new CheckoutResult(serverDisplayName);
        }

        public bool TryGetCheckoutResult(CheckoutRequest checkoutRequest, out CheckoutResult result) => results.TryGetValue(checkoutRequest, out result);

        public void Remove(CheckoutRequest checkoutRequest)
        {
            results.Remove(checkoutRequest);
            refusedRequests.Remove(checkoutRequest);
        }

        public bool HasHardwareChanged(CheckoutRequest checkoutRequest) => false;

        public CheckoutStatus GetStatus(CheckoutRequest checkoutRequest) => CheckoutStatus.Failure;

        public string GetParentPackageName(CheckoutRequest checkoutRequest) => null;

        public bool IsCheckoutFromServer(CheckoutRequest checkoutRequest) => false;

        public string GetServerDisplayName(CheckoutRequest checkoutRequest) => results.TryGetValue(checkoutRequest, out CheckoutResult result) ? result.ServerDisplayName : null;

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

        /// <summary>A recorded checkout: never checked out from a server.</summary>
        public class CheckoutResult
        {
            internal CheckoutResult(string serverDisplayName)
            {
                ServerDisplayName = serverDisplayName;
            }

            public bool CheckoutFromServer => false;

            public string ServerDisplayName { get; }
        }
    }

    /// <summary>Stand-in wizard response: the wizard never runs, so nothing is attempted or activated.</summary>
    public class WizardResponse
    {
        internal WizardResponse()
            : this(WizardAction.NoAction)
        {
        }

        public WizardResponse(WizardAction wizardAction, bool nothingToActivate = false)
        {
            WizardAction = wizardAction;
            NothingToActivate = nothingToActivate;
        }

        public WizardAction WizardAction { get; }

        /// <summary>Set when the wizard found nothing it could activate.</summary>
        public bool NothingToActivate { get; }

        public bool AllActivationsSuccessful => false;

        public bool ActivationAttempted => false;

        public ActivationResult GetActivationResult(CheckoutRequest checkoutRequest) => ActivationResult.Failure;
    }
}
