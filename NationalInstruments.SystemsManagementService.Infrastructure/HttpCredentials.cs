// Written new (service infrastructure library, not in the tree): the address, certificate and key a system reaches
// the web server with, kept in its pillar on the salt master.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Minion
{
    /// <summary>
    /// Keeps the web server address and certificate that systems are given, lets the settings'
    /// pillar overrides win over reported values, and writes or deletes each system's credentials
    /// through a salt session it owns.
    /// </summary>
    public class MinionHttpCredentialsGenerator : IMinionHttpCredentialsGenerator, IWebServerPropertiesRepository, IDisposable
    {
        private readonly ISystemsUserServicesClient _userServicesClient;
        private readonly ISettingsProvider _settingsProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Made in the constructor, shared by the generate and delete calls, and ended by Dispose,
        /// so neither call works after disposal.
        /// </summary>
        private readonly SaltApiSession _session;

        public MinionHttpCredentialsGenerator(ISystemsUserServicesClient userServicesClient, ISettingsProvider settingsProvider, ISaltSettings saltSettings, ILogger logger)
        {
            _userServicesClient = userServicesClient;
            _settingsProvider = settingsProvider;
            _logger = logger;
            _session = new SaltApiSession(saltSettings);
            // Until SetInitialWebServerProperties runs, both properties hold only the overrides,
            // which may be null.
            WebServerUri = settingsProvider.PillarOverriddenUri;
            WebServerCertificate = settingsProvider.PillarOverriddenCertificate;
        }

        public event EventHandler WebServerPropertiesChanged;

        public Uri WebServerUri { get; private set; }

        public string WebServerCertificate { get; private set; }

        /// <summary>
        /// True when the settings name the address systems use, rather than the web server's summary file.
        /// </summary>
        public bool UriIsOverridden => _settingsProvider.PillarOverriddenUri != null;

        public void SetInitialWebServerProperties(Uri webServerUri, string certificate)
        {
            // An override beats the reported value, and no WebServerPropertiesChanged event is
            // raised here, unlike in UpdateWebServerProperties.
            WebServerUri = _settingsProvider.PillarOverriddenUri ?? webServerUri;
            WebServerCertificate = _settingsProvider.PillarOverriddenCertificate ?? certificate;
        }

        public void UpdateWebServerProperties(Uri webServerUri, string certificate)
        {
            var uri = _settingsProvider.PillarOverriddenUri ?? webServerUri;
            var cert = _settingsProvider.PillarOverriddenCertificate ?? certificate;
            // The event fires only on a real change: with the address overridden, a new reported
            // address alone changes nothing, but a different certificate still does.
            if (uri != WebServerUri || cert != WebServerCertificate)
            {
                WebServerUri = uri;
                WebServerCertificate = cert;
                // Raised after both properties are set, so handlers read the new address and
                // certificate together.
                WebServerPropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A key acting for the system in its workspace, written with the address and certificate to its pillar;
        /// false when either step fails.
        /// </summary>
        public async Task<bool> GenerateHttpCredentials(string orgId, string minionId, string workspace)
        {
            try
            {
                // The policy allows every action ("*") but only on this system's id within the
                // given workspace.
                var request = new CreateSessionKeyRequest.Builder()
                    .WithOrgId(orgId)
                    .WithPolicies(new[] { new AuthPolicy(new[] { new AuthStatement(new[] { "*" }, new[] { minionId }, workspace) }) })
                    .Build();
                // Authenticates with the configured whitelisted key; if this call throws, nothing
                // is written to the pillar and the method returns false.
                var key = await _userServicesClient.CreateSessionKeyAsync(_settingsProvider.WhitelistedApiKey, request).ConfigureAwait(false);
                // Sends the current WebServerUri and certificate, so a null address is sent as
                // null before the properties are set.
                await _session.Run(new Dictionary<string, object>
                {
                    ["client"] = "runner",
                    ["fun"] = "nisysmgmt.set_http_credentials",
                    ["minion_id"] = minionId,
                    ["uri"] = WebServerUri?.ToString(),
                    ["certificate"] = WebServerCertificate,
                    ["api_key"] = key.Secret,
                }).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception's message is logged; the caller learns of the failure only
                // through the false result.
                _logger.LogError($"Generating the HTTP credentials of system {minionId} failed: {ex.Message}");
                return false;
            }
        }

        public async Task DeletePermanentApiKeys(string orgId, IEnumerable<string> minionIds)
        {
            // Each system is tried on its own: a failure is logged and the loop goes on, so the
            // caller never learns which deletions failed.
            foreach (var minionId in minionIds)
            {
                try
                {
                    await _session.Run(new Dictionary<string, object>
                    {
                        ["client"] = "runner",
                        ["fun"] = "nisysmgmt.delete_http_credentials",
                        ["minion_id"] = minionId,
                    }).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Deleting the HTTP credentials of system {minionId} failed: {ex.Message}");
                }
            }
        }

        public void Dispose() => _session.Dispose();
    }
}
