using System.Collections.ObjectModel;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// A session with the services, as the authentication service returned it.
    /// </summary>
    public class Session
    {
        public Session(string authToken, string secret, UserDetails userDetails)
            : this(authToken, secret, null, userDetails)
        {
        }

        public Session(string authToken, string secret, string rememberMeToken, UserDetails userDetails)
            : this(authToken, secret, rememberMeToken, userDetails, new ReadOnlyCollection<Account>(new Account[0]), null)
        {
        }

        public Session(string authToken, string secret, string rememberMeToken, UserDetails userDetails,
            ReadOnlyCollection<Account> accounts, UserKey key)
        {
            AuthToken = authToken;
            Secret = secret;
            RememberMeToken = rememberMeToken;
            UserDetails = userDetails;
            Accounts = accounts;
            Key = key;
        }

        /// <summary>
        /// Gets the token sent with each request of the session (the x-ni-authtoken header).
        /// </summary>
        public string AuthToken { get; private set; }

        public string Secret { get; private set; }

        /// <summary>
        /// Gets the token that signs in again without a password; null unless "remember me" was asked.
        /// </summary>
        public string RememberMeToken { get; private set; }

        public UserDetails UserDetails { get; private set; }

        public ReadOnlyCollection<Account> Accounts { get; private set; }

        public UserKey Key { get; private set; }
    }

    /// <summary>
    /// The signed-in user.
    /// </summary>
    public class UserDetails
    {
        /// <summary>
        /// Used when the service returns no user details.
        /// </summary>
        public static readonly UserDetails Default = new UserDetails(string.Empty);

        public UserDetails(string username)
        {
            Username = username;
        }

        public string Username { get; private set; }
    }

    /// <summary>
    /// An account of the signed-in user.
    /// </summary>
    public class Account
    {
        public Account(string accountId)
        {
            AccountId = accountId;
        }

        public string AccountId { get; private set; }
    }
}
