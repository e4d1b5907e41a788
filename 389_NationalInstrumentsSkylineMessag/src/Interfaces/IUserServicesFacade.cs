/*
 * Declares the calls to the user services: authenticating an API key, either synchronously or as a
 * task, and the provisioning calls. Those start from a whitelisted API key, which gives the global
 * default workspace or a session key. The template, policy and permanent API key calls then take a
 * session key.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Auth;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// The calls the message bus makes to the user services (API keys, policies, workspaces).
    /// </summary>
    public interface IUserServicesFacade
    {
        /// <summary>
        /// In UserServicesFacade, this call is cached per token and AuthAsync is not.
        /// </summary>
        AuthResult Auth(string token);

        Task<AuthResult> AuthAsync(string apiKey, CancellationToken cancellationToken);

        Task<AuthWorkspace> GetGlobalDefaultWorkspaceAsync(string whitelistedApiKey, CancellationToken cancellationToken);

        Task<string> GetSessionKeyAsync(string whitelistedApiKey, IEnumerable<AuthPolicy> policies, CancellationToken cancellationToken = default);

        Task<IEnumerable<AuthPolicyTemplate>> GetPolicyTemplatesAsync(string sessionKey, PolicyTemplateType? type = null, bool? isAdmin = null, CancellationToken cancellationToken = default);

        Task<string> CreatePolicyAsync(string sessionKey, string name, string templateId, string workspaceId, PolicyType type, CancellationToken cancellationToken);

        Task<AuthApiKey> CreateOrReplacePermanentApiKeyAsync(string sessionKey, string apiKeyName, IEnumerable<string> policyIds, string workspaceId, CancellationToken cancellationToken);
    }
}
