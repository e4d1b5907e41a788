using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.License;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;


namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    /// <summary>
    /// Class for managing licensing through the license service.
    /// </summary>
    internal class LicenseManager : ILicenseManager
    {
        /// <summary>
        /// Session keys for license calls may read, check in and check out licenses on all
        /// resources.
        /// </summary>
        private static readonly AuthPolicy[] _policies = new[]
        {
            new AuthPolicy(new[] { new AuthStatement(new[]{"license:Read", "license:Checkin", "license:Checkout"}, new[]{"*"}, "*") })
        };

        /// <summary>
        /// License name used for nodes. It is public, so other code can refer to it.
        /// </summary>
        public const string ClientLicenseName = "SystemLink_SysMgmtNode";
        private const string ServerLicenseName = "SystemLink_SysMgmtSvr";

        private readonly ILicenseServiceClient _licenseServiceClient;
        private readonly IUserServicesClient _userServicesClient;
        private readonly string _whitelistedApiKey;
        /// <summary>
        /// Computed on first read and then reused. There is no lock, so parallel first reads may
        /// each compute it, but they produce the same value.
        /// </summary>
        private string _serverLicenseVersion;

        public LicenseManager(ILicenseServiceClient licenseServiceClient, IUserServicesClient userServicesClient, string whitelistedApiKey)
        {
            _licenseServiceClient = licenseServiceClient ?? throw new ArgumentNullException(nameof(licenseServiceClient));
            _userServicesClient = userServicesClient ?? throw new ArgumentNullException(nameof(userServicesClient));
            _whitelistedApiKey = whitelistedApiKey ?? throw new ArgumentNullException(nameof(whitelistedApiKey));
        }

        public virtual string ServerLicenseVersion
        {
            get
            {
                if (_serverLicenseVersion is null)
                {
                    var version = Assembly.GetExecutingAssembly().GetName().Version;
                    _serverLicenseVersion = string.Join(".", version.Major, 0);
                }
                return _serverLicenseVersion;
            }
        }

        /// <summary>
        /// Checks the license server for a server license of the given version. Used to validate that the server
        /// has a valid license for the server API version being used. If no license of that version is found, then 
        /// returns null.
        /// </summary>
        public async Task<string> ValidateServerLicenseVersion(string orgId)
        {
            var apiKey = await GetSessionKey(orgId);
            var serverLicenseVersion = ServerLicenseVersion;
            var checkInComponent = new ComponentStatusRequest(ServerLicenseName, serverLicenseVersion);
            var response = await _licenseServiceClient.GetComponentStatuses(orgId, apiKey, new[] { checkInComponent });
            // A null response is treated as empty, which means no license was found.
            var responseList = response?.Result.ToList() ?? new List<ComponentStatus>();
            // Only the first status is checked. It must exist, must not be Failure, and must be a
            // server checkout. A user-level checkout does not count.
            bool licenseFound = responseList.Any() && responseList[0].Status != LicenseStatus.Failure && responseList[0].IsServerCheckout;
            return licenseFound ? serverLicenseVersion : null;
        }

        /// <summary>
        /// Checks-in one license for each device ID for the given license name and license version.
        /// </summary>
        /// <param name="orgId">organization to request the license in</param>
        /// <param name="minionId">id of the minion to check in a license for</param>
        /// <param name="licenseName">Name of the feature to get a license for</param>
        /// <param name="licenseVersion">Version of the feature to get a license for</param>
        public async Task CheckInLicense(string orgId, string minionId, string licenseName, string licenseVersion)
        {
            // A fresh session key scoped to the organization is requested for every license call.
            var apiKey = await GetSessionKey(orgId);
            var checkInComponent = new ComponentStatusRequest(licenseName, licenseVersion);
            // Checks in the one component for exactly one minion.
            await _licenseServiceClient.CheckInUserLicenses(orgId, apiKey, new[] { checkInComponent }, new[] { minionId });
        }

        /// <summary>
        /// Checks out licenses for each device ID for the given license name and license version.
        /// </summary>
        /// <param name="orgId">organization to request the license in</param>
        /// <param name="minions">list of minions to check out a license for</param>
        /// <param name="licenseName">Name of the feature to get a license for</param>
        /// <param name="licenseVersion">Version of the feature to get a license for</param>
        public async Task<CheckoutUserLicensesResponse> CheckOutLicenses(string orgId, IEnumerable<string> minions, string licenseName, string licenseVersion)
        {
            var apiKey = await GetSessionKey(orgId);
            var checkInComponent = new ComponentStatusRequest(licenseName, licenseVersion);
            // The response is passed back unchanged, so the caller must handle per-minion failures
            // itself.
            var response = await _licenseServiceClient.CheckOutUserLicenses(orgId, apiKey, new[] { checkInComponent }, minions);
            return response;
        }

        /// <summary>
        /// Requests a cacheable session key for the organization with the license policies,
        /// authenticated with the configured key, and returns its secret.
        /// </summary>
        private async Task<string> GetSessionKey(string orgId)
        {
            var sessionKeyRequest = new CreateSessionKeyRequest.Builder()
                                                .WithOrgId(orgId)
                                                .WithCaching(true)
                                                .WithPolicies(_policies)
                                                .Build();

            var response = await _userServicesClient.CreateSessionKeyAsync(_whitelistedApiKey, sessionKeyRequest);
            return response.Secret;
        }
    }
}
