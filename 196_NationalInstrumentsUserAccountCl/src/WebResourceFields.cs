namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal static class WebResourceFields
    {
        // The EndpointID of Certification Level Service in
        // the Routing Service that is used to retrieve Certification Level
        internal const string CertificationServiceIdValue = "certification_level_svc";

        // The EndpointID of Support Status Service in
        // the Routing Service that is used to retrieve Support Status
        internal const string SupportStatusServiceIdValue = "support_status_svc";

        //Resource names used in the XML responses from each web service

        internal const string CertificationLevel = "certification_level";

        internal const string ExpirationDate = "expiration_date";

        internal const string Href = "href";

        internal const string Rel = "rel";

        /// <summary>
        /// XPath names are case-sensitive, so this must match the capitalised Link element exactly.
        /// </summary>
        internal const string Link = "Link";

        internal const string HasSupport = "hasSupport";

        /// <summary>
        /// This name and MyNiProfile are matched against rel values of Link elements rather than
        /// element names, so they must equal those rel strings exactly.
        /// </summary>
        internal const string SupportMain = "support_main";

        internal const string MyNiProfile = "myNI_profile";
    }
}
