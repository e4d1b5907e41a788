/*
 * Stores and looks up group entries through the data provider passed to the constructor, turning
 * failed lookups and duplicate names into domain exceptions. Lookup by id needs exactly one match.
 * Insert rejects any entry whose name is already taken. Removal deletes the requested groups that
 * exist and returns the requested ids it could not report as removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;

namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    public class GroupsDataStore : IGroupsDataStore
    {
        private readonly IDataProvider<GroupEntry> _provider;

        /// <summary>
        /// Creates an instance of GroupsDataStore
        /// </summary>
        /// <param name="provider">Instance of data provider</param>
        public GroupsDataStore(IDataProvider<GroupEntry> provider)
        {
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        /// <inheritdoc/>
        public IEnumerable<GroupEntry> GetAllGroups()
        {
            return _provider.GetAll();
        }

        /// <inheritdoc/>
        public GroupEntry GetGroup(string groupId)
        {
            GroupEntry entry = null;
            try
            {
                // Single throws InvalidOperationException when zero entries or more than one entry
                // have this id, and ArgumentNullException, which is an ArgumentException, when its
                // source is null; every one of these becomes GroupNotFoundException.
                entry = _provider.Get(group => group.Id == groupId).Single();
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
            {
                throw new GroupNotFoundException(groupId);
            }
            return entry;
        }

        /// <inheritdoc/>
        public void InsertGroup(GroupEntry groupEntry)
        {
            // Uniqueness is checked by Name, not by Id, so two entries with different ids but the
            // same name are refused.
            if (_provider.Get(group => group.Name == groupEntry.Name).Any())
            {
                throw new GroupAlreadyExistException(groupEntry.Name);
            }
            _provider.Insert(groupEntry);
        }

        /// <inheritdoc/>
        public IEnumerable<string> RemoveGroups(IEnumerable<string> groupIds)
        {
            //All groups that exist of groupIds requested
            var existingGroups = _provider.Get(group => groupIds.Contains(group.Id)).Select(group => group.Id); ;

            //Groups that doesn't exist id db
            var notFoundGroups = groupIds.Except(existingGroups);

            //Delete groups and return the ids of groups that were not found
            _provider.Delete(group => existingGroups.Contains(group.Id));

            // Queries the previously existing ids again after the delete; any id still returned is
            // appended to the not-found ids in the result.
            var deletedsGroups = _provider.Get(group => existingGroups.Contains(group.Id)).Select(group => group.Id);

            return notFoundGroups.Concat(deletedsGroups);
        }
    }
}
