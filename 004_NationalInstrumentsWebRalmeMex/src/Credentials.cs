/*
 * Abstract sign-in description whose three static factories each return a different internal
 * subclass: a username and password pair, a remember-me token, or an empty marker for cookie-based
 * sign-in. Callers only ever hold the base type, so the subclass that was created is what records
 * the kind of sign-in. Values are stored as given with no checks, so null or empty strings pass
 * through.
 */
namespace NationalInstruments.Web.RalmeMex
{
    public abstract class Credentials
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "username", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Username", Justification = "TODO")]
        public static Credentials CreateFromUsernamePassword(string username, string password)
        {
            return new UsernamePasswordCredentials(username, password);
        }

        public static Credentials CreateFromRememberMeToken(string rememberMeToken)
        {
            return new RememberMeTokenCredentials(rememberMeToken);
        }

        public static Credentials CreateFromNICookies()
        {
            return new NiCookieCredentials();
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class RememberMeTokenCredentials : Credentials
    {
        /// <summary>
        /// Set only in the constructor; the read-only property exposes it.
        /// </summary>
        private string _rememberMeToken;

        public string RememberMeToken
        {
            get
            {
                return _rememberMeToken;
            }
        }

        public RememberMeTokenCredentials(string rememberMeToken)
        {
            _rememberMeToken = rememberMeToken;
        }
    }

    internal class UsernamePasswordCredentials : Credentials
    {
        public UsernamePasswordCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        /// <summary>
        /// Private setters fix the pair once the constructor has run.
        /// </summary>
        public string Username { get; private set; }

        public string Password { get; private set; }
    }

    /// <summary>
    /// Sign-in through the cookies of the hosting browser; it carries no data of its own.
    /// </summary>
    internal class NiCookieCredentials : Credentials
    {
    }
}
