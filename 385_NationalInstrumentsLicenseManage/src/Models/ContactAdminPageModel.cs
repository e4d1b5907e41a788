/*
 * Pairs the administrator contact information with the checkout results that a contact-admin page
 * shows. Both are fixed at construction.
 */
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal class ContactAdminPageModel
    {
        public IAdminInfo AdminInfo { get; }

        public CheckoutResults CheckoutResults { get; }

        public ContactAdminPageModel(IAdminInfo adminInfo, CheckoutResults checkoutResults)
        {
            AdminInfo = adminInfo;
            CheckoutResults = checkoutResults;
        }
    }
}
