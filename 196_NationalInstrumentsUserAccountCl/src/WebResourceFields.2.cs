/*
 * Names shared by the certification and support lookups: two service ids used for entry-point
 * lookup, XML element names read from responses, and link rel values used as keys in the
 * support-status table.
 */
namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal static class WebResourceFields
    {
        internal const string CertificationServiceIdValue = "certification_level_svc";
        internal const string SupportStatusServiceIdValue = "support_status_svc";

        internal const string CertificationLevel = "certification_level";
        internal const string ExpirationDate = "expiration_date";
        internal const string Href = "href";
        internal const string Rel = "rel";
        internal const string Link = "Link";
        internal const string HasSupport = "hasSupport";
        internal const string SupportMain = "support_main";
        internal const string MyNiProfile = "myNI_profile";

    }
}
