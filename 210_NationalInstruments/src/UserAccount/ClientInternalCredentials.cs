namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// What a client keeps for itself in its own section of the credentials file: the timestamp of the shared
    /// credentials it last saved or read, which AccountManager.ClientCredentialsOutOfDate compares.
    /// </summary>
    internal class ClientInternalCredentials : Credentials
    {
        [PersistentCredential(Category = CredentialCategory.Private)]
        public string LastOperationTimestamp { get; set; }
    }
}
