#pragma warning disable CA1305

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.Errors;

namespace NationalInstruments.Skyline.MessageBus.Auth
{

    /// <summary>
    /// Per-instance state is limited to the two caches below; a new instance fetches the org again
    /// on first use, and every other call goes to the service each time.
    /// </summary>
    internal sealed class UserServicesClient
    {
        /// <summary>
        /// Cached default workspace, null until an org lookup gets through both parsing steps. Only
        /// SetDefaultWorkspace writes it, and that runs after SetOrgId. A lookup that fails at the
        /// workspace step therefore leaves _orgId filled and this field null, and the next
        /// GetGlobalDefaultWorkspaceAsync call fetches again.
        /// </summary>
        private AuthWorkspace? _defaultWorkspace;
        /// <summary>
        /// Cached org id, written only by SetOrgId. GetSystemLinkServerOrgIdAsync treats null or
        /// empty as not yet fetched.
        /// </summary>
        private string? _orgId;
        /// <summary>
        /// The same header carries whitelisted keys, ordinary API keys and session keys;
        /// SendRequestAsync puts whatever key string it is given here.
        /// </summary>
        private const string ApiKeyHeaderName = "X-NI-API-Key";
        private const string JsonContentType = "application/json";
        private const string CreateSessionKeysRoute = "/niauth/v1/session-keys";
        private const string CreateKeyRoute = "/niauth/v1/keys";
        /// <summary>
        /// Routes with {0} are filled with string.Format, and the id is inserted exactly as passed.
        /// </summary>
        private const string UpdateKeyRoute = "/niauth/v1/keys/{0}";
        /// <summary>
        /// The org name in this route contains a space, which the Uri constructor escapes as %20
        /// when the request URI is built.
        /// </summary>
        private const string SystemLinkServerOrgRoute = "/niuser/v1/orgs/SystemLink Server";
        private const string AuthRoute = "/niauth/v1/auth";
        private const string CreatePolicyRoute = "/niauth/v1/policies";
        private const string UpdatePolicyRoute = "/niauth/v1/policies/{0}";
        private const string CreatePolicyTemplateRoute = "/niauth/v1/policy-templates";
        private const string WorkspacesRoute = "/niuser/v1/workspaces";
        private const string CreateUserRoute = "/niuser/v1/users";
        private const string UpdateUserRoute = "/niuser/v1/users/{0}";
        /// <summary>
        /// Session-key lifetime sent when GetSessionKeyAsync gets no duration.
        /// </summary>
        private const int OneHourInSeconds = 3600;
        /// <summary>
        /// Value written for a missing last name or email in the create-user body. It is never sent
        /// in an update.
        /// </summary>
        private const string UserFieldPlaceholder = "-";

        /// <summary>
        /// Every request goes through this communicator. Some calls pass the cancellation token and
        /// others use the overload without one.
        /// </summary>
        private readonly IHttpCommunicator _httpCommunicator;
        /// <summary>
        /// Base address that each route is resolved against; only its scheme, host and port matter
        /// because the routes are absolute paths.
        /// </summary>
        private readonly Uri _userServicesUri;

        /// <summary>
        /// Stores both dependencies without validation. No request is made until a method is
        /// called.
        /// </summary>
        public UserServicesClient(IHttpCommunicator httpCommunicator, Uri userServicesUri)
        {
            _httpCommunicator = httpCommunicator;
            _userServicesUri = userServicesUri;
        }

        /// <summary>
        /// If the Global Default Workspace has already been computed, return it.
        /// Otherwise, compute it, store it, and return it.
        /// </summary>
        /// <returns>Global Default Workspace of the InternalOrg: SystemLink Server</returns>
        public async Task<AuthWorkspace> GetGlobalDefaultWorkspaceAsync(
            string? whitelistedApiKey,
            CancellationToken cancellationToken)
        {
            // Cache hit: no request is made once a lookup has fully succeeded.
            if (_defaultWorkspace != null)
                return _defaultWorkspace;

            // The lookup either throws or sets both caches, so the null-forgiving read below holds
            // whenever this await completes normally.
            await RetrieveDefaultOrganizationPropertiesAsync(whitelistedApiKey, cancellationToken).ConfigureAwait(false);
            return _defaultWorkspace!;
        }

        /// <summary>
        /// Fetches the org in one GET and fills both caches from a single response. Only the send
        /// sits inside the try, so only an HttpRequestException during sending becomes a wrapped
        /// SkylineException. Status failures and missing fields throw their own SkylineException,
        /// and parse errors come straight from Newtonsoft.
        /// </summary>
        private async Task RetrieveDefaultOrganizationPropertiesAsync(string? whitelistedApiKey,
            CancellationToken cancellationToken)
        {
            HttpRequestMessage request = GetSystemLinkServerOrgRequest(whitelistedApiKey);
            HttpResponseMessage response;
            try
            {
                response = await _httpCommunicator.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                // Wraps the transport error and keeps it as the inner exception.
                throw new SkylineException($"Error when sending request to UserService for SystemLink Server Org", e);
            }
            // Disposes the response when the method exits. It is declared after the try because
            // the response variable is only assigned inside it.
            using var ownedResponse = response;

            // Only 200 exactly is accepted here; any other 2xx is treated as a failure.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new SkylineException($"Error when asking UserService for SystemLink Server Org, Status Code: {response.StatusCode}",
                    SkylineErrorCodes.InternalServiceError);
            }

