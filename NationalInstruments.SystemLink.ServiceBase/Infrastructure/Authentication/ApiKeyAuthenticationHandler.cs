/*
 * Authenticates a request from its x-ni-api-key header by asking the user services client for an
 * AuthResult. A request without the header gets NoResult, so the decision is left to other schemes
 * and filters. With a key, the answer is stored in HttpContext.Items before its status is checked,
 * so GetAuthResult returns it even for a rejected key. An accepted key becomes a principal with
 * the user id as its name identifier and an "org" claim, each empty when the user or organization
 * is absent.
 */
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.SystemLink.ServiceBase.Infrastructure.Authentication
{
    /// <summary>
    /// The "API Key" authentication scheme: the key in the x-ni-api-key header is checked with
    /// the user services, and their answer is kept with the request for the controllers.
    /// </summary>
    public class ApiKeyAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
    {
        public const string SchemeName = "API Key";
        public const string ApiKeyHeaderName = "x-ni-api-key";
        private const string AuthResultItemKey = "NationalInstruments.SystemLink.Auth.AuthResult";

        private readonly IUserServicesClient _userServicesClient;

        public ApiKeyAuthenticationHandler(
            IOptionsMonitor<AuthenticationSchemeOptions> options,
            ILoggerFactory logger,
            UrlEncoder encoder,
            IUserServicesClient userServicesClient)
            : base(options, logger, encoder)
        {
            _userServicesClient = userServicesClient;
        }

        /// <summary>
        /// The ?. returns null for a null context, and the as-cast returns null for a stored value
        /// of any other type.
        /// </summary>
        public static AuthResult GetAuthResult(HttpContext context)
            => context?.Items[AuthResultItemKey] as AuthResult;

        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            string apiKey = Request.Headers[ApiKeyHeaderName];
            if (string.IsNullOrEmpty(apiKey))
            {
                return AuthenticateResult.NoResult();
            }

            // An exception from AuthAsync is not caught here and leaves the handler.
            var authResult = await _userServicesClient.AuthAsync(apiKey).ConfigureAwait(false);
            // It is stored before the status check so the authorization attribute can read the
            // result through GetAuthResult whether or not the key passed.
            Context.Items[AuthResultItemKey] = authResult;
            if (authResult.Status != AuthStatus.OK)
            {
                return AuthenticateResult.Fail("The API key was not accepted.");
            }

            var identity = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, authResult.User?.Id ?? string.Empty),
                new Claim("org", authResult.Org?.Id ?? string.Empty)
            }, Scheme.Name);
            return AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), Scheme.Name));
        }
    }
}
