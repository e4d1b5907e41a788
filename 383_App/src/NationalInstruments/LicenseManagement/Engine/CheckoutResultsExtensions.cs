// The checkout results' refusals by licence server, which the licence manager's user interface reads and no part
// holds.
using System.Collections.Generic;
using NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement.Engine
{
    public static class CheckoutResultsExtensions
    {
        /// <summary>
        /// Why each licence server refused the request, by server. The client library reports no server's refusal
        /// here (no licence server answers it), so there is none.
        /// </summary>
        public static IReadOnlyDictionary<string, CheckoutResult> GetServerCheckoutFailures(this CheckoutResults checkoutResults, CheckoutRequest checkoutRequest)
        {
            return new Dictionary<string, CheckoutResult>();
        }
    }
}
