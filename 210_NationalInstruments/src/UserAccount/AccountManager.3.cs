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
        private const string IXRIDEXPublicKey = "00240000048000009400000006020000002400005253413100040000010001009f6aba6a1ecda4c7d5aeeaeac6027595ae59e8935f"
                                             + "cfe819d6f8fd3b9232c83b1be8b7bee5893e08158e49ec209671a0a5e298cc4af8890b7bfab73c099191d5f6a6f9eebadd7d7198bc"
                                             + "73a0c23a223bd000f11c71b6ad50f0389ad8d73de2167416a5797ffec40a8d24ec304d900b24b3e3bc68e12bbc05386a32891d9e79c6";
    }
}