            // The whole body is read into a string before parsing.
            JsonOrgResponse? jsonOrgResponse = JsonConvert.DeserializeObject<JsonOrgResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            // Order matters: the id is stored before the default workspace is checked, so a
            // missing default still leaves the id cached.
            SetOrgId(jsonOrgResponse!);
            SetDefaultWorkspace(jsonOrgResponse!);
        }

        /// <summary>
        /// Builds the GET for the org route and asks for a JSON reply with an Accept header.
        /// </summary>
        private HttpRequestMessage GetSystemLinkServerOrgRequest(string? whitelistedApiKey)
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(_userServicesUri, SystemLinkServerOrgRoute),
                Headers =
                {
                    {HttpRequestHeader.Accept.ToString(), JsonContentType},
                },

            };
            // The key header is added only for a non-empty key. A null or empty key sends the
            // request without it.
            if (!string.IsNullOrEmpty(whitelistedApiKey))
            {
                request.Headers.Add(ApiKeyHeaderName, whitelistedApiKey);
            }
            return request;
        }

        private void SetOrgId(JsonOrgResponse jsonOrgResponse)
        {

            // A missing or empty id throws before anything is cached, so a later call fetches
            // again.
            string? orgId = jsonOrgResponse.Id;
            if (string.IsNullOrEmpty(orgId))
            {
                throw new SkylineException("Error when asking UserService for SystemLink Server Org Id: Org Id not found", SkylineErrorCodes.InternalServiceError);
            }
            _orgId = orgId;
        }

        private void SetDefaultWorkspace(JsonOrgResponse jsonOrgResponse)
        {
            // Every workspace is converted, then SingleOrDefault picks the one flagged default.
            // For workspaces [A default=false, B default=true] the result is B. No default gives
            // null and the exception below, and two defaults make SingleOrDefault throw
            // InvalidOperationException.
            AuthWorkspace? defaultWorkspace = jsonOrgResponse.Workspaces.Select(ConvertToWorkspace).SingleOrDefault(item => item.IsDefault);
            if (defaultWorkspace == null)
            {
                throw new SkylineException("Error when asking for default workspace: Default workspace not found", SkylineErrorCodes.InternalServiceError);
            }
            _defaultWorkspace = defaultWorkspace;
        }

        /// <summary>
        /// Retrieve a policy by id
        /// </summary>
        /// <param name="apiKey">Whitelisted API Key for the UserService</param>
        /// <param name="policyId">The policy ID of the policy</param>
        /// <returns>The policy</returns>
        /// <exception cref="SkylineException">If there is a failure to get the policy</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public async Task<PolicyResource> GetPolicyAsync(string apiKey, string policyId)
        {
            // Reuses the single-policy route shape for the GET, with the id formatted in as given.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(_userServicesUri, string.Format(UpdatePolicyRoute, policyId)),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                }
            };

            // The catch only takes HttpRequestException, so SkylineExceptions thrown inside this
            // try reach the caller unchanged.
            try
            {
                using var response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
                // A 404 is checked before the general success test and maps to NotFound, so
                // callers can tell a missing policy from a service failure.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new SkylineException($"The policy was not found.", SkylineErrorCodes.NotFound);
                }

                // Any other non-2xx status becomes InternalServiceError carrying the status code.
                if (!response.IsSuccessStatusCode)
                {
                    throw new SkylineException(
                        $"Error when getting policy by ID, status code: {response.StatusCode}",
                        SkylineErrorCodes.InternalServiceError);
                }

                
                // ConvertToPolicy parses the type name without regard to case. An unknown name
                // makes Enum.Parse throw ArgumentException, which this try does not catch.
                var jsonPolicy = JsonConvert.DeserializeObject<JsonPolicy>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                return ConvertToPolicy(jsonPolicy!);
            }
            catch (HttpRequestException ex)
            {
                throw new SkylineException("Error when getting policy", ex);
            }
        }

        /// <summary>
        /// Creates a new API key.  
        /// If there is an API key with the same name, that one is deleted first.
        /// </summary>
        /// <param name="sessionKey">The session key created by the Session key request.</param>
        /// <param name="apiKeyName">The name of the new API key to create.</param>
        /// <param name="policyIds">Policies to attach to this new api key</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <param name="workspaceId">Workspace ID to attach to this new api key</param>
        /// <returns>An API key</returns>
        /// <exception cref="Skyline.MessageBus.Auth.SkylineException">Thrown if creating the permanent key failed</exception>
        public async Task<AuthApiKey> CreateOrReplacePermanentApiKeyAsync(string sessionKey, string apiKeyName,
            IEnumerable<string> policyIds, string? workspaceId, CancellationToken cancellationToken)
        {
            ErrorResponse? errorResponse = default;
            var requestUri = new Uri(_userServicesUri, CreateKeyRoute);
            // Properties is an empty dictionary rather than null, so the body carries
            // "properties":{}.
            var content = new CreatePermanentApiKeyRequestBody
            {
                Name = apiKeyName,
                PolicyIds = policyIds,
                DefaultWorkspace = workspaceId,
                Properties = new Dictionary<string, string>(0),
            };

            try
            {
                // Attempts are counted from 1 with no loop condition. A conflict retry is allowed
                // only while i < 5, so there are at most four deletions and five POSTs. For
                // example, POST 1 returns 409 Auth.ApiKeyAlreadyExists with resourceId k7, k7 is
                // deleted, then POST 2 succeeds and its key is returned.
                for (int i = 1; ; i++)
                {
                    // Each attempt's response is disposed at the end of this block, including when
                    // continue starts the next attempt.
                    using (var response = await SendRequestAsync(HttpMethod.Post, requestUri, sessionKey, cancellationToken, content).ConfigureAwait(false))
                    {
                        // On the fifth attempt a 409 skips this branch and reaches ThrowIfFailed,
                        // which throws.
                        if (i < 5 && response.StatusCode == HttpStatusCode.Conflict)
                        {
                            ErrorResponse? resp = errorResponse = await ReadErrorResponseAsync(response).ConfigureAwait(false);
                            // The error name must match exactly. Another name, an unreadable body
                            // (null) or a missing or empty resourceId falls through to
                            // ThrowIfFailed.
                            if (resp?.Error?.Name == "Auth.ApiKeyAlreadyExists")
                            {
                                // delete error.ResourceId
                                if (resp.Error.ResourceId is string resourceId && resourceId.Length > 0)
                                {
                                    // The existing key is deleted with the same session key. A
                                    // failed delete throws and ends the loop, and nothing is
                                    // created.
                                    await DeletePermanentApiKeyAsync(sessionKey, resourceId, cancellationToken).ConfigureAwait(false);
                                    continue;
                                }
                            }
                        }
                        // Any non-2xx status throws here. A success is parsed and returned on the
                        // same attempt.
                        ThrowIfFailed(response, "creating permanent API key '{0}'", apiKeyName);
                        return await ReadJsonResponseAsync<AuthApiKey>(response).ConfigureAwait(false);
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // Covers transport errors from the POSTs and from reading conflict bodies. The
                // delete wraps its own transport errors before they get here.
                throw new SkylineException("Error when creating permanent API key", ex);
            }
        }

        /// <summary>
        /// Shared builder for the key-based calls. It sets the method, URI and key header, attaches
        /// a UTF-8 JSON body only when jsonBody is not null, and returns the communicator's task
        /// without awaiting it, so the caller owns and disposes the response.
        /// </summary>
        private Task<HttpResponseMessage> SendRequestAsync(HttpMethod method, Uri requestUri, string apiKey, CancellationToken cancellationToken, object? jsonBody = null)
        {
            var request = new HttpRequestMessage
            {
                Method = method,
                RequestUri = requestUri,
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                }
            };

            if (jsonBody != null)
            {
                // Default serializer settings apply, so each DTO's JsonProperty attributes decide
                // the names and which nulls are left out.
                var serializedContent = JsonConvert.SerializeObject(jsonBody);
                request.Content = new StringContent(serializedContent, Encoding.UTF8, JsonContentType);
            }

            return _httpCommunicator.SendAsync(request, cancellationToken);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private static void ThrowIfFailed(HttpResponseMessage response, string operation, params object[] args)
        { 
            // Any 2xx passes; everything else throws InternalServiceError.
            if (!response.IsSuccessStatusCode)
            {
                // The URI comes from the request attached to the response, so the message names
                // the address actually sent.
                throw new SkylineException($"Error when {string.Format(operation, args)}: {response.RequestMessage!.RequestUri!} returned {response.StatusCode}",
                    SkylineErrorCodes.InternalServiceError);
            }
        }

        /// <summary>
        /// Any exception while reading or parsing, an HttpRequestException included, becomes a
        /// SkylineException here, so callers' HttpRequestException catches never see read failures.
        /// </summary>
        private static async Task<TContent> ReadJsonResponseAsync<TContent>(HttpResponseMessage response)
        {
            try
            {
                // A body of "null" gives default(TContent); the null-forgiving operator does not
                // change that.
                return JsonConvert.DeserializeObject<TContent>(await response.Content.ReadAsStringAsync().ConfigureAwait(false))!;
            }
            catch (Exception ex)
            {
                throw new SkylineException($"Error reading response", ex);
            }
        }

        /// <summary>
        /// Delete the API key using the API Key ID
        /// </summary>
        /// <param name="sessionKey">The session key created by the Session key request.</param>
        /// <param name="apiKeyId">The ID of the api key</param>
        /// <param name="cancellationToken">The cancellation token</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public async Task DeletePermanentApiKeyAsync(string sessionKey, string apiKeyId, CancellationToken cancellationToken)
        {
            // The key id is formatted into the route as given.
            var requestUri = new Uri(_userServicesUri, string.Format(UpdateKeyRoute, apiKeyId));
            try
            {
                using var response = await SendRequestAsync(HttpMethod.Delete, requestUri, sessionKey, cancellationToken).ConfigureAwait(false);
                // Any non-2xx status throws, including one for a key that no longer exists.
                ThrowIfFailed(response, "deleting API key '{0}'", apiKeyId);
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when deleting API key", e);
            }
        }

        /// <summary>
        /// Creates a policy
        /// </summary>
        public async Task<string> CreatePolicyAsync(string apiKey, PolicyResource policy)
        {
            // Id and Properties stay null and are left out of the body. Type is always written,
            // and Name is written only when set.
            JsonPolicy jsonPolicy = ConvertToJson(policy);
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_userServicesUri, CreatePolicyRoute),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                },
                Content = new StringContent(JsonConvert.SerializeObject(jsonPolicy), Encoding.UTF8, JsonContentType),
            };

            try
            {
                // This call uses the overload without a cancellation token.
                using var response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new SkylineException(
                        $"Error when creating policy, status code: {response.StatusCode}",
                        SkylineErrorCodes.InternalServiceError);
                }

                // Only the id is taken from the returned policy.
                var jsonUser = JsonConvert.DeserializeObject<JsonPolicy>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                return jsonUser!.Id!;
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when creating policy", e);
            }
        }

        /// <summary>
        /// Delete the policy using the policy ID
        /// </summary>
        /// <param name="apiKey">Whitelisted API Key for the UserService</param>
        /// <param name="policyId">The ID of the policy</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public async Task DeletePolicyAsync(string apiKey, string policyId)
        {
            // Same route as GetPolicyAsync, sent as a DELETE.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(_userServicesUri, string.Format(UpdatePolicyRoute, policyId)),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                }
            };

            try
            {
                using var response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
                // No status gets special handling here, so a 404 throws InternalServiceError,
                // unlike the NotFound code in GetPolicyAsync.
                if (!response.IsSuccessStatusCode)
                {
                    throw new SkylineException(
                        $"Error when deleting policy, status code: {response.StatusCode}",
                        SkylineErrorCodes.InternalServiceError);
                }
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when deleting policy", e);
            }
        }

        /// <summary>
        /// Creates a new policy from a template.
        /// </summary>
        /// <param name="apiKey">An API key</param>
        /// <param name="name">Name of the new policy</param>
        /// <param name="templateId">ID of the template</param>
        /// <param name="workspaceId">Workspace being saved to</param>
        /// <param name="type">Whether this policy will be a global or namespace client type</param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns>ID of the new policy</returns>
        public async Task<string> CreatePolicyAsync(string apiKey, string name, string templateId, string? workspaceId, 
            PolicyType type, CancellationToken cancellationToken)
        {
            // Policies are created at the same route as the other CreatePolicyAsync overload, but
            // this body names a template instead of carrying statements.
            var requestUri = new Uri(_userServicesUri, CreatePolicyRoute);
            // Here the type is written by StringEnumConverter with camelCase naming, while the
            // other overload lower-cases the whole enum name. The two give different text for any
            // name with more than one capital letter.
            var requestBody = new CreatePolicyFromTemplateRequestBody
            {
                Name = name,
                PolicyType = type,
                Properties = new Dictionary<string, string>(0),
                TemplateId = templateId,
                Workspace = workspaceId,
            };

            try
            {
                // This overload uses the shared sender and passes the caller's cancellation token.
                using var response = await SendRequestAsync(HttpMethod.Post, requestUri, apiKey, cancellationToken, requestBody).ConfigureAwait(false);
                // A null workspaceId is rendered as an empty string inside the quotes of the error
                // message.
                ThrowIfFailed(response, "creating policy '{0}' from template '{1}' in workspace '{2}'", name, templateId, workspaceId);

                // Response content example for successful policy creation:
                // {"id":"db91b1bg-0539-4245-bc3c-781d0a5e9da3","orgId":"ace081eb9b4c422fba5ad47cef72b728","name":"Created from Test Template",
                // "templateId":"None","workspace":"efd3ecda-e879-42cc-b7eb-e9d7796293f0","type":"GLOBAL_CLIENT","statements":[{"resource":["r1","r2","r3"],"actions":["actions:action1"],"resourceConstraints":null,"workspace":null}],"workspaceCount":0,"properties":null}

                // We only care about the policy ID here.
                var jsonPolicy = await ReadJsonResponseAsync<JsonPolicy>(response).ConfigureAwait(false);
                // The id is the only field used from the response, as the sample above shows.
                return jsonPolicy.Id!;
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when creating policy from template", e);
            }
        }

        /// <summary>
        /// Get SessionKeyResponse that contains a Session Key from the UserService
        /// </summary>
        /// <param name="whitelistedApiKey">Whitelisted API Key for the UserService</param>
        /// <param name="userId">The UserId that you would like to get the policies for</param>
        /// <param name="policies">A list of policies that will be returned</param>
        /// <param name="duration">The duration of the session key.  Service enforces a max duration of 24 hours.</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The session key</returns>
        public async Task<GetSessionKeyResponse> GetSessionKeyAsync(
            string whitelistedApiKey,
            string userId,
            IEnumerable<AuthPolicy>? policies,
            TimeSpan? duration = default,
            CancellationToken cancellationToken = default)
        {
            // Building the request can itself make a network call when the org id is not yet
            // cached.
            HttpRequestMessage request = await GetCreateSessionKeyRequestAsync(whitelistedApiKey, userId, policies, duration,
                cancellationToken).ConfigureAwait(false);
            return await SendCreateSessionKeyRequest(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets policy templates by ids, type, name, and whether they are Build-nIn or not.
        /// </summary>
        /// <param name="sessionKey">Session key from GetSessionKeyAsync</param>
        /// <param name="ids">ID of a template</param>
        /// <param name="type">Type of policy e.g. namespace:worker</param>
        /// <param name="name">Name of the policy template</param>
        /// <param name="builtIn">Whether or not the template is shared across all orgs</param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns>Policy templates fitting the criteria</returns>
        public async Task<IEnumerable<AuthPolicyTemplate>> GetPolicyTemplatesAsync(
            string sessionKey,
            IEnumerable<string>? ids,
            PolicyTemplateType? type,
            string? name,
            bool? builtIn,
            CancellationToken cancellationToken)
        {
            // The filters are turned into a query string before the request is sent.
            var requestUri = BuildPolicyTemplateQuery(type, name, builtIn, ids);
            try
            {
                using var response = await SendRequestAsync(HttpMethod.Get, requestUri, sessionKey, cancellationToken).ConfigureAwait(false);
                // Only the operation name goes into the message, because this call has no
                // arguments to format.
                ThrowIfFailed(response, "getting policy templates");
                // Unwraps the policyTemplates array from its response envelope.
                return (await ReadJsonResponseAsync<GetPolicyTemplatesResponseBody>(response).ConfigureAwait(false)).PolicyTemplates!;
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when getting policy templates", e);
            }
        }

        /// <summary>
        /// Adds parameters in a fixed order (type, name, builtIn, id) and only for the filters that
        /// are given. With name "a b" and builtIn false the route becomes
        /// /niauth/v1/policy-templates?name=a%20b&amp;builtIn=false.
        /// </summary>
        private Uri BuildPolicyTemplateQuery(PolicyTemplateType? type, string? name, bool? builtIn, IEnumerable<string>? ids)
        {
            var queryParams = new List<string>();
            if (type != null)
            {
                // The whole enum name is lower-cased with the invariant culture and is not
                // escaped.
                queryParams.Add("type=" + type.Value.ToString().ToLowerInvariant());
            }

            if (name != null)
            {
                // The name is URL-encoded, so characters such as '&', '=', '#' or spaces in it do
                // not change the query string.
                queryParams.Add("name=" + Uri.EscapeDataString(name));
            }

            if (builtIn != null)
            {
                // The literals avoid bool.ToString(), which would give "True" or "False".
                queryParams.Add("builtIn=" + (builtIn.Value ? "true" : "false"));
            }

            // A null or empty id list adds nothing. Each id is escaped on its own and joined with
            // literal commas, so ["a", "b,c"] gives id=a,b%2Cc.
            if (ids != null && ids.Any())
            {
                queryParams.Add("id=" + string.Join(",", ids.Select(id => Uri.EscapeDataString(id))));
            }

            string route = CreatePolicyTemplateRoute;
            // With no filters the bare route is used, without a trailing '?'.
            if (queryParams.Count > 0)
            {
                route += "?" + string.Join("&", queryParams);
            }

            return new Uri(_userServicesUri, route);
        }

        private async Task<HttpRequestMessage> GetCreateSessionKeyRequestAsync(
            string whitelistedApiKey,
            string userId,
            IEnumerable<AuthPolicy>? policies,
            TimeSpan? duration,
            CancellationToken cancellationToken)
        {
            // Checked before any network call. Exactly 24 hours passes and 24 hours plus one
            // second is rejected. Because the method is async, the ArgumentException faults the
            // returned task and surfaces where it is awaited.
            if (duration != null && duration > TimeSpan.FromHours(24))
            {
                throw new ArgumentException("Duration cannot exceed 24 hours.", nameof(duration));
            }

            // Uses the cached org id, or fetches it with the same whitelisted key, which also
            // caches the default workspace.
            string systemLinkServerOrgId = await GetSystemLinkServerOrgIdAsync(whitelistedApiKey, cancellationToken).ConfigureAwait(false);
            // A null policies argument leaves Policies null, and its attribute drops it from the
            // JSON. A given duration is rounded by Convert.ToInt32 to the nearest whole second,
            // with halves going to even: 90 minutes gives 5400 and 2.5 seconds gives 2.
            var createSessionKeyRequestBody = new CreateSessionKeyRequestBody
            {
                OrgId = systemLinkServerOrgId,
                UserId = userId,
                Policies = policies == null
                    ? null
                    : ConvertToJson(policies),
                DurationSeconds = duration == null
                    ? OneHourInSeconds
                    : Convert.ToInt32(duration.Value.TotalSeconds)
            };

            // HttpRequestHeader.Accept.ToString() yields the enum name "Accept", which is used as
            // the header name.
            return new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_userServicesUri, CreateSessionKeysRoute),
                Headers =
                {
                    { ApiKeyHeaderName, whitelistedApiKey },
                    { HttpRequestHeader.Accept.ToString(), JsonContentType },
                },
                Content = new StringContent(JsonConvert.SerializeObject(createSessionKeyRequestBody), Encoding.UTF8, JsonContentType),
            };
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "VSTHRD200:Use \"Async\" suffix for async methods", Justification = "Suppressed to enable code analysis ruleset. Evaluate and potentially fix.")]
        private async Task<GetSessionKeyResponse> SendCreateSessionKeyRequest(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            HttpResponseMessage response;
            try
            {
                response = await _httpCommunicator.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when sending create session key request", e);
            }
            // Ties disposal of the response to method exit, after the send has succeeded.
            using var ownedResponse = response;

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new SkylineException(
                    $"Error when sending create session key request to UserService, Status Code: {response.StatusCode}",
                    SkylineErrorCodes.InternalServiceError);
            }

            // The body is parsed before the response is disposed.
            return await GetSessionKeyFromResponseAsync(response).ConfigureAwait(false);
        }

        /// <summary>
        /// Shares its fetch with the default-workspace lookup, so a call to either caches both
        /// values.
        /// </summary>
        public async Task<string> GetSystemLinkServerOrgIdAsync(string? whitelistedApiKey, CancellationToken cancellationToken)
        {
            // An empty id counts as missing, though SetOrgId never stores one.
            if (!string.IsNullOrEmpty(_orgId))
            {
                return _orgId!;
            }
            await RetrieveDefaultOrganizationPropertiesAsync(whitelistedApiKey, cancellationToken).ConfigureAwait(false);
            return _orgId!;
        }

        /// <summary>
        /// Parsing gives null only for an empty or "null" body. A body without the fields still
        /// succeeds, with a null SessionKey and a default DateTime expiry.
        /// </summary>
        private static async Task<GetSessionKeyResponse> GetSessionKeyFromResponseAsync(HttpResponseMessage response)
        {
            JsonKeyResponse? keyResponse = JsonConvert.DeserializeObject<JsonKeyResponse>(await response.Content
                .ReadAsStringAsync().ConfigureAwait(false));
            if (keyResponse == null)
            {
                throw new SkylineException("Error when sending create session key request: Did not create session key",
                    SkylineErrorCodes.InternalServiceError);
            }
            return new GetSessionKeyResponse()
            {
                SessionKey = keyResponse.Secret,
                AbsoluteExpiration = keyResponse.Expiry
            };
        }

        /// <summary>
        /// ToList builds the converted list once, before it is assigned to the request body.
        /// </summary>
        private IEnumerable<JsonAuthPolicy> ConvertToJson(IEnumerable<AuthPolicy> policies)
        {
            return policies.Select(policy => ConvertToJson(policy)).ToList();
        }

        /// <summary>
        /// Only the statements are carried over; the session-key policy format has no other fields.
        /// </summary>
        private JsonAuthPolicy ConvertToJson(AuthPolicy policy)
        {
            return new JsonAuthPolicy()
            {
                Statements = ConvertToJson(policy.Statements),
            };
        }

        /// <summary>
        /// Name, type and statements are copied; id and properties are left unset.
        /// </summary>
        private JsonPolicy ConvertToJson(PolicyResource policy)
        {
            return new JsonPolicy()
            {
                Name = policy.Name,
                Type = ConvertToJson(policy.Type),
                Statements = ConvertToJson(policy.Statements),
            };
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1304:Specify CultureInfo", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private string ConvertToJson(PolicyType type)
        {
            // The whole name is lower-cased with the current culture. ConvertToPolicyType reads it
            // back with a case-insensitive parse.
            return type.ToString().ToLower();
        }

        /// <summary>
        /// Actions and Resources are copied into new lists, and a null in either makes ToList throw
        /// ArgumentNullException. Workspace is passed through as is.
        /// </summary>
        private IEnumerable<JsonStatement> ConvertToJson(IEnumerable<AuthStatement> statements)
        {
            return statements.Select(statement => new JsonStatement()
            {
                Actions = statement.Actions!.ToList(),
                Resource = statement.Resources!.ToList(),
                Workspace = statement.Workspace,
            }).ToList();
        }

        /// <summary>
        /// Returns an existing user with the same niuaId, an existing user with the same name, or a new user with the given values.
        /// If an existing user is found, updates the existing fields using the argument values.
        /// </summary>
        /// <param name="apiKey">An API key</param>
        /// <param name="niuaId">The user's niua Id.  Required.</param>
        /// <param name="firstName">The user's first name.  Optional.</param>
        /// <param name="lastName">The user's last name.  Optional.</param>
        /// <param name="email">The user's email.  Optional.</param>
        /// <returns>ID of new user</returns>
        public async Task<string> CreateOrUpdateUserAsync(string apiKey, string niuaId, string? firstName, string? lastName, string? email)
        {
            // Default first name to something that hopefully doesn't collide with an existing user
            //  Default last name and email to a hyphen, per spec

            var requestBody = new UserRequestBody
            {
                NiuaId = niuaId,
                FirstName = firstName ?? niuaId,
                LastName = lastName ?? (firstName != null ? UserFieldPlaceholder : niuaId), // If first name is not null, use the default value
                Email = email ?? UserFieldPlaceholder,
            };

            // Examples of the body built above, with niuaId u1. No names or email gives u1, u1 and
            // '-'. First name Ann alone gives Ann, '-' and '-'. Last name Lee alone gives u1, Lee
            // and '-'.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(_userServicesUri, CreateUserRoute),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                },
                Content = new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, JsonContentType),
            };

            try
            {
                using var response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
                // Any 2xx status counts as a new user, and its id is returned.
                if (response.IsSuccessStatusCode)
                {
                    var jsonUser = JsonConvert.DeserializeObject<UserResponseBody>(await response.Content.ReadAsStringAsync().ConfigureAwait(false))!;
                    return jsonUser.ID!;
                }
                else if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    // On a conflict the body is parsed to find the existing user. An unreadable
                    // body gives null and falls through to the exception below.
                    ErrorResponse? errorResponse = await ReadErrorResponseAsync(response).ConfigureAwait(false);
                    if (errorResponse?.Error?.Name == "Auth.UserAlreadyExists")
                    {
                        // The resource id in the conflict error is taken as the existing user's
                        // id.
                        string userId = errorResponse.Error.ResourceId!;

                        // If the user exists and there's a non-empty value for first name, last name, or email, update the user
                        if (firstName != null || lastName != null || email != null)
                        {
                            // The update sends only the caller's original non-null values, never
                            // the niuaId or '-' defaults built for the create body, so an existing
                            // user's fields are not overwritten with them.
                            await UpdateUserAsync(apiKey, userId, firstName, lastName, email).ConfigureAwait(false);
                        }

                        // The existing id is returned whether or not an update ran. A failed
                        // update throws instead of returning.
                        return userId;
                    }
                }

                // Reached for a failure that is not a conflict, and for a conflict with a
                // different error name.
                throw new SkylineException(
                    $"Error when creating user, Status Code: {response.StatusCode}",
                    SkylineErrorCodes.InternalServiceError);
            }
            catch (HttpRequestException e)
            {
                // Also wraps transport errors raised while the nested update is sent, since that
                // call runs inside this try.
                throw new SkylineException("Error when sending create user request", e);
            }
        }

        /// <summary>
        /// Matches error bodies shaped like {"error":{"name":...,"resourceId":...}}, the only
        /// fields the conflict handling reads.
        /// </summary>
        private class ErrorResponse
        {
            [JsonProperty("error")]
            public ErrorWithResource? Error { get; set; }
        }

        private class ErrorWithResource
        {
            [JsonProperty("name")]
            public string? Name{ get; set; }

            [JsonProperty("resourceId")]
            public string? ResourceId { get; set; }
        }

        /// <summary>
        /// Returns null for malformed JSON or a "null" body, so callers can compare names with ?.
        /// and fall through. Only JsonException is caught.
        /// </summary>
        private async Task<ErrorResponse?> ReadErrorResponseAsync(HttpResponseMessage response)
        {
            try
            {
                return JsonConvert.DeserializeObject<ErrorResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Wire shape of one statement; the resources list is named "resource" in the JSON.
        /// </summary>
        private class JsonStatement
        {
            [JsonProperty("actions")]
            public List<string>? Actions { get; set; }

            [JsonProperty("resource")]
            public List<string>? Resource { get; set; }

            [JsonProperty("workspace")]
            public string? Workspace { get; set; }
        }

        /// <summary>
        /// Policy shape used inside session-key requests and auth results, holding statements only.
        /// </summary>
        private class JsonAuthPolicy
        {
            [JsonProperty("statements")]
            public IEnumerable<JsonStatement>? Statements { get; set; }
        }

        /// <summary>
        /// Id, Name and Properties are left out when null. Type and Statements are always written,
        /// as null if unset.
        /// </summary>
        private class JsonPolicy
        {
            [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
            public string? Id { get; set; }

            [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
            public string? Name { get; set; }

            [JsonProperty("type")]
            public string? Type { get; set; }

            [JsonProperty("statements")]
            public IEnumerable<JsonStatement>? Statements { get; set; }

            [JsonProperty("properties", NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string>? Properties { get; set; }
        }

        /// <summary>
        /// Expiry is a non-nullable DateTime, so a missing "expiry" field parses as
        /// default(DateTime).
        /// </summary>
        private class JsonKeyResponse
        {
            [JsonProperty("secret")]
            public string? Secret { get; set; }

            [JsonProperty("expiry")]
            public DateTime Expiry { get; set; }
        }

        /// <summary>
        /// User shape inside auth and org responses. ConvertToUser reads every field except NiuaId.
        /// </summary>
        private class JsonUser
        {
            [JsonProperty("id")]
            public string? Id { get; set; }

            [JsonProperty("orgId")]
            public string? OrgId { get; set; }

            [JsonProperty("niuaId")]
            public string? NiuaId { get; set; }

            [JsonProperty("firstName")]
            public string? FirstName { get; set; }

            [JsonProperty("email")]
            public string? Email { get; set; }

            [JsonProperty("lastName")]
            public string? LastName { get; set; }

            [JsonProperty("login")]
            public string? Login { get; set; }
        }

        /// <summary>
        /// The "default" flag feeds IsDefault, which SetDefaultWorkspace uses to pick the cached
        /// workspace.
        /// </summary>
        private class JsonWorkspace
        {
            [JsonProperty("id")]
            public string? Id { get; set; }

            [JsonProperty("name")]
            public string? Name { get; set; }

            [JsonProperty("enabled")]
            public bool Enabled { get; set; }

            [JsonProperty("default")]
            public bool IsDefault { get; set; }
        }

        /// <summary>
        /// Org shape inside auth results, converted by ConvertToOrg.
        /// </summary>
        private class JsonOrg
        {
            [JsonProperty("id")]
            public string? Id { get; set; }

            [JsonProperty("name")]
            public string? Name { get; set; }

            [JsonProperty("ownerId")]
            public string? OwnerId { get; set; }
        }

        /// <summary>
        /// Org lookup response. Only Id and Workspaces are read.
        /// </summary>
        private class JsonOrgResponse
        {
            [JsonProperty("id")]
            public string? Id { get; set; }

            [JsonProperty("name")]
            public string? Name { get; set; }

            [JsonProperty("owner")]
            public JsonUser? Owner { get; set; }

            [JsonProperty("workspaces")]
            public List<JsonWorkspace>? Workspaces { get; set; }
        }

        /// <summary>
        /// Auth response. All four members are dereferenced with null-forgiving operators during
        /// conversion.
        /// </summary>
        private class JsonAuthResult
        {
            [JsonProperty("policies")]
            public List<JsonAuthPolicy>? Policies { get; set; }

            [JsonProperty("user")]
            public JsonUser? User { get; set; }

            [JsonProperty("org")]
            public JsonOrg? Org { get; set; }

            [JsonProperty("workspaces")]
            public List<JsonWorkspace>? Workspaces { get; set; }
        }

        /// <summary>
        /// Body for a permanent key; a null DefaultWorkspace is written as null rather than left
        /// out.
        /// </summary>
        private class CreatePermanentApiKeyRequestBody
        {
            [JsonProperty("name")]
            public string? Name { get; set; }

            [JsonProperty("policyIds")]
            public IEnumerable<string>? PolicyIds { get; set; }

            [JsonProperty("defaultWorkspace")]
            public string? DefaultWorkspace { get; set; }

            [JsonProperty("properties")]
            public IDictionary<string, string>? Properties { get; set; }
        }

        /// <summary>
        /// Body for creating a policy from a template.
        /// </summary>
        private class CreatePolicyFromTemplateRequestBody
        {
            [JsonProperty("name")]
            public string? Name { get; set; }

            [JsonProperty("templateId")]
            public string? TemplateId { get; set; }

            [JsonProperty("workspace")]
            public string? Workspace { get; set; }

            /// <summary>
            /// The enum is written as a camelCase string rather than its number.
            /// </summary>
            [JsonProperty("type")]
            [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
            public PolicyType PolicyType { get; set; }

            [JsonProperty("properties")]
            public IDictionary<string, string>? Properties { get; set; }
        }

        /// <summary>
        /// OrgId is always written. Policies, UserId and DurationSeconds are left out when null.
        /// </summary>
        private class CreateSessionKeyRequestBody
        {
            [JsonProperty("orgId")]
            public string? OrgId { get; set; }

            [JsonProperty("policies", NullValueHandling = NullValueHandling.Ignore)]
            public IEnumerable<JsonAuthPolicy>? Policies { get; set; }

            [JsonProperty("userId", NullValueHandling = NullValueHandling.Ignore)]
            public string? UserId { get; set; }

            [JsonProperty("durationSeconds", NullValueHandling = NullValueHandling.Ignore)]
            public int? DurationSeconds { get; set; }
        }

        /// <summary>
        /// Envelope around the template list; AuthPolicyTemplate is parsed directly, with no
        /// private DTO.
        /// </summary>
        private class GetPolicyTemplatesResponseBody
        {
            [JsonProperty("policyTemplates")]
            public List<AuthPolicyTemplate>? PolicyTemplates { get; set; }
        }

        /// <summary>
        /// Envelope for the workspace list. Only Workspaces is read.
        /// </summary>
        private class JsonWorkspacesResult
        {
            [JsonProperty("totalCount")]
            public int TotalCount { get; set; }

            [JsonProperty("workspaces")]
            public List<JsonWorkspace>? Workspaces { get; set; }
        }

        /// <summary>
        /// Every property ignores nulls, so only fields that are set go on the wire. That is what
        /// makes the PUT in UpdateUserAsync change only the given fields.
        /// </summary>
        private class UserRequestBody
        {
            [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
            public string? FirstName { get; set; }

            [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
            public string? LastName { get; set; }

            [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
            public string? Email { get; set; }

            [JsonProperty("niuaId", NullValueHandling = NullValueHandling.Ignore)]
            public string? NiuaId { get; set; }

            [JsonProperty("acceptedToS", NullValueHandling = NullValueHandling.Ignore)]
            public bool? AcceptedToS { get; set; }

            [JsonProperty("policies", NullValueHandling = NullValueHandling.Ignore)]
            public string[]? Policies { get; set; }

            [JsonProperty("keywords", NullValueHandling = NullValueHandling.Ignore)]
            public string[]? Keywords { get; set; }

            [JsonProperty("properties", NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string>? Properties { get; set; }
        }

        /// <summary>
        /// Inherits the request fields, so the names and email in a response parse into the same
        /// properties.
        /// </summary>
        private class UserResponseBody : UserRequestBody
        {
            [JsonProperty("id")]
            public string? ID { get; set; }

            [JsonProperty("created")]
            public string? CreatedTimestamp { get; set; }

            [JsonProperty("updated")]
            public string? UpdatedTimestamp { get; set; }

            [JsonProperty("orgId")]
            public string? OrgId { get; set; }

            [JsonProperty("status")]
            public string? Status { get; set; }
        }

        /// <summary>
        /// Updates a user in the user services user store by user ID
        /// </summary>
        /// <param name="apiKey">An API key</param>
        /// <param name="userId">ID of the user being updated</param>
        /// <param name="firstName">New first name value, if null is field is not updated</param>
        /// <param name="lastName">New last name value, if null is field is not updated</param>
        /// <param name="email">New email value, if null is field is not updated</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private async Task UpdateUserAsync(string apiKey, string userId, string? firstName, string? lastName, string? email)
        {
            // Only non-null arguments appear in the PUT body, because every UserRequestBody
            // property drops nulls.
            var requestBody = new UserRequestBody
            {
                FirstName = firstName,
                LastName = lastName,
                Email = email,
            };

            // The user id from the conflict error is formatted into the route as given.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(_userServicesUri, string.Format(UpdateUserRoute, userId)),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                },
                Content = new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, JsonContentType),
            };

            try
            {
                using var response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
                // Any non-2xx status throws, which makes CreateOrUpdateUserAsync throw rather than
                // return the id.
                if (!response.IsSuccessStatusCode)
                {
                    throw new SkylineException(
                        $"Error when updating user, Status Code: {response.StatusCode}",
                        SkylineErrorCodes.InternalServiceError);
                }
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when sending update user request", e);
            }
        }

        /// <summary>
        /// Uses a provided API key to get an AuthResult from the UserService
        /// </summary>
        /// <param name="apiKey">An API key to authenticate</param>
        /// <param name="cancellationToken">A cancellation token</param>
        /// <returns>An AuthResult from the UserService</returns>
        /// <exception cref="SkylineException">Throws a SkylineException when failing to Auth name</exception>
        public async Task<AuthResult> AuthAsync(string apiKey, CancellationToken cancellationToken)
        {
            // Sends both the key header and an Accept header for JSON.
            HttpRequestMessage request = new()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(_userServicesUri, AuthRoute),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                    { HttpRequestHeader.Accept.ToString(), JsonContentType }
                },

            };
            HttpResponseMessage response;
            try
            {
                response = await _httpCommunicator.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when sending authentication request for API key", e);
            }
            using var ownedResponse = response;
            // A 200 is parsed into a success result. A 401 returns a failure result instead of
            // throwing, and every other status throws InternalServiceError.
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    // Parse and conversion errors from the body are not wrapped here.
                    return await ConvertToAuthResultAsync(response.Content).ConfigureAwait(false);
                case HttpStatusCode.Unauthorized:
                    return AuthResult.CreateFailure("API Key is not valid");
                default:
                    throw new SkylineException($"Error when authenticating API key, Status Code: {response.StatusCode}", SkylineErrorCodes.InternalServiceError);
            }
        }

        /// <summary>
        /// Workspaces are converted lazily through Select, while policies are materialized with
        /// ToList. Enumerating the workspaces again builds new AuthWorkspace objects but makes no
        /// new request, since the body has already been read.
        /// </summary>
        private static async Task<AuthResult> ConvertToAuthResultAsync(HttpContent content)
        {
            JsonAuthResult? authJson = JsonConvert.DeserializeObject<JsonAuthResult>(await content.ReadAsStringAsync().ConfigureAwait(false));
            var authUser = ConvertToUser(authJson!.User!);
            var authOrg = ConvertToOrg(authJson!.Org!);
            var authWorkspaces = authJson!.Workspaces!.Select(ConvertToWorkspace);
            var authPolicies = ConvertToAuthPolicies(authJson!.Policies!);

            return AuthResult.CreateSuccess(authUser, authOrg, authWorkspaces, authPolicies);
        }

        /// <summary>
        /// Copies fields in constructor order: id, org id, login, first name, last name, email.
        /// </summary>
        private static AuthUser ConvertToUser(JsonUser json)
        {
            return new AuthUser(json.Id!, json.OrgId!, json.Login!, json.FirstName!, json.LastName!, json.Email!);
        }

        private static AuthOrg ConvertToOrg(JsonOrg json)
        {
            return new AuthOrg(json.Id!, json.Name!, json.OwnerId!);
        }

        /// <summary>
        /// Id and name are copied as read; the two flags default to false when the JSON leaves them
        /// out.
        /// </summary>
        private static AuthWorkspace ConvertToWorkspace(JsonWorkspace json)
        {
            return new AuthWorkspace(json.Id!, json.Name!, json.Enabled, json.IsDefault);
        }

        private static IEnumerable<AuthPolicy> ConvertToAuthPolicies(IEnumerable<JsonAuthPolicy> json)
        {
            // ToList converts every policy once, at parse time.
            return json.Select(ConvertToAuthPolicy).ToList();
        }

        private static AuthPolicy ConvertToAuthPolicy(JsonAuthPolicy json)
        {
            return new AuthPolicy(ConvertToStatements(json.Statements!));
        }

        private static PolicyResource ConvertToPolicy(JsonPolicy json)
        {
            return new PolicyResource(json.Name!, ConvertToPolicyType(json.Type!), ConvertToStatements(json.Statements!),
                json.Properties);
        }

        private static PolicyType ConvertToPolicyType(string json)
        {
            // The parse ignores case, so the lower-cased name written by ConvertToJson(PolicyType)
            // maps back. An unknown name throws ArgumentException.
            return (PolicyType)Enum.Parse(typeof(PolicyType), json, true);
        }

        private static IEnumerable<AuthStatement> ConvertToStatements(IEnumerable<JsonStatement> json)
        {
            return json.Select(ConvertToStatement).ToList();
        }

        private static AuthStatement ConvertToStatement(JsonStatement json)
        {
            return new AuthStatement(json.Actions!, json.Resource!, json.Workspace);
        }

        /// <summary>
        /// Gets all the workspaces from the UserService, both enabled and disabled.
        /// </summary>
        /// <param name="apiKey">An API key used to authorize the request</param>
        /// <exception cref="SkylineException">Thrown when failing to get a workspace</exception>
        public async Task<IEnumerable<AuthWorkspace>> GetAllWorkspacesAsync(string apiKey)
        {
            // The request is built without a cancellation token, and the send below uses the
            // overload without one.
            HttpRequestMessage request = GetWorkspacesRequest(apiKey);
            HttpResponseMessage response;
            try
            {
                response = await _httpCommunicator.SendAsync(request).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new SkylineException("Error when sending authentication request for API key", e);
            }

            // Same ownership pattern as AuthAsync: only the send is wrapped, and the response is
            // disposed at method exit.
            using var ownedResponse = response;

            // Unlike AuthAsync, a 401 here throws with ResourceUnauthorized rather than returning
            // a result.
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                    return await ConvertToWorkspacesResultAsync(response.Content).ConfigureAwait(false);
                case HttpStatusCode.Unauthorized:
                    throw new SkylineException("Unauthorized to get workspaces", SkylineErrorCodes.ResourceUnauthorized);
                default:
                    throw new SkylineException($"Error when authenticating API key, Status Code: {response.StatusCode}", SkylineErrorCodes.InternalServiceError);
            }
        }

        private HttpRequestMessage GetWorkspacesRequest(string apiKey)
        {
            return new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(_userServicesUri, WorkspacesRoute),
                Headers =
                {
                    { ApiKeyHeaderName, apiKey },
                    { HttpRequestHeader.Accept.ToString(), JsonContentType },
                },
            };
        }

        /// <summary>
        /// Returns a deferred Select over the parsed list, so each enumeration creates new
        /// AuthWorkspace objects without another request.
        /// </summary>
        private static async Task<IEnumerable<AuthWorkspace>> ConvertToWorkspacesResultAsync(HttpContent content)
        {
            JsonWorkspacesResult? workspacesResult = JsonConvert.DeserializeObject<JsonWorkspacesResult>(await content.ReadAsStringAsync().ConfigureAwait(false));
            return workspacesResult!.Workspaces!.Select(ConvertToWorkspace);
        }
    }
}
