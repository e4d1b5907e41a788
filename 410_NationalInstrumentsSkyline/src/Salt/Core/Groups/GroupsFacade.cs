/*
 * Validates and logs group requests, then carries them out over a group store and a minion store.
 * Before minion membership changes, GetGroups checks that the group exists, and it throws
 * GroupNotFoundException for an unknown id. CreateGroup inserts the group under a fresh GUID and
 * then adds each listed system, reporting unknown systems as a partial success. RemoveGroups
 * deletes the groups, clears minion membership for every requested id, and then turns the
 * not-found ids into either an all-failed or a partial-success exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    /// <inheritdoc />
    public class GroupsFacade : IGroupsFacade
    {
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly MinionsDataStore _minionsDataStore;
        private readonly IGroupsDataStore _groupsDataStore;

        public GroupsFacade(
            ITraceLogger logger,
            IGroupsDataStore groupsDataStore,
            MinionsDataStore minionsDataStore)
        {
            if (groupsDataStore == null)
            {
                throw new ArgumentNullException(nameof(groupsDataStore));
            }

            if (minionsDataStore == null)
            {
                throw new ArgumentNullException(nameof(minionsDataStore));
            }

            _logger = logger;
            _minionsDataStore = minionsDataStore;
            _groupsDataStore = groupsDataStore;
            _tracePoint = _logger.MakeTracePoint(nameof(GroupsFacade));
        }

        /// <inheritdoc />
        public void AddMinionToGroup(string minionId, string groupId)
        {
            // Formats and writes the trace message only when the trace point is enabled.
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Add minion: {0} to Group with Id {1}", minionId, groupId);
            }

            // Both ids are checked before any store is touched, so invalid input changes nothing.
            if (string.IsNullOrEmpty(minionId))
            {
                _logger.Error("Add minion to group - Invalid Minion Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            if (string.IsNullOrEmpty(groupId))
            {
                _logger.Error("Add minion to group - Invalid Group Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            try
            {
                // Check if the group exist
                GetGroups(groupId);

                _minionsDataStore.UpdateMinionGroup(minionId, groupId);
            }
            catch (MinionNotFoundException)
            {
                _logger.Error("Add minion to group - Minion not found.");
                throw;
            }
        }

        /// <inheritdoc />
        public GroupEntry CreateGroup(string name, IEnumerable<string> systems)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Create Group - name: {0}, systems: {1}", name, systems == null ? "null" : string.Join(",", systems));
            }

            if (string.IsNullOrEmpty(name))
            {
                _logger.Error("Create group - Invalid Group Name. Null or empty.");
                throw new InvalidArgumentException();
            }

            if (systems != null)
            {
                // A null list is allowed and creates an empty group, but a single null or empty
                // entry rejects the whole request before anything is inserted.
                if (systems.Any(system => string.IsNullOrEmpty(system)))
                {
                    _logger.Error("Create group - Invalid System List. Null or empty.");
                    throw new InvalidArgumentException();
                }
            }

            var systemNotFoundErrors = new List<string>();
            // Each call creates a new id, so the name check in the store is what prevents
            // duplicates.
            var groupId = Guid.NewGuid().ToString();
            try
            {
                // The group must be inserted before systems are added, because AddMinionToGroup
                // checks that the group exists.
                _groupsDataStore.InsertGroup(new GroupEntry(name, groupId));
            }
            catch (GroupAlreadyExistException)
            {
                _logger.Error("Create group - Group already exist.");
                throw;
            }

            if (systems != null)
            {
                foreach (var system in systems)
                {
                    try
                    {
                        // An unknown system is collected and the loop goes on, so with systems "a"
                        // and "b" where only "b" is unknown, "a" joins the group and "b" is
                        // reported. Other exceptions stop the loop and leave the group already
                        // stored.
                        AddMinionToGroup(system, groupId);
                    }
                    catch (MinionNotFoundException)
                    {
                        _logger.Error("Create group - System " + system + " not found.");
                        systemNotFoundErrors.Add(system);
                    }
                }
            }

            // The partial-success exception carries the missing systems together with the created
            // group, which stays stored.
            if (systemNotFoundErrors.Any())
            {
                _logger.Error("Create group  - Partial Success.");
                throw new SkylinePartialSuccessException<string, GroupEntry>(
                    systemNotFoundErrors,
                    new List<GroupEntry> { _groupsDataStore.GetGroup(groupId) });
            }

            return _groupsDataStore.GetGroup(groupId);
        }

        /// <inheritdoc />
        public IEnumerable<GroupEntry> GetGroups(string groupId = null)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get Groups with group Id: {0}", groupId);
            }

            // Only a null id means all groups; an empty string goes to the single-group lookup.
            if (groupId != null)
            {
                try
                {
                    // GetGroup throws when nothing matches, and this null check also covers a
                    // store that returns null instead of throwing.
                    if (_groupsDataStore.GetGroup(groupId) == null)
                    {
                        throw new GroupNotFoundException(groupId);
                    }
                }
                catch (GroupNotFoundException)
                {
                    _logger.Error("Get Groups with group Id - Group not found.");
                    throw;
                }
                // Reads the group a second time to build the one-element result.
                return new List<GroupEntry> { _groupsDataStore.GetGroup(groupId) };
            }

            return _groupsDataStore.GetAllGroups();
        }

        /// <inheritdoc />
        public void RemoveGroups(IEnumerable<string> groupIds)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Remove groups - ids: {0}", groupIds == null ? "null" : string.Join(",", groupIds));
            }

            if (groupIds == null || groupIds.Any(id => string.IsNullOrEmpty(id)))
            {
                _logger.Error("Remove groups - Invalid ids. Null or contain null.");
                throw new InvalidArgumentException();
            }

            // The returned ids are those the store did not report as removed.
            var notFoundGroups = _groupsDataStore.RemoveGroups(groupIds);
            // Membership is cleared for every requested id, including ids that were not found.
            RemoveAllMinionsFromGroups(groupIds);

            // With three ids requested, three not found gives EntryPointNotFoundException, one not
            // found gives partial success with that id, and none returns normally. Except in the
            // store drops repeated ids, so a duplicated missing id can yield fewer not-found ids
            // than requested and fall into partial success.
            if (notFoundGroups.Count() == groupIds.Count())
            {
                _logger.Error("Remove groups - Not found.");
                throw new EntryPointNotFoundException();
            }
            if (notFoundGroups.Any())
            {
                _logger.Error("Remove groups - Partial Success.");
                throw new SkylinePartialSuccessException<string>(notFoundGroups);
            }
        }

        /// <inheritdoc />
        public void RemoveGroup(string groupId)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Remove group with grup id: {0}", groupId);
            }

            if (string.IsNullOrEmpty(groupId))
            {
                _logger.Error("Remove group - Invalid Group Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            // A single id goes through RemoveGroups, so a missing id raises
            // EntryPointNotFoundException, not a partial success.
            RemoveGroups(new List<string> { groupId });
        }

        /// <inheritdoc />
        public void RemoveMinionFromGroup(string minionId, string groupId)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Remove minion from group - minion Id: {0}, group Id: {1}", minionId, groupId);
            }

            if (string.IsNullOrEmpty(minionId))
            {
                _logger.Error("Remove minion from group - Invalid minion Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            if (string.IsNullOrEmpty(groupId))
            {
                _logger.Error("Remove minion from group - Invalid Group Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            try
            {
                // Check if the group exist
                GetGroups(groupId);

                _minionsDataStore.RemoveMinionFromGroup(minionId, groupId);
            }
            catch (MinionNotFoundException)
            {
                _logger.Error("Remove minion from group - Minion not found.");
                throw;
            }
        }

        /// <summary>
        /// Repeats the input check so the helper also rejects a null list or empty ids when called
        /// on its own.
        /// </summary>
        private void RemoveAllMinionsFromGroups(IEnumerable<string> groupIds)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Remove all minions from groups - ids: {0}", groupIds == null ? "null" : string.Join(",", groupIds));
            }

            if (groupIds == null || groupIds.Any(id => string.IsNullOrEmpty(id)))
            {
                _logger.Error("Remove all minions from groups - Invalid ids. Null or contain null.");
                throw new InvalidArgumentException();
            }

            foreach (var groupId in groupIds)
            {
                _minionsDataStore.RemoveAllMinionsFromGroup(groupId);
            }
        }
    }
}
