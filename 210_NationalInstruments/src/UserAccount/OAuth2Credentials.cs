using System;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// A client's OAuth 2.0 credentials. The registration, the refresh token and the last validation are kept in the
    /// credentials file, so that a later start can sign in again or work offline for a while.
    /// </summary>
    public class OAuth2Credentials : Credentials, IOAuth2Credentials
    {
        [PersistentCredential]
        public string ClientId { get; set; }

        [PersistentCredential]
        public string ClientSecret { get; set; }

        [PersistentCredential]
        public string RefreshToken { get; set; }

        [PersistentCredential]
        public bool IsValid { get; set; }

        [PersistentCredential]
        public DateTime ValidateDate { get; set; }

        public string ClientCode { get; set; }

        public string RedirectEndpoint { get; set; }

        public string AllRequiredScopes { get; set; }

        public string RequiredScopeForAccessToken { get; set; }

        public string AuthorizationCode { get; set; }

        public string AccessToken { get; set; }

        public string MasterToken { get; set; }

        /// <summary>
        /// True when a sign-in left a refresh token.
        /// </summary>
        public bool IsCached => !string.IsNullOrEmpty(RefreshToken);

        /// <summary>
        /// True when the last validation is more than maxOfflineDays old.
        /// </summary>
        public bool AreCredentialsTimeout(int maxOfflineDays)
        {
            return DateTime.Now - ValidateDate > TimeSpan.FromDays(maxOfflineDays);
        }

        /// <summary>
        /// Forgets the tokens of the signed-in user; the client's registration stays.
        /// </summary>
        public void Clear()
        {
            AuthorizationCode = string.Empty;
            AccessToken = string.Empty;
            RefreshToken = string.Empty;
            IsValid = false;
        }
    }
}
