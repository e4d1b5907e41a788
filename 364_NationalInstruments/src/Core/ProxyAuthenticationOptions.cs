namespace NationalInstruments.Core
{
    /// <summary>
    /// How <see cref="HttpProxyHelper.GetProxyCredential"/> finds the credentials that answer a proxy's challenge.
    /// </summary>
    public class ProxyAuthenticationOptions
    {
        /// <summary>Whether requests to this machine are taken to pass through the proxy too.</summary>
        public bool ForceAuthenticationForLocalHostAddresses { get; set; }

        /// <summary>The mode of authentication.</summary>
        public ProxyAuthenticationModes Mode { get; set; }
    }
}
