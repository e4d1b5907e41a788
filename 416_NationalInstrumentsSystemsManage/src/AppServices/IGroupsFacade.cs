/*
 * Declares asynchronous group operations scoped by organization id. It covers creating a group
 * from a name and a set of systems, reading and deleting groups, and adding or removing
 * system-group pairs.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Core.Groups;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public interface IGroupsFacade
    {
        /// <summary>
        /// Creation takes the caller's auth result rather than a bare organization id.
        /// </summary>
        Task<CreateGroupResult> CreateGroup(AuthResult authResult, string name, IEnumerable<string> systems);
        Task<IEnumerable<GroupEntry>> GetGroups(string orgId, string groupId);
        Task RemoveGroups(string orgId, IEnumerable<string> groupIds);
        Task<MinionGroupChangesResult> AddMinionsToGroups(string orgId, List<SystemGroupPair> systemGroupPairs);
        Task<MinionGroupChangesResult> RemoveMinionsFromGroups(string orgId, List<SystemGroupPair> systemGroupPairs);
    }
}
