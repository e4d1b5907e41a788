/*
 * Returns an API key for the localhost system identity, reusing the cached key while it still
 * authenticates and otherwise creating a new one. GetOrCreateSystemApiKeyAsync first trusts the
 * validation flag, then tests the cached key with an auth call. On failure it uses the whitelisted
 * key to look up the global default workspace and obtain a session key, builds a policy from the
 * first default admin policy template, and creates a permanent API key for it. The key's secret
 * goes into the cache, so later calls return _cache.ApiKey without another round trip.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal sealed class LocalhostApiKeyManager : IApiKeyManager
    {
        internal const string LocalhostApiKeyName = "systemlink_localhost";
        /// <summary>
        /// Set to true after a key is confirmed or created and never cleared in this class, so
        /// every later call skips re-checking the cached key.
        /// </summary>
        private bool _apiKeyValidated;
        private readonly IApiKeyCache _cache;
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly IUserServicesFacade _userServices;
        private readonly string _whitelistedApiKey;

        public LocalhostApiKeyManager(IApiKeyCache cache, IUserServicesFacade userServices, string whitelistedApiKey, ITraceLogger logger)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _userServices = userServices ?? throw new ArgumentNullException(nameof(userServices));
            _whitelistedApiKey = whitelistedApiKey ?? throw new ArgumentNullException(nameof(whitelistedApiKey));
            _tracePoint = _logger.MakeTracePoint("ApiKeys");
        }

        public async Task<string> GetOrCreateSystemApiKeyAsync(CancellationToken cancellationToken)
        {
            // The || short-circuits: once the flag is set, CheckApiKeyAsync is not called. A null
            // or empty cached key makes the check return false, which leads to generation.
            if (_apiKeyValidated || await CheckApiKeyAsync(_cache.ApiKey, cancellationToken).ConfigureAwait(false))
            {
                _logger.Log(_tracePoint, "Using existing API key for systemlink_localhost");
                _apiKeyValidated = true;
                return _cache.ApiKey;
            }

            _logger.Log(_tracePoint, "Generating new API key for systemlink_localhost");
            // The whitelisted key authorizes both the workspace lookup and the session key
            // request; the new key is scoped to the global default workspace's Id.
            var defaultWorkspace = await _userServices.GetGlobalDefaultWorkspaceAsync(_whitelistedApiKey, cancellationToken).ConfigureAwait(false);
            var sessionKey = await GetSessionKeyAsync(cancellationToken).ConfigureAwait(false);
            var apiKey = await GenerateApiKeyAsync(sessionKey, defaultWorkspace.Id, cancellationToken).ConfigureAwait(false);
            _apiKeyValidated = true;
            return apiKey;
        }

        /// <summary>
        /// Returns false for a null or empty key, for any status other than Allowed, and for a
        /// SkylineException; other exception types propagate to the caller.
        /// </summary>
        private async Task<bool> CheckApiKeyAsync(string apiKey, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(apiKey))
            {
                return false;
            }

            try
            {
                var authResult = await _userServices.AuthAsync(apiKey, cancellationToken).ConfigureAwait(false);
                return authResult.Status == AuthStatus.Allowed;
            }
            catch (SkylineException ex)
            {
                _logger.Error("Failed to check existing API key for {0}: {1}", LocalhostApiKeyName, ex);
                return false;
            }
        }

        private Task<string> GetSessionKeyAsync(CancellationToken cancellationToken)
        {
            // A single statement whose wildcard patterns cover keys, policies and policy
            // templates, which are the resources that GenerateApiKeyAsync reads and creates with
            // this session key.
            var policy = new AuthPolicy(new[]
            {
                new AuthStatement(new[] { "key:*", "policy:*", "policy-template:*" }, new[] { "*" }, "*")
            });

            return _userServices.GetSessionKeyAsync(_whitelistedApiKey, new[] { policy }, cancellationToken: cancellationToken);
        }

        private async Task<string> GenerateApiKeyAsync(string sessionKey, string workspaceId, CancellationToken cancellationToken)
        {
            // The ?. and FirstOrDefault turn both a null list and an empty list into null, which
            // leads to the throw below. When several templates match, only the first one is used.
            var policyTemplate = (await _userServices.GetPolicyTemplatesAsync(sessionKey, type: PolicyTemplateType.Default, isAdmin: true, cancellationToken: cancellationToken).ConfigureAwait(false))?.FirstOrDefault();
            if (policyTemplate == null)
            {
                throw new SkylineException("Could not find policy template for system", SkylineErrorCodes.InternalServiceError);
            }

            _logger.Log(_tracePoint, "Creating policy based on template {0}", policyTemplate.Id);
            // No separator is added, so a workspace Id "abc" gives the policy name
            // "systemlink_localhostabc".
            var policyName = LocalhostApiKeyName + workspaceId;
            var policyId = await _userServices.CreatePolicyAsync(sessionKey, policyName, policyTemplate.Id, workspaceId, PolicyType.System, cancellationToken).ConfigureAwait(false);
            _logger.Log(_tracePoint, "Generating API key using policy {0} ({1})", policyId, policyName);

            return await RegenerateApiKeyAsync(sessionKey, policyId, workspaceId, cancellationToken).ConfigureAwait(false);
        }

        private async Task<string> RegenerateApiKeyAsync(string sessionKey, string policyId, string workspaceId, CancellationToken cancellationToken)
        {
            var apiKey = await _userServices
                .CreateOrReplacePermanentApiKeyAsync(sessionKey, LocalhostApiKeyName, new[] { policyId }, workspaceId, cancellationToken).ConfigureAwait(false);

            _logger.Log(_tracePoint, "API key with ID {0} created", apiKey.Id);
            // Caching here is what lets the fast path in GetOrCreateSystemApiKeyAsync return this
            // same secret through _cache.ApiKey.
            _cache.CacheApiKey(apiKey.Secret);
            return apiKey.Secret;
        }
    }
}
