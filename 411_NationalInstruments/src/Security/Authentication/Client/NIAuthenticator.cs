using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.Security.Authentication.Client
{
    // allow system to run without cookies if cookies not available
    public class CookieAccess
    {
        protected CookieAccess()
        {
        }
        private static readonly object _instanceLock = new object();
        private static CookieAccess _defaultInstance;
        public static CookieAccess DefaultNoAccess
        {
            get
            {
                // Double-checked lazy creation: the inner check stops two threads that both saw
                // null from each creating an instance.
                if (_defaultInstance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = new CookieAccess();
                        }
                    }
                }

                return _defaultInstance;
            }
        }
        /// <summary>
        /// The default has no cookie store, so every read returns an empty string.
        /// </summary>
        public virtual ValueTask<string> GetCookieValueAsync(string cookieName)
        {
            return new ValueTask<string>(string.Empty);
        }

        public virtual ValueTask SetCookieValueAsync(string cookieName, string cookieValue)
        {
            // Writes are discarded by the default.
            return new ValueTask();
        }
    }

    // Generic Interface for a browser - implementation is browser specific
    // implementer must also have a no-arg constructor (implicit or explicit)
    public interface IBrowserLogger
    {
        void Log(string message);
    }

    // for User/Group management local API
    public class NIAuthConstants
    {
        // permissions
        public const string GetDB = "GetDB";
        public const string Reboot = "Reboot";
        public const string SetDB = "SetDB";
        public const string WIFConfigureAppServer = "WIFConfigureAppServer";
        public const string SSLAdminReadCerts = "SSLAdminReadCerts";
        public const string SSLAdminModifyCerts = "SSLAdminModifyCerts";
        // system web server community permission, not available to external community
        public const string ManageWS = "ManageWS";
        public const string UndeployWS = "UndeployWS";
        public const string GetWSAPIKey = "GetWSAPIKey";
        public const string SetWSAPIKey = "SetWSAPIKey";

        // constant names, ids

        // special id: administrators belongs to itself
        public const UInt16 AdministratorsId = 0;
        // special id: everyone belongs to itself
        public const UInt16 EveryoneId = 3;
        // admin user
        public const UInt16 AdminId = 0;
        /// <summary>
        /// The largest UInt16 value, kept as an id that no real user or group uses.
        /// </summary>
        public const UInt16 InvalidId = 65535;
        public const string AdminName = "admin";
        public const string AdministratorsName = "administrators";
        public const string EveryoneName = "everyone";
        public const string NewUsernamePrefix = "newuser";
        public const string NewPermissionNamePrefix = "newpermission";


    }
    /// <summary>
    /// Base HttpRequestException class used to represent failed responses targeted at NIAuth and SS. <br></br>
    /// Parent class <see cref="HttpRequestException"/> has further details on when and why exceptions might be returned.
    /// </summary>
    public class NIAuthHttpRequestException : HttpRequestException
    {
        /// <summary>
        /// Which operation is associated with this request.
        /// </summary>
        public NIAuthOperation Operation { get; }
        /// <summary>
        /// The reason phrase contained in the <see cref="HttpResponseMessage"/> associated with this request.
        /// </summary>
        public string ReasonPhrase { get; }

        internal NIAuthHttpRequestException(HttpRequestException exception, NIAuthOperation operation)
            : this(exception, string.Empty, operation)
        { }

        /// <summary>
        /// Message and inner exception are copied from the original exception, but its stack trace
        /// is not.
        /// </summary>
        internal NIAuthHttpRequestException(HttpRequestException exception, string reasonPhrase, NIAuthOperation operation)
            : base(exception.Message, exception.InnerException)
        {
            Operation = operation;
            ReasonPhrase = reasonPhrase;
        }

        /// <summary>
        /// Factory method used to return an instance of a NIAuthHttpRequestException (or sub class thereof).  Depending
        /// on the http response code, the returned exception may indicate that access was denied, a resource is not found,
        /// or may simply be a generic NIAuthHttpRequestException.
        /// </summary>
        /// <param name="e">
        /// The originating HttpRequestException from which to create a NIAuth one.
        /// </param>
        /// <param name="statusCode">
        /// The status code returned from the server.
        /// </param>
        /// <param name="operation">
        /// The NIAuth operation associated with this request.
        /// </param>
        /// <returns></returns>
        public static NIAuthHttpRequestException FromHttpRequestException(HttpRequestException e, HttpStatusCode? statusCode, NIAuthOperation operation)
        {
            // The empty reason phrase reaches only the generic exception; the forbidden and not
            // found subtypes always store string.Empty.
            return FromHttpRequestException(e, statusCode, string.Empty, operation);

        }

        /// <summary>
        /// Factory method used to return an instance of a NIAuthHttpRequestException (or sub class thereof).  Depending
        /// on the http response code, the returned exception may indicate that access was denied, a resource is not found,
        /// or may simply be a generic NIAuthHttpRequestException.  The reason phrase from the server is kept on the
        /// generic exception to help in constructing the error handling in client code.
        /// </summary>
        /// <param name="e">
        /// The originating HttpRequestException from which to create a NIAuth one.
        /// </param>
        /// <param name="statusCode">
        /// The status code returned from the server.
        /// </param>
        /// <param name="reasonPhrase">
        /// The reason phrase returned from the server.
        /// </param>
        /// <param name="operation">
        /// The NIAuth operation associated with this request.
        /// </param>
        /// <returns></returns>
        public static NIAuthHttpRequestException FromHttpRequestException(HttpRequestException e, HttpStatusCode? statusCode, string reasonPhrase, NIAuthOperation operation)
        {
            NIAuthHttpRequestException niAuthException;

            // A null status code matches neither branch and produces the generic exception.
            if (statusCode == HttpStatusCode.Forbidden)
            {
                niAuthException = new NIAuthAccessForbiddenException(e, operation);
            }
            else if (statusCode == HttpStatusCode.NotFound)
            {
                niAuthException = new NIAuthNotFoundException(e, operation);
            }
            else
            {
                // Only the generic case keeps the reason phrase; the subtypes rely on their type
                // to say what went wrong.
                niAuthException = new NIAuthHttpRequestException(e, reasonPhrase, operation);
            }

            return niAuthException;
        }
    }

    /// <summary>
    /// Specific HttpRequestException class used to represent Forbidden responses targeted at NIAuth and SS. <br></br>
    /// </summary>
    public class NIAuthAccessForbiddenException : NIAuthHttpRequestException
    {
        internal NIAuthAccessForbiddenException(HttpRequestException exception, NIAuthOperation operation)
            : base(exception, operation)
        { }
    }

    /// <summary>
    /// Specific HttpRequestException class used to represent Not Found responses targeted at NIAuth and SS. <br></br>
    /// </summary>
    public class NIAuthNotFoundException : NIAuthHttpRequestException
    {
        internal NIAuthNotFoundException(HttpRequestException exception, NIAuthOperation operation)
            : base(exception, operation)
        { }
    }
    /// <summary>
    /// The various HTTP operations that the user of the authenticator may be requesting.  This is used in the
    /// context of raising NIAuthHttpRequestExceptions that are more specifically targeted.
    /// </summary>
    public enum NIAuthOperation
    {
        /// <summary>
        /// WebServers reports every failure as Other.
        /// </summary>
        GetUser, GetDB, SetUser, SetDB, Other
    }

    /// <summary>
    /// The process-wide authenticator for the target host whose services this process configures.
    /// </summary>
    public class NIAuthenticator
    {
        private NIAuthenticator(Uri host)
        {
            Host = host;
        }

        /// <summary>
        /// The authenticator made by CreateInstance; null until then.
        /// </summary>
        public static NIAuthenticator Instance { get; private set; }

        /// <summary>
        /// The target host the authenticator was created for.
        /// </summary>
        public Uri Host { get; }

        public static void CreateInstance(Uri host)
        {
            Instance = new NIAuthenticator(host);
        }
    }
}
