/*
 * Declares the asynchronous minion operations: querying and listing, software and hardware
 * reports, and counts of connected, disconnected, pending and listed minions. It also covers key
 * management, registration, unregistration, activation and metadata updates. Most calls take the
 * caller's auth result. Key listing, the pending summary, resource id lookup and activation
 * updates take a bare organization id instead. Credential-based id and info lookups take neither.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using NationalInstruments.SystemsManagementService.WebApi.Core.Minions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public interface IMinionsFacade
    {
        Task<IEnumerable<object>> QueryMinions(AuthResult authResult, Query query);

        Task<IEnumerable<MinionEntry>> GetMinions(AuthResult authResult, string minionId);

        Task<string> GetSystemSoftwareReport(AuthResult authResult, string filter);

        Task<string> GetSystemHardwareReport(AuthResult authResult, string filter);

        /// <summary>
        /// The pending count is returned as an int, whereas the other minion counts are long.
        /// </summary>
        Task<int> GetPendingMinionsSummaryAsync(string orgId);
        Task<long> GetConnectedMinionsCount(AuthResult authResult);
        Task<long> GetDisconnectedMinionsCount(AuthResult authResult);
        Task<long> GetMinionsWithIdCount(AuthResult authResult, IEnumerable<string> minionIds);
        Task<KeysResult> GetMinionsKeys(string orgId);

        Task ManageSystemsKeys(AuthResult authResult, IEnumerable<MinionKeyActionRequestModel> keyActions);

        /// <summary>
        /// Returns no result; the request id matches the requestId carried by the dispatcher's
        /// registration progress, failure and success events.
        /// </summary>
        Task RegisterMinion(AuthResult authResult, string requestId, MinionCredentials credentials, string workspace, bool activate);

        Task<IEnumerable<ResourceId>> GetMinionsResourceIds(string orgId, IEnumerable<string> minionIds);

        Task<string> GetMinionId(MinionCredentials credentials);

        Task<IEnumerable<MinionInfoResult>> GetMinionsInfo(IEnumerable<MinionCredentials> credentials);

        Task<UpdateSystemsMetadataResult> UpdateSystemsMetadata(AuthResult authResult, UpdateSystemsRequest updateSystemsRequest, string resourceUri);
        Task<UnregisterMinionsResult> UnregisterMinions(AuthResult authResult, IEnumerable<string> minionIds, bool force);

        Task<ActivateMinionsResult> ActivateMinions(AuthResult authResult, IEnumerable<string> minionIds, bool addMinionsIfNotFound);

        /// <summary>
        /// Unlike UpdateSystemsMetadata, this takes a minion id alongside the patch request.
        /// </summary>
        Task<UpdateMinionsMetadataResult> UpdateMinionsMetadata(AuthResult authResult, SystemPatchRequest systemPatchRequest, string resourceUri, string minionId);

        /// <summary>
        /// Takes a license name, which pairs with the check-in and check-out calls on the license
        /// manager.
        /// </summary>
        Task UpdateMinionsActivation(string orgId, string minionId, string minionLicenseName);
    }
}
