/*
 * Serves IUserServicesFacade by forwarding every call to one UserServicesClient, with caching only
 * on the synchronous Auth. Auth first asks the RefreshCache for the token; on a hit it starts a
 * refresh and answers from the cache, and on a miss it blocks on the client's AuthAsync, logs and
 * rethrows a SkylineException, and caches the result. AuthAsync and the provisioning methods pass
 * straight through, so they neither read nor fill the cache. The trace logger provider may be
 * null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Answers <see cref="IUserServicesFacade"/> through a <see cref="UserServicesClient"/>; the
    /// results of <see cref="Auth"/> are cached per API key and refreshed in the background when used.
    /// </summary>
    internal sealed class UserServicesFacade : IUserServicesFacade
    {
        private readonly UserServicesClient _client;
        private readonly ITraceLoggerProvider _traceLoggerProvider;
        /// <summary>
        /// Maps a token to its last AuthResult; the refresh function reruns the client's AuthAsync
        /// for the same key without a cancellation token.
        /// </summary>
        private readonly RefreshCache<AuthResult> _authResults;

        public UserServicesFacade(UserServicesClient client, ITraceLoggerProvider traceLoggerProvider)
        {
            _client = client;
            _traceLoggerProvider = traceLoggerProvider;
            _authResults = new RefreshCache<AuthResult>(new RefreshCacheOptions<AuthResult>.Builder()
                .WithRefreshFunc(apiKey => _client.AuthAsync(apiKey, CancellationToken.None))
                .Build());
        }

        public AuthResult Auth(string token)
        {
            // A null from Get is treated as a miss, so only non-null results ever count as cached.
            var cached = _authResults.Get(token);
            if (cached != null)
            {
                // This call returns the cached value whatever the refresh later produces.
                _authResults.TriggerRefresh(token);
                return cached;
            }

            AuthResult result;
            try
            {
                // Blocks the calling thread; GetAwaiter().GetResult() rethrows the task's own
                // exception instead of wrapping it in an AggregateException, so the catch below
                // sees a SkylineException directly.
                result = _client.AuthAsync(token, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (SkylineException ex)
            {
                // Logging is skipped when the provider or its logger is null; exceptions of other
                // types pass through without being logged.
                _traceLoggerProvider?.TraceLogger?.Error("Failed to authenticate API key: {0}", ex.Message);
                throw;
            }

            // Only a call that returned reaches this line, so a failure leaves no entry and the
            // next Auth with that token calls the client again.
            _authResults.Set(token, result);
            return result;
        }

        public Task<AuthResult> AuthAsync(string apiKey, CancellationToken cancellationToken)
        {
            return _client.AuthAsync(apiKey, cancellationToken);
        }

        public Task<AuthWorkspace> GetGlobalDefaultWorkspaceAsync(string whitelistedApiKey, CancellationToken cancellationToken)
        {
            return _client.GetGlobalDefaultWorkspaceAsync(whitelistedApiKey, cancellationToken);
        }

        /// <summary>
        /// A session key of the whitelisted key's org, for no particular user.
        /// </summary>
        public async Task<string> GetSessionKeyAsync(string whitelistedApiKey, IEnumerable<AuthPolicy> policies, CancellationToken cancellationToken = default)
        {
            // Passes null for the client's two other arguments and returns only the SessionKey of
            // the response.
            var response = await _client.GetSessionKeyAsync(whitelistedApiKey, null, policies, null, cancellationToken).ConfigureAwait(false);
            return response.SessionKey;
        }

        /// <summary>
        /// isAdmin asks for the built-in templates, which every org shares.
        /// </summary>
        public Task<IEnumerable<AuthPolicyTemplate>> GetPolicyTemplatesAsync(string sessionKey, PolicyTemplateType? type = null, bool? isAdmin = null, CancellationToken cancellationToken = default)
        {
            // Forwards type and isAdmin unchanged and leaves the client's other two filter
            // arguments null.
            return _client.GetPolicyTemplatesAsync(sessionKey, null, type, null, isAdmin, cancellationToken);
        }

        public Task<string> CreatePolicyAsync(string sessionKey, string name, string templateId, string workspaceId, PolicyType type, CancellationToken cancellationToken)
        {
            return _client.CreatePolicyAsync(sessionKey, name, templateId, workspaceId, type, cancellationToken);
        }

        public Task<AuthApiKey> CreateOrReplacePermanentApiKeyAsync(string sessionKey, string apiKeyName, IEnumerable<string> policyIds, string workspaceId, CancellationToken cancellationToken)
        {
            return _client.CreateOrReplacePermanentApiKeyAsync(sessionKey, apiKeyName, policyIds, workspaceId, cancellationToken);
        }
    }
}
