namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// To allow user account to be used for access control check,
    /// should register the component in AppConfig under ClientAdapter's ICompositionHost, e.g.
    /// 	_appInitializer.CompositionHost.AddValue(typeof(IUserAccountClient), new UserAccountClient());
    /// 
    /// In client, including:
    ///  "User Management", "Service Restriction", "Activation Restriction"
    /// 
    /// </summary>
    public interface IUserAccountClient
    {
        /// <summary>
        /// Client name based on CAPS. 
        /// </summary>
        string ClientName { get; }

        /// <summary>
        /// Passed with the other three values to AccountVerifier.ConfigureClientInfo the first time
        /// an avatar loads.
        /// </summary>
        string ClientCode { get; }

        //Client key of routing service to access OAuth2 configs from the web service. 
        //Below 3 of 4 fields from the routing service client key are required
        string ClientKeyOfRoutingService { get; }

        /// <summary>
        /// Passed as one string, unchanged, to ConfigureClientInfo.
        /// </summary>
        string ClientRequiredScopes { get; }

    }
}
