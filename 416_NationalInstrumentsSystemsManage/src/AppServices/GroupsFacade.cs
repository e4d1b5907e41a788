/*
 * Manages groups and the assignment of systems (minions) to them within an organization, using a
 * groups store for group records and a minions store for membership. Creating a group inserts it
 * first and then, if systems were given and the caller may update groups, assigns each system in
 * turn, collecting failed ids instead of stopping. Removing groups deletes them, clears their
 * membership in the minions store, and reports empty or unknown ids by throwing a partial-success
 * exception. Batch add and remove of system-group pairs check that the group exists before each
 * membership update, and treat an update count of zero as a missing system.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Core.Groups;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <inheritdoc />
    public class GroupsFacade : IGroupsFacade
    {
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly IGroupsDataStore _groupsDataStore;

        public GroupsFacade(IGroupsDataStore groupsDataStore,
            IMinionsDataStore minionsDataStore)
        {
            // Both stores are required, so a missing dependency fails at construction rather than
            // on the first request.
            _minionsDataStore = minionsDataStore ?? throw new ArgumentNullException(nameof(minionsDataStore));
            _groupsDataStore = groupsDataStore ?? throw new ArgumentNullException(nameof(groupsDataStore));
        }

        /// <inheritdoc/>
        public async Task<CreateGroupResult> CreateGroup(AuthResult authResult, string name, IEnumerable<string> systems)
        {
            var notFoundMinions = new List<string>();
            var invalidSystems = new List<string>();
            // The group belongs to the organization of the authenticated caller, not to a value
            // supplied in the request.
            var group = new GroupEntry(authResult.Org.Id, name);
            var inserted = await _groupsDataStore.InsertGroup(group);
            // A false insert ends the call before any system is touched; the lists returned are
            // empty, not null.
            if(!inserted)
            {
                return new CreateGroupResult
                {
                    GroupAlreadyExists = true,
                    InvalidSystems = invalidSystems,
                    NotFoundMinions = notFoundMinions
                };
            }

            var unauthorizedToAddMinions = false;
            // With a null systems argument only the group is created, and no update permission is
            // checked.
            if(systems != null)
            {
                // Assigning systems needs the group update action as well. If it is missing, the
                // group inserted above remains, and the result returns it with the flag set.
                if (!PolicyEvaluator.HasAction(AuthorizationActions.Group.Update, authResult.Policies))
                    return new CreateGroupResult
                    {
                        Group = group,
                        UnauthorizedToAddMinions = true
                    };
                // The two lists are filled in place and returned in the result below.
                await AddMinionsToGroup(systems, notFoundMinions, invalidSystems, group);
            }

            return new CreateGroupResult
            {
                Group = group,
                NotFoundMinions = notFoundMinions,
                InvalidSystems = invalidSystems,
                UnauthorizedToAddMinions = unauthorizedToAddMinions
            };
        }

        private async Task AddMinionsToGroup(IEnumerable<string> systems, List<string> notFoundMinions, List<string> invalidSystems, GroupEntry group)
        {
            // Systems are handled one after another, and a failure on one does not stop the rest;
            // a duplicate id is processed again.
            foreach (string system in systems)
            {
                // For example, systems ["a", null, "b"] where "b" is unknown end with
                // invalidSystems [null] and notFoundMinions ["b"].
                MinionGroupChangeResult result = await AddMinionToGroup(group.OrgId, system, group.Id);
                if (result.MinionNotFound)
                {
                    notFoundMinions.Add(system);
                }
                if (result.InvalidMinionId)
                {
                    invalidSystems.Add(system);
                }
            }
        }

        /// <summary>
        /// The checks run in order and return at the first failure, so at most one flag is set:
        /// null group id, null system id, group missing from the organization, then no matching
        /// system.
        /// </summary>
        private async Task<MinionGroupChangeResult> AddMinionToGroup(string orgId, string minionId, string groupId)
        {
            if (groupId == null)
            {
                return new MinionGroupChangeResult
                {
                    InvalidGroupId = true
                };
            }
            if (minionId == null)
            {
                return new MinionGroupChangeResult
                {
                    InvalidMinionId = true
                };
            }

            var group = await _groupsDataStore.GetGroup(orgId, groupId);
            if (group == null)
            {
                return new MinionGroupChangeResult
                {
                    GroupNotFound = true
                };
            }
            // A count of zero means no system record matched the organization and system id, so
            // nothing changed.
            var updatedCount = await _minionsDataStore.UpdateMinionGroup(orgId, minionId, groupId);
            if (updatedCount == 0)
            {
                return new MinionGroupChangeResult
                {
                    MinionNotFound = true
                };
            }
            return new MinionGroupChangeResult();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<GroupEntry>> GetGroups(string orgId, string groupId = null)
        {
            // Asking for one group throws when it is missing, while the all-groups path returns
            // whatever the store holds, including an empty set.
            if (groupId != null)
            {
                var group = await _groupsDataStore.GetGroup(orgId, groupId);
                if (group == null)
                {
                    throw new GroupNotFoundException(groupId);
                }
                return new List<GroupEntry> { group };
            }
            return await _groupsDataStore.GetAllGroups(orgId);
        }

        /// <inheritdoc/>
        public async Task RemoveGroups(string orgId, IEnumerable<string> groupIds)
        {
            // Null or empty ids are split off. These queries are lazy, so each later use
            // enumerates groupIds again. Because Except yields distinct values, ["g1", "", null,
            // ""] gives invalid ids ["", null].
            var validGroupIds = groupIds.Where(group => !string.IsNullOrEmpty(group));
            var invalidGroupIds = groupIds.Except(validGroupIds);
            // The store returns the ids it could not find, and these are reported together with
            // the invalid ones.
            var notFoundGroupIds = await _groupsDataStore.RemoveGroups(orgId, validGroupIds);
            // Membership is cleared for every valid id, including ids the group store did not
            // find.
            RemoveAllMinionsFromGroups(orgId, validGroupIds);
            // The removals above have already run, so the exception signals partial success, not a
            // rollback; with no bad ids the method returns normally.
            if(invalidGroupIds.Any() || notFoundGroupIds.Any())
            {
                var result = new RemoveGroupsResult(notFoundGroupIds, invalidGroupIds);
                throw new SkylinePartialSuccessException<RemoveGroupsResult>(result);
            }
        }

        private void RemoveAllMinionsFromGroups(string orgId, IEnumerable<string> groupIds)
        {
            foreach (string groupId in groupIds)
            {
                _minionsDataStore.RemoveAllMinionsFromGroup(orgId, groupId);
            }
        }

        /// <inheritdoc/>
        public async Task<MinionGroupChangesResult> AddMinionsToGroups(string orgId, List<SystemGroupPair> systemGroupPairs)
        {
            var nullRequest = false;
            var notFoundMinions = new List<string>();
            var notFoundGroups = new List<string>();
            // A null pair only sets the flag and is skipped. Only group-not-found and
            // system-not-found outcomes go into the lists, so other failures leave no trace in the
            // result.
            foreach (SystemGroupPair request in systemGroupPairs)
            {
                if (request == null)
                {
                    nullRequest = true;
                    continue;
                }
                var result = await AddMinionToGroup(orgId, request.Id, request.Gid);
                if (result.GroupNotFound)
                {
                    notFoundGroups.Add(request.Gid);
                }
                if (result.MinionNotFound)
                {
                    notFoundMinions.Add(request.Id);
                }
            }
            return new MinionGroupChangesResult()
            {
                NotFoundGroups = notFoundGroups,
                NotFoundMinions = notFoundMinions,
                NullRequest = nullRequest
            };
        }

        /// <inheritdoc/>
        public async Task<MinionGroupChangesResult> RemoveMinionsFromGroups(string orgId, List<SystemGroupPair> systemGroupPairs)
        {
            var nullRequest = false;
            var notFoundMinions = new List<string>();
            var notFoundGroups = new List<string>();
            foreach (SystemGroupPair request in systemGroupPairs)
            {
                if (request == null)
                {
                    nullRequest = true;
                    continue;
                }
                // Pairs are processed one after another exactly as in the add path, so a failure
                // on one pair does not undo or block the others.
                var result = await RemoveMinionFromGroup(orgId, request.Id, request.Gid);
                if (result.GroupNotFound)
                {
                    notFoundGroups.Add(request.Gid);
                }
                if (result.MinionNotFound)
                {
                    notFoundMinions.Add(request.Id);
                }
            }
            return new MinionGroupChangesResult()
            {
                NotFoundGroups = notFoundGroups,
                NotFoundMinions = notFoundMinions,
                NullRequest = nullRequest
            };
        }

        /// <summary>
        /// The group must exist in the organization before removal. A zero count from the minions
        /// store is reported as the system not being found.
        /// </summary>
        private async Task<MinionGroupChangeResult> RemoveMinionFromGroup(string orgId, string minionId, string groupId)
        {
            var group = await _groupsDataStore.GetGroup(orgId, groupId);
            if (group == null)
            {
                return new MinionGroupChangeResult
                {
                    GroupNotFound = true
                };
            }
            var updatedCount = await _minionsDataStore.RemoveMinionFromGroup(orgId, minionId, groupId);
            if (updatedCount == 0)
            {
                return new MinionGroupChangeResult
                {
                    MinionNotFound = true
                };
            }
            return new MinionGroupChangeResult();
        }
    }
}
