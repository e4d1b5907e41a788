namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The official public key.
    /// </summary>
    partial class AccountManager
    {
        /// <summary>
        /// The value of the official public key.
        /// </summary>
        private const string NIPublicKey = "0024000004800000940000000602000000240000525341310004000001000100d376dc89fa1d11f69caca90ef21db628a58e428782"
                                           + "a8e409baf24a4f5b251876b809740b6f5066f234981495c390b36e7eae5c83107c1ed8d2c31ebb38a4c70fac19960f641860dc16d99"
                                           + "5bafbf7d900d786a18caa95de622822a2c84d69352afd33b68daa7bd11fa97123c46e60a9dc82c1083f2e7a8f5b3d0a4dd0ebdb539c";
    }
}
