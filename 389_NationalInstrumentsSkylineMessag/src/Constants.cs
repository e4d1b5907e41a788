namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Common string constants
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The PublicKeyToken for the strongly named MessageBus dll. Generated using: <![CDATA[sn -Tp NationalInstruments.MessageBus.dll]]>. This can be found in the binary output directory for SkylineServices.
        /// </summary>
        public const string PublicKeyToken = "0024000004800000940000000602000000240000525341310004000001000100d376dc89fa1d11f69caca90ef21db628a58e428782a8e409baf24a4f5b251876b809740b6f5066f234981495c390b36e7eae5c83107c1ed8d2c31ebb38a4c70fac19960f641860dc16d995bafbf7d900d786a18caa95de622822a2c84d69352afd33b68daa7bd11fa97123c46e60a9dc82c1083f2e7a8f5b3d0a4dd0ebdb539c";

        /// <summary>
        /// Identifier for the PublicKeyToken of MessageBus used in [assembly:...], or [CustomServiceManifest(...)] attributes.
        /// </summary>
        public const string PublicKeyIdentifier = ", PublicKey=" + PublicKeyToken;

        /// <summary>
        /// The name of the environment variable containing the URL to the UserServices
        /// </summary>
        public static readonly string UserServicesUrl = "SKYLINE_USER_SERVICES_URL";

        /// <summary>
        /// The name of the environment variable containing the URL to the LicenseService
        /// </summary>
        public static readonly string LicenseServiceUrl = "SKYLINE_LICENSE_SERVICE_URL";
    }
}
