namespace NationalInstruments.UserAccount
{
    using System.Diagnostics.CodeAnalysis;

    using Newtonsoft.Json;

    /// <summary>
    /// The class stores all of the information about the user who is logged into the current system.
    /// </summary>
    internal class UserCredentialsExt : UserCredentials
    {
        /// <summary>
        /// The shared client name
        /// </summary>
        private static readonly string SharedClientName = "NI_UAU_Shared_UserCredentials";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCredentialsExt"/> class.
        /// </summary>
        public UserCredentialsExt()
        {
            // A new instance starts uncached with an empty token rather than null.
            IsBasicUserInfoCached = false;
            MasterToken = string.Empty;
        }

        /// <summary>
        /// Gets the shared Client Name.
        /// </summary>
        /// <returns>the shared client name string</returns>
        public string GetSharedClientName()
        {
            return SharedClientName;
        }

        /// <summary>
        /// Gets the last operation persistent credential.
        /// </summary>
        [PersistentCredential(Category = CredentialCategory.Private)]
        public string LastOperation { get; internal set; }

        /// <summary>
        /// Gets the client of login last operation persistent credential.
        /// </summary>
        [PersistentCredential(Category = CredentialCategory.Private)]
        public string LastOperationClient { get; internal set; }

        /// <summary>
        /// Gets the timestamp of login last operation persistent credential.
        /// </summary>
        [PersistentCredential(Category = CredentialCategory.Private)]
        public string LastOperationTimestamp { get; internal set; }

        /// <summary>
        /// Gets or sets the user's master token.
        /// </summary>
        [PersistentCredential(Category = CredentialCategory.Private)]
        public string MasterToken { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user's basic information is cached.
        /// </summary>
        [PersistentCredential(Category = CredentialCategory.Private)]
        public bool IsBasicUserInfoCached { get; set; }
        
        /// <summary>
        /// Gets or sets GivenName
        /// </summary>
        [PersistentCredential]
        public override string GivenName { get; set; }
        /// <summary>
        /// Gets or sets FamilyName
        /// </summary>
        [PersistentCredential]
        public override string FamilyName { get; set; }
        /// <summary>
        /// Gets or sets Email
        /// </summary>
        [PersistentCredential]
        public override string Email { get; set; }
        /// <summary>
        /// Gets or sets AliasName
        /// </summary>
        [PersistentCredential]
        public override string AliasName { get; set; }
        /// <summary>
        /// Gets or sets CompanyName
        /// </summary>
        [PersistentCredential]
        public override string CompanyName { get; set; }
        /// <summary>
        /// Gets or sets PrimaryAddressId
        /// </summary>
        [PersistentCredential]
        public override string PrimaryAddressId { get; set; }
        /// <summary>
        /// Gets or sets JobTitle
        /// </summary>
        [PersistentCredential]
        public override string JobTitle { get; set; }
        /// <summary>
        /// Gets or sets ProfileId
        /// </summary>
        [PersistentCredential]
        public override string ProfileId { get; set; }
        /// <summary>
        /// Gets or sets UserIdentifier
        /// </summary>
        [PersistentCredential]
        public override string UserIdentifier { get; set; }

        /// <summary>
        /// Record the login event.
        /// </summary>
        /// <param name="clientId">Record the client Id raising login event.</param>
        public void RecordLoginEvent(string clientId)
        {
            this.LastOperationClient = clientId;
            // Login is always recorded, unlike logout, so the last operation reflects the latest
            // sign-in.
            this.LastOperation = LoginLogoutEventsDetector.LoginOperation;
            this.LastOperationTimestamp = LoginLogoutEventsDetector.GetCurrentTimestamp();
        }

        /// <summary>
        /// Record the logout event
        /// </summary>
        /// <param name="clientId">Record the client Id raising logout event.</param>
        public void RecordLogoutEvent(string clientId)
        {
            // Clean all credentials when logged out.
            this.Clear();
            // Clear only covers the properties declared on UserCredentials, so these derived
            // fields are reset here.
            this.IsBasicUserInfoCached = false;
            this.MasterToken = string.Empty;

            // If current logged out opt is following a login opt, record the logout,  
            // because that means following logout operation is reliable.
            // Otherwise, ignore the reendunant logout operation because it will bring
            // confusion for the determination of logging-out. For example, if the login first,
            // then receiving a message from logout, if the LastOperation is recorded as logout, then
            // the determination might be wrong. Actually, it's a kind of time racing.
            if  (this.LastOperation == LoginLogoutEventsDetector.LoginOperation)
            {
                // A logout is recorded only right after a login; a repeated logout keeps the
                // earlier record, so a late logout message cannot overwrite a newer login.
                this.LastOperationClient = clientId;
                this.LastOperation = LoginLogoutEventsDetector.LogoutOperation;
                this.LastOperationTimestamp = LoginLogoutEventsDetector.GetCurrentTimestamp();
            }
        }
    }
}
