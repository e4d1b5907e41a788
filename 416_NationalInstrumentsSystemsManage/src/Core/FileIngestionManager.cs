/*
 * Uploads data to the file ingestion service on behalf of an organization. Each upload first asks
 * the user services client for a session key, using the configured whitelisted API key and a
 * request scoped to the org, with caching requested and the fixed upload policy attached. The
 * returned secret is then passed as the API key to the ingestion client, whose result string is
 * returned unchanged.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.FileIngestion;

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    /// <summary>
    /// Class for uploading files through the file ingestion service.
    /// </summary>
    public class FileIngestionManager : IFileIngestionManager
    {
        /// <summary>
        /// The single policy allows only the "file:Upload" action on any resource ("*"). It is
        /// shared by all instances and sent with every session key request.
        /// </summary>
        private static readonly AuthPolicy[] _policies = new[]
        {
            new AuthPolicy(new[] { new AuthStatement(new[]{"file:Upload"}, new[]{"*"}, "*") })
        };

        private readonly IFileIngestionClient _fileIngestionClient;
        private readonly IUserServicesClient _userServicesClient;
        private readonly string _whitelistedApiKey;

        /// <summary>
        /// All three dependencies are required. A null one throws ArgumentNullException here rather
        /// than failing on the first upload.
        /// </summary>
        public FileIngestionManager(IFileIngestionClient fileIngestionClient, IUserServicesClient userServicesClient, string whitelistedApiKey)
        {
            _fileIngestionClient = fileIngestionClient ?? throw new ArgumentNullException(nameof(fileIngestionClient));
            _userServicesClient = userServicesClient ?? throw new ArgumentNullException(nameof(userServicesClient));
            _whitelistedApiKey = whitelistedApiKey ?? throw new ArgumentNullException(nameof(whitelistedApiKey));
        }

        public async Task<string> UploadFile(string orgId, string data)
        {
            // The session key is the credential for the upload, so it must be obtained before the
            // ingestion call. A new key request is made on every upload.
            var apiKey = await GetSessionKey(orgId);
            return await _fileIngestionClient.UploadFile(orgId, apiKey, data);
        }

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
