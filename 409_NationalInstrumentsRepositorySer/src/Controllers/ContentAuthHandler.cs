/*
 * Authorizes a web request by turning its headers into an API key and passing that key to the user
 * services client. AuthorizeRequest first calls GetApiKey, which tries the X-NI-API-KEY header and
 * then the password part of a Basic Authorization header. If neither yields a key and
 * unauthenticated content access is enabled, it uses the whitelisted key to get a cached session
 * key for the default organization. That organization's Id is fetched once and then kept in
 * _defaultOrgId for later requests.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Text;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Settings;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    /// <summary>
    /// Handler for authenticating web requests, given an object containing authentication setting values.
    /// </summary>
    public class ContentAuthHandler : IAuthHandler
    {
        private readonly ILogger _logger;
        private readonly IUserServicesClient _client;
        private readonly ISettingsProvider _settingsProvider;
        
        private const string OrgIdKey = "orgId";
        private const string UserIdKey = "userId";
        private const string ApiKeyHeader = "X-NI-API-KEY";
        private const string AuthorizationHeader = "AUTHORIZATION";

        /// <summary>
        /// Filled on the first GetDefaultOrgId call; while it is null or empty, each call asks the
        /// client again.
        /// </summary>
        private string _defaultOrgId;

        /// <summary>
        /// Injectable constructor.
        /// </summary>
        /// <param name="logger">Logger to use</param>
        /// <param name="client">User services client to use for connecting to the authentication services for made requests</param>
        /// <param name="settingsProvider">Settings provider to read settings from</param>
        public ContentAuthHandler(
            ILogger logger, 
            IUserServicesClient client, 
            ISettingsProvider settingsProvider)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _settingsProvider = settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
        }

        /// <inheritdoc />
        public async Task<AuthResult> AuthorizeRequest(IDictionary<string, string> headers)
        {
            // Header names are matched by the dictionary's own comparer, so the caller's
            // dictionary decides whether lookup ignores case.
            string apiKey = GetApiKey(headers);

            // With the setting off, a missing key is passed to AuthAsync as null, and the client
            // decides the result.
            if (string.IsNullOrEmpty(apiKey) && _settingsProvider.UnauthenticatedContentAccess)
            {
                apiKey = await GetDefaultOrgApiKey();
            }

            var authResult = await _client.AuthAsync(apiKey)
                                          .ConfigureAwait(false);
            
            // Org and user Ids are added to log metadata only when the result includes an
            // organization.
            if (authResult.Status == AuthStatus.AUTHENTICATED_WITH_ORG)
            {
                _logger.AddMetadata(OrgIdKey, authResult.Org.Id);
                _logger.AddMetadata(UserIdKey, authResult.User.Id);
            }

            return authResult;
        }

        private string GetApiKey(IDictionary<string, string> headers)
        {
            // An empty X-NI-API-KEY value falls through to the Authorization header instead of
            // being used.
            if (headers.TryGetValue(ApiKeyHeader, out var apiKey) && !string.IsNullOrEmpty(apiKey))
            {
                return apiKey;
            }

            // The scheme is not checked, so any scheme whose parameter decodes to exactly
            // "name:key" is accepted.
            if (headers.TryGetValue(AuthorizationHeader, out var authHeader) && 
                AuthenticationHeaderValue.TryParse(authHeader, out var authenticationHeaderValue) &&
                TryParseBasicAuth(authenticationHeaderValue.Parameter, out var apiKeyBasic) &&
                !string.IsNullOrEmpty(apiKeyBasic))
            {
                return apiKeyBasic;
            }

            return null;
        }

        private bool TryParseBasicAuth(string encodedAuthorizationHeader, out string apiKey)
        {
            string authCredentials;
            try 
            {
                // A null parameter makes FromBase64String throw ArgumentNullException, an
                // ArgumentException, so it is caught below and returns false.
                authCredentials = Encoding.GetEncoding("iso-8859-1").GetString(Convert.FromBase64String(encodedAuthorizationHeader));
            }
            catch (Exception ex) when (ex is FormatException ||
                                       ex is ArgumentException ||
                                       ex is System.Text.DecoderFallbackException)
            {
                apiKey = null;
                return false;
            }

            // Only the part after the colon is the key; for "user:abc" the key is "abc", while
            // "user:a:b" splits into three parts and is rejected.
            var creds = authCredentials.Split(":");
            if (creds.Length == 2)
            {
                apiKey = creds[1];
                return true;
            }

            apiKey = null;
            return false;  
        }
        
        private async Task<string> GetDefaultOrgApiKey()
        {
            string defaultOrgId = await GetDefaultOrgId();
            CreateSessionKeyRequest request = new CreateSessionKeyRequest.Builder().WithOrgId(defaultOrgId)
                                                                                   .WithCaching(true)
                                                                                   .Build();
            // The session key is requested with the whitelisted key, not with anything from the
            // request.
            CreateSessionKeyResponse response = await _client.CreateSessionKeyAsync(_settingsProvider.WhitelistedApiKey, request);
            return response.Secret;
        }

        private async Task<string> GetDefaultOrgId()
        {
            if (string.IsNullOrEmpty(_defaultOrgId))
            {
                var defaultOrg = await _client.GetSystemLinkOrgAsync(_settingsProvider.WhitelistedApiKey);
                _defaultOrgId = defaultOrg.Id;
            }
            return _defaultOrgId;
        }
    }
}
