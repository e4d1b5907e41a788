/*
 * Wraps a licensing client so that each checkout or checkin first reloads license information and
 * then waits on the licensing engine. It derives from MarshalByRefObject, so remoting callers use
 * it by reference. It can wrap an existing client or create one for a given locale.
 */
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.EngineInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    /// <summary>
    /// A proxy for NationalInstruments.LicenseManagement.ClientInteraction.Client which
    /// reloads license information and waits up to 30 seconds for server data
    /// before each checkout or checkin.
    /// </summary>
    internal class WizardClient : MarshalByRefObject, IWizardClient
    {
        private readonly Client _client;
        /// <summary>
        /// Given in milliseconds: 30 * 1000 is 30000.
        /// </summary>
        private static int DefaultTimeOutInMilliseconds = 30 * 1000;

        public WizardClient(Client client)
        {
            _client = client;
        }

        public WizardClient(CultureInfo locale)
        {
            _client = Client.CreateClient(locale);
        }

        public CheckoutResults CheckoutResults => _client.CheckoutResults;

        public CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests,
            DemoStartMode demoStartMode)
        {
            // Reload runs before the wait, and only then is the request passed to the wrapped
            // client.
            _client.ReloadLicenseInformation();
            LicensingEngine.WaitUntilServerDataLoaded(DefaultTimeOutInMilliseconds);
            return _client.Checkout(checkoutRequests, demoStartMode);
        }

        public void Checkin(IEnumerable<CheckoutRequest> checkinRequests)
        {
            _client.ReloadLicenseInformation();
            LicensingEngine.WaitUntilServerDataLoaded(DefaultTimeOutInMilliseconds);
            _client.Checkin(checkinRequests);
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
