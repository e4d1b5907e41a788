// The interface of the wizard's client proxy (WizardClient), which the wizard model uses and no part holds.
using System.Collections.Generic;
using NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal interface IWizardClient
    {
        CheckoutResults CheckoutResults { get; }

        CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode);

        void Checkin(IEnumerable<CheckoutRequest> checkinRequests);
    }
}
