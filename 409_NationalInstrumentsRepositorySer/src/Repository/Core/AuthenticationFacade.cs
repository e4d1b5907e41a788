/*
 * Looks up the org that the user services client returns for a whitelisted API key, then serves
 * that org's ID and its default workspace ID. The org is fetched on first use and reused for later
 * calls on the same instance.
 */
using NationalInstruments.SystemLink.Auth;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    public class AuthenticationFacade : IAuthenticationFacade
    {
        private readonly string _whitelistedApiKey;
        private readonly IUserServicesClient _userServicesClient;
        /// <summary>
        /// Stays null until the first lookup; if the client call throws or returns null, the next
        /// call queries the client again.
        /// </summary>
        private OrgResponse _defaultOrg;

        public AuthenticationFacade(string whitelistedApiKey, IUserServicesClient userServicesClient)
        {
            // Null and empty keys are both rejected with the same exception.
            if (string.IsNullOrEmpty(whitelistedApiKey))
            {
                throw new ArgumentNullException("whitelistedApiKey", "The Package Repository service needs a valid whitelisted api key.");
            }

            _whitelistedApiKey = whitelistedApiKey;
            _userServicesClient = userServicesClient;
        }

        public async Task<string> GetGlobalDefaultWorkspaceIdForMigration()
        {
            var org = await GetDefaultOrg();
            // Null when no workspace in the org is flagged as default.
            return org.Workspaces.FirstOrDefault(w => w.Default)?.Id;
        }

        public async Task<string> GetOrgIdForMigration()
        {
            var org = await GetDefaultOrg();
            return org.Id;
        }

        private async Task<OrgResponse> GetDefaultOrg()
        {
            if (_defaultOrg is null)
            {
                _defaultOrg = await _userServicesClient.GetSystemLinkOrgAsync(_whitelistedApiKey);
            }
            return _defaultOrg;
        }
    }
}
