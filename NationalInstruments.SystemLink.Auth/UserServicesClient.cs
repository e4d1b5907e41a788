using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemLink.Auth
{
    public interface IUserServicesClient
    {
        /// <summary>
        /// The caller an API key stands for; unauthenticated when the user services refuse the key.
        /// </summary>
        Task<AuthResult> AuthAsync(string apiKey);

        /// <summary>
        /// The organization the key acts in, with its workspaces.
        /// </summary>
        Task<OrgResponse> GetSystemLinkOrgAsync(string apiKey);

        /// <summary>
        /// A key that acts in the requested organization with the requested policies.
        /// </summary>
        Task<CreateSessionKeyResponse> CreateSessionKeyAsync(string apiKey, CreateSessionKeyRequest request);
    }

    /// <summary>
    /// Client of the user services over HTTP (the sign-in server of the platform, at the configured address),
    /// authenticated with the API key given to each call in the x-ni-api-key header.
    /// </summary>
    public class UserServicesClient : IUserServicesClient
    {
        public const string ApiKeyHeader = "x-ni-api-key";

        private static readonly JsonSerializerOptions SerializerOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        private readonly Uri _userServicesUri;
        private readonly HttpClient _httpClient;
        private readonly ILogger _logger;

        public UserServicesClient(Uri userServicesUri, HttpClient httpClient, ILogger logger)
        {
            _userServicesUri = userServicesUri ?? throw new ArgumentNullException(nameof(userServicesUri));
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _logger = logger;
        }

        public async Task<AuthResult> AuthAsync(string apiKey)
        {
            using var response = await SendAsync(HttpMethod.Get, "niauth/v1/auth", apiKey, null).ConfigureAwait(false);
            if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
            {
                _logger?.LogDebug("The user services refused the API key.");
                return AuthResult.CreateUnauthenticated();
            }

            response.EnsureSuccessStatusCode();
            var body = await response.Content.ReadFromJsonAsync<AuthResponse>(SerializerOptions).ConfigureAwait(false);
            return body.Org == null
                ? AuthResult.CreateAuthenticated(body.User)
                : AuthResult.CreateSuccess(body.User, body.Org, body.Workspaces, body.Policies);
        }

        public async Task<OrgResponse> GetSystemLinkOrgAsync(string apiKey)
        {
            using var response = await SendAsync(HttpMethod.Get, "niuser/v1/orgs/default", apiKey, null).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<OrgResponse>(SerializerOptions).ConfigureAwait(false);
        }

        public async Task<CreateSessionKeyResponse> CreateSessionKeyAsync(string apiKey, CreateSessionKeyRequest request)
        {
            using var response = await SendAsync(HttpMethod.Post, "niauth/v1/session-keys", apiKey, request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<CreateSessionKeyResponse>(SerializerOptions).ConfigureAwait(false);
        }

        private Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, string apiKey, object body)
        {
            var request = new HttpRequestMessage(method, new Uri(_userServicesUri, path));
            request.Headers.TryAddWithoutValidation(ApiKeyHeader, apiKey ?? string.Empty);
            if (body != null)
            {
                request.Content = JsonContent.Create(body, body.GetType(), options: SerializerOptions);
            }

            return _httpClient.SendAsync(request);
        }

        private class AuthResponse
        {
            public User User { get; set; }

            public Org Org { get; set; }

            public List<WorkspaceDefinition> Workspaces { get; set; }

            public List<AuthPolicy> Policies { get; set; }
        }
    }

    public class CreateSessionKeyRequest
    {
        public string OrgId { get; private set; }

        /// <summary>
        /// Whether the user services may hand back a session key they made before.
        /// </summary>
        public bool Caching { get; private set; }

        /// <summary>
        /// What the key may do; none: what the requesting key may do.
        /// </summary>
        public List<AuthPolicy> Policies { get; private set; }

        public class Builder
        {
            private readonly CreateSessionKeyRequest _request = new CreateSessionKeyRequest();

            public Builder WithOrgId(string orgId)
            {
                _request.OrgId = orgId;
                return this;
            }

            public Builder WithCaching(bool caching)
            {
                _request.Caching = caching;
                return this;
            }

            public Builder WithPolicies(IEnumerable<AuthPolicy> policies)
            {
                _request.Policies = new List<AuthPolicy>(policies);
                return this;
            }

            public CreateSessionKeyRequest Build() => _request;
        }
    }

    public class CreateSessionKeyResponse
    {
        public string Secret { get; set; }
    }
}
