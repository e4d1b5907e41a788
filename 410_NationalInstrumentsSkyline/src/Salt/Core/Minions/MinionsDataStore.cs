using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// Encapsulates accesss to the minion data store.
    /// </summary>
    public class MinionsDataStore : IMinionsDataStore
    {
        private ISelectableDataProvider<MinionEntry> _provider;

        /// <summary>
        /// Constructor for MinionsDataStore object.
        /// </summary>
        /// <param name="provider">Provider for the minions database.</param>
        public MinionsDataStore(ISelectableDataProvider<MinionEntry> provider)
        {
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        /// <summary>
        /// Gets a single minion's entry.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <returns>The minion's entry.</returns>
        public MinionEntry GetMinion(string minionId)
        {
            return _provider.Get(minion => minion.Id == minionId).FirstOrDefault();
        }

        /// <summary>
        /// Triggered when a minion's information is changed/updated.
        /// </summary>
        public event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

        /// <summary>
        /// Get all minions entries.
        /// </summary>
        /// <returns>The minions' entries.</returns>
        public IEnumerable<MinionEntry> GetAllMinions()
        {
            return _provider.GetAll();
        }

        /// <summary>
        /// Get all connected (and with a successful refresh) minions entries.
        /// </summary>
        /// <returns>The connected minions' entries.</returns>
        public IEnumerable<MinionEntry> GetConnectedAndRefreshedSuccessfullyMinions()
        {
            return _provider.GetAll().Where(minion => minion.IsConnectedAndRefreshedSuccessfully());
        }

        /// <summary>
        /// Gets a minion's boot time grain.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <returns>The minion's boot time rounded to milliseconds.</returns>
        public string GetMinionBootTime(string minionId)
        {
            return GetMinionGrain(minionId, "boottime").ToString();
        }

        /// <summary>
        /// Gets a minion's NILRT system image installed time rounded to milliseconds.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="defaultValue">Default value returned in case the image installed time is not set.</param>
        /// <returns>NILRT system image installed time rounded to milliseconds.</returns>
        public string GetSystemImageInstalledTime(string minionId, string defaultValue)
        {
            return GetMinionGrain(minionId, "nilrt_system_image_installed_time", defaultValue).ToString();
        }

        /// <summary>
        /// Gets a minion's network settings grain.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <returns>The minion's network settings data dictionary.</returns>
        public object GetMinionNetworkSettings(string minionId)
        {
            return GetMinionGrain(minionId, "network_settings");
        }

        /// <summary>
        /// Gets a minion's system link related package information.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <returns>The system link related package information.</returns>
        public Dictionary<string, string> GetMinionSystemLinkPackages(string minionId)
        {
            var packageData = _provider.Get(m => m.Id == minionId, m => m.Packages).FirstOrDefault();

            // Null means the minion is unknown or has no package data; an empty dictionary means
            // it has packages but none of the listed ones with a version.
            if (packageData == null || packageData.Data == null)
            {
                return null;
            }

            Dictionary<string, string> packages = new Dictionary<string, string>();
            foreach (var package in JobMetadataConstants.SystemLinkRelatedPackageNames)
            {
                AddSystemLinkPackage(packages, package, packageData.Data);
            }

            return packages;
        }

        private void AddSystemLinkPackage(Dictionary<string, string> dict, string key, Dictionary<string, Dictionary<string, object>> packages)
        {
            if (packages.TryGetValue(key, out var data))
            {
                // Only non-empty string versions are kept; a package entry without a usable
                // version is skipped silently.
                if (data != null && data.TryGetValue("version", out var typedValue))
                {
                    string finalValue = typedValue as string;
                    if (!String.IsNullOrEmpty(finalValue))
                    {
                        // Add cannot collide here provided the listed package names are distinct.
                        dict.Add(key, finalValue);
                    }
                }
            }
        }

        /// <summary>
        /// A helper method to get a grain by key.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grainKey">The key of the grain to retrieve.</param>
        /// <returns>The grain information.</returns>
        private object GetMinionGrainHelper(string minionId, string grainKey)
        {
            return _provider.Get(m => m.Id == minionId, m => m.Grains.Data[grainKey]).FirstOrDefault();
        }

        /// <summary>
        /// A specialized GetMinionGrain helper that does not support default value and throws an exception if the grain does not exist.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grainKey">The key of the grain to retrieve.</param>
        /// <returns>The grain information.</returns>
        private object GetMinionGrain(string minionId, string grainKey)
        {
            // A null grain, whether the minion or the key is missing, becomes a
            // KeyNotFoundException.
            return GetMinionGrainHelper(minionId, grainKey) ?? throw new KeyNotFoundException();
        }

        /// <summary>
        /// A specialized GetMinionGrain helper that returns the given default value if the grain does not exist.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grainKey">The key of the grain to retrieve.</param>
        /// <param name="defaultValue">Default value in case the grain is not set.</param>
        /// <returns>The grain information.</returns>
        private object GetMinionGrain(string minionId, string grainKey, string defaultValue)
        {
            // A missing grain falls back to defaultValue; if that is also null, the ToString call
            // in the caller throws.
            return GetMinionGrainHelper(minionId, grainKey) ?? defaultValue;
        }

        /// <summary>
        /// Get all of the minions ids.
        /// </summary>
        /// <returns>The minions ids.</returns>
        public IEnumerable<string> GetAllMinionsIds()
        {
            return _provider.Get(minion => true, minion => minion.Id);
        }


        /// <summary>
        /// Registers a minion in the data store.
        /// </summary>
        /// <param name="minionInformation">The minion entry to register.</param>
        public void RegisterMinion(MinionEntry minionInformation)
        {
            _provider.Insert(minionInformation);
            // The event is raised only when the new entry carries a connection state; it reports
            // that state and no other fields.
            if (minionInformation.Connected != null)
            {
                OnMinionUpdated(minionInformation.Id, minionInformation.Connected.Data.State, new List<UpdatableMinionProperty>() { UpdatableMinionProperty.State });
            }
        }

        /// <summary>
        /// Unregisters a minion, removing all information and history about it from the data store.
        /// </summary>
        /// <param name="minionIds">The ids of the minions to remove all information of.</param>
        public void UnregisterMinions(IEnumerable<string> minionIds)
        {
            // Ids that are not stored are ignored; only the matching entries are deleted.
            _provider.Delete(minion => minionIds.Contains(minion.Id));
        }

        /// <summary>
        /// Updates a single grain of a minion.
        /// </summary>
        /// <param name="minionId">The id of the minion to update.</param>
        /// <param name="key">The grain key to update.</param>
        /// <param name="value">The new value to set.</param>
        public void UpdateMinionGrain(string minionId, string key, object value)
        {
            DictionaryPropertyUpdater grainProperties = new DictionaryPropertyUpdater(
                new Dictionary<string, object>() { { key, value } }, PropertiesUpdateOption.Update);

            UpdateMinionData(minionId, grainProperties, null, null, null, null);
        }

        /// <summary>
        /// Updates the minion connection state. Will only timestamp the connection update if the minion exists.
        /// </summary>
        /// <param name="minionId">The id of the minion to update.</param>
        /// <param name="state">Should the minion be connected or disconnected.</param>
        /// <returns></returns>
        public long UpdateMinionConnectionState(string minionId, MinionState state)
        {
            // One timestamp is shared by the entry, the connection data and the filter below, so
            // all three agree exactly.
            var timestamp = DateTime.Now;
            var connectionData = GetMinionConnectionData(timestamp, state);

            var changes = new Changes<MinionEntry>()
            {
                {minion => minion.LastUpdatedTimestamp, timestamp},
                {minion => minion.Connected, connectionData},
            };

            // The filter only matches when the minion has no connection data or the stored
            // connection timestamp is older than this call's timestamp, so a state change captured
            // earlier cannot overwrite a newer one; a zero count means the minion is missing or
            // already has a newer state, and no event is raised then.
            var modCount = _provider.Update(minion => minion.Id == minionId && (minion.Connected == null || minion.Connected.LastUpdatedTimestamp < timestamp), changes);
            if (modCount != 0)
            {
                OnMinionUpdated(minionId, state, new List<UpdatableMinionProperty>() { UpdatableMinionProperty.State });
            }
            return modCount;
        }

        /// <summary>
        /// Overrides the minion's grains, by completely replacing the set of grains. Use only when you need to put the blessed grains back to the minion.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grains">The new grains set for that minion.</param>
        /// <returns>The number of minion updated.</returns>
        public long OverrideMinionGrains(string minionId, Dictionary<string, object> grains)
        {
            return UpdateMinionData(minionId, new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Override), null, null, null, null);
        }

        /// <summary>
        /// Updates the minion's grains. Returns 0 if the update fails.
        /// </summary>
        /// <param name="minionId">The id of the minion to update.</param>
        /// <param name="grains">The new grains set for that minion.</param>
        public long UpdateMinionGrains(string minionId, Dictionary<string, object> grains)
        {
            // Any failure, including a missing update option or a provider error, is reported as 0
            // modified entries instead of an exception.
            try
            {
                return UpdateMinionData(minionId, new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Update), null, null, null, null);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// UpdatesMinionData updates a Minion's Grains, 
        /// Packages and Feeds in a task where all properties are attempted
        /// to be updated at the same time.
        /// 
        /// All given properties of a minion are combined into a single update call,
        /// to reduce the number of database transactions when many minions are refreshed.
        /// </summary>
        /// <param name="minionId">Specifies the Minion ID.</param>
        /// <param name="grains">Specifies the grains. May be null.</param>
        /// <param name="packages">Specifies the Packages. May be null.</param>
        /// <param name="feeds">Specifies the feeds. May be null.</param>
        /// <param name="sysapi">Specifies the sysapi. May be null.</param>
        /// <param name="state">Specifies the minion state. May be null.</param>
        public long UpdateMinionData(string minionId, DictionaryPropertyUpdater grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, List<object> sysapi, MinionState? state)
        {
            var timestamp = DateTime.Now;

            // combine the serperate calls to UpdateMinionGrains, UpdateMinionPackages, and UpdateMinionFeeds
            // into one call to db.Update so the minion's Grains, Packages, and Feeds are all updated
            // in the same minion-specific update call per minion id
            Changes<MinionEntry> changes = new Changes<MinionEntry>();
            List<UpdatableMinionProperty> propertiesThatNeedToBeUpdated = new List<UpdatableMinionProperty>();
            if (state != null)
            {
                var connectionData = GetMinionConnectionData(timestamp, (MinionState)state);
                changes.Add(minion => minion.Connected, connectionData);
                propertiesThatNeedToBeUpdated.Add(UpdatableMinionProperty.State);
            }

            // A grains updater with null Items counts as "no grain change", the same as a null
            // updater.
            if ((grains != null) && (grains.Items != null))
            {
                // The grain changes may include a read of the current alias when the option is
                // Override.
                changes.AddRange(MinionGrainsUpdater(minionId, grains, timestamp));
                propertiesThatNeedToBeUpdated.Add(UpdatableMinionProperty.Grains);
            }

            if (packages != null)
            {
                changes.Add(minion => minion.Packages, new MinionPackagesDataProperty() { LastUpdatedTimestamp = timestamp, Data = packages });
                propertiesThatNeedToBeUpdated.Add(UpdatableMinionProperty.Packages);
            }

            if (feeds != null)
            {
                changes.Add(minion => minion.Feeds, new MinionDictionaryDataProperty() { LastUpdatedTimestamp = timestamp, Data = feeds });
                propertiesThatNeedToBeUpdated.Add(UpdatableMinionProperty.Feeds);
            }

            if (sysapi != null)
            {
                changes.Add(minion => minion.SysApi, new MinionObjectListDataProperty() { LastUpdatedTimestamp = timestamp, Data = sysapi });
                propertiesThatNeedToBeUpdated.Add(UpdatableMinionProperty.Sysapi);
            }

            // Only update the provider if there are properties that need to be updated
            long modCount = 0;
            // The entry timestamp is added only after the check, so it alone never triggers a
            // write.
            if (changes.Any())
            {
                changes.Add(minion => minion.LastUpdatedTimestamp, timestamp);
                modCount =  _provider.Update(minion => minion.Id == minionId, changes);
            }

            // The event is raised even when no changes were built or nothing was updated, in which
            // case the field list is empty; callers get a notification for every call.
            OnMinionUpdated(minionId, state, propertiesThatNeedToBeUpdated);

            return modCount;
        }

        /// <summary>
        /// Updates the metadata (keywords and properties dictionary) of the given minion.
        /// All parameters are optional and can be null, in which case only the specified values are updated.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="keywords">The list of Keywords.</param>
        /// <param name="properties">The dictionary of Properties.</param>
        /// <param name="alias">Minion Alias.</param>
        /// <returns>True if a minion is updated. False otherwise.</returns>
        public bool UpdateMinionsMetadata(string minionId, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias)
        {
            var timestamp = DateTime.Now;

            var changes = new Changes<MinionEntry>();
            if (keywords != null)
            {
                changes.Add(minion => minion.Keywords, new MinionStringListDataProperty() { Data = keywords.ToList(), LastUpdatedTimestamp = timestamp });
            }

            if (properties != null)
            {
                changes.Add(minion => minion.Properties, new MinionProperties() { Data = properties, LastUpdatedTimestamp = timestamp });
            }

            if (alias != null)
            {
                // An empty string is a value here and clears the alias; only null leaves it
                // unchanged.
                changes.Add(minion => minion.Alias, alias);
            }

            if (changes.Any())
            {
                changes.Add(minion => minion.LastUpdatedTimestamp, timestamp);
                // True only when exactly one entry changed; a missing minion gives false.
                return _provider.Update(minion => minion.Id == minionId, changes) == 1;
            }

            return false;
        }

        /// <summary>
        /// Updates a minion's group membership, we assume that a minion exists.
        /// </summary>
        /// <param name="minionId">The id of the minion to update.</param>
        /// <param name="groupId">The id of the group the minion is to be included in.</param>
        public void UpdateMinionGroup(string minionId, string groupId)
        {
            // The group list is read, changed in memory and written back whole, so a concurrent
            // change between the read and the write would be lost.
            var minion = GetMinion(minionId);
            if (minion == null)
            {
                throw new MinionNotFoundException();
            }

            var groupList = minion.Groups;
            if (groupList != null)
            {
                // Adding the same group twice leaves a single entry.
                if (!groupList.Data.Contains(groupId))
                {
                    groupList.Data.Add(groupId);
                }
            }
            else
            {
                groupList = new MinionStringListDataProperty() { Data = new List<string> { groupId } };
            }
            groupList.LastUpdatedTimestamp = DateTime.Now;
            
            Changes<MinionEntry> changes = new Changes<MinionEntry>()
            {
                {m => m.Groups, groupList },
                { m => m.LastUpdatedTimestamp, DateTime.Now },
            };

            _provider.Update(m => m.Id == minionId, changes);
        }

        /// <summary>
        /// Removes a minion's group membership, we assume that a minion exists.
        /// </summary>
        /// <param name="minionId">The id of the minion to update.</param>
        /// <param name="groupId">The id of the group the minion is to be removed from.</param>
        public void RemoveMinionFromGroup(string minionId, string groupId)
        {
            var minion = GetMinion(minionId);
            if (minion == null)
            {
                throw new MinionNotFoundException();
            }

            var groupList = minion.Groups;
            if (groupList == null)
            {
                // A minion with no groups has nothing to remove, so it is not written and its
                // timestamp is kept.
                return;
            }

            if (groupList.Data.Contains(groupId))
            {
                groupList.Data.Remove(groupId);
            }

            // The timestamp and write happen even if the group was not in the list.
            groupList.LastUpdatedTimestamp = DateTime.Now;

            Changes<MinionEntry> changes = new Changes<MinionEntry>()
            {
                {m => m.Groups, groupList },
                { m => m.LastUpdatedTimestamp, DateTime.Now },
            };

            _provider.Update(m => m.Id == minionId, changes);
        }

        /// <summary>
        /// Removes a group membership from all minions.
        /// </summary>
        /// <param name="groupId">The id of the group the minions are to be removed from.</param>
        public void RemoveAllMinionsFromGroup(string groupId)
        {
            // Each matching minion is read and written again by RemoveMinionFromGroup, one update
            // per minion.
            var minions = _provider.Get(minion => minion.Groups != null && (minion.Groups.Data.Contains(groupId)));
            foreach (MinionEntry minion in minions)
            {
                RemoveMinionFromGroup(minion.Id, groupId);
            }
        }

        /// <summary>
        /// Creates a MinionConnection instance.
        /// This should only be used in UpdateMinionData and UpdateMinionConnectionState,
        /// to properly enforce the creation of a new MinionConnection instance for these two methods.
        /// We require this since both the connection state and the timestamp of a changed occurrence must be updated atomically.
        /// </summary>
        /// <param name="timestamp">The timestamp that this state change was captured.</param>
        /// <param name="state">The minion state.</param>
        /// <returns></returns>
        private MinionConnection GetMinionConnectionData(DateTime timestamp, MinionState state)
        {
            return new MinionConnection()
            {
                LastUpdatedTimestamp = timestamp,
                Data = new MinionConnectionData()
                {
                    State = state,
                },
            };
        }

        /// <summary>
        /// Raises the MinionUpdated event with the updated fields and the new connection state.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="state">The minion state.</param>
        /// <param name="fields">The updated minion properties.</param>
        private void OnMinionUpdated(string minionId, MinionState? state, List<UpdatableMinionProperty> fields)
        {
            MinionUpdated?.Invoke(this, new MinionUpdatedEventArgs()
            { MinionId = minionId, NewConnectionState = state, UpdatedFields = fields });
        }

        /// <summary>
        /// Gets the count of the minions that are currently connected.
        /// </summary>
        /// <returns>Count of the minions that are currently connected.</returns>
        public long GetConnectedMinionsCount()
        {
            // The three connected states are counted together; APPROVED, NOT_APPROVED and
            // DISCONNECTED are not.
            return _provider.Count(minion => minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_FAILED || minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_PENDING || minion.Connected.Data.State == MinionState.CONNECTED);
        }

        /// <summary>
        /// Gets the count of the minions that are currently disconnected.
        /// </summary>
        /// <returns>Count of the minions that are currently disconnected.</returns>
        public long GetDisconnectedMinionsCount()
        {
            return _provider.Count(minion => minion.Connected.Data.State == MinionState.DISCONNECTED);
        }

        /// <summary>
        /// Get the count of minions in the given list.
        /// This method provides a faster way to check if all minions are still in the datastore.
        /// </summary>
        /// <param name="minionIds">The ids of the minions.</param>
        /// <returns>Count of minions found in the datastore.</returns>
        public long GetMinionsCountWithId(IEnumerable<string> minionIds)
        {
            return _provider.Count(minion => minionIds.Contains(minion.Id));
        }

        /// <summary>
        /// Gets the minions ids in the given list.
        /// </summary>
        /// <param name="minionIds">The ids of the minions.</param>
        /// <returns>List of minions ids found in the datastore.</returns>
        public IEnumerable<string> GetMinionsIdsInList(IEnumerable<string> minionIds)
        {
            return _provider.Get(minion => minionIds.Contains(minion.Id), minion => minion.Id);
        }

        /// <summary>
        /// Gets the connected minions ids in the given list.
        /// </summary>
        /// <param name="minionIds">The ids of the minions.</param>
        /// <returns>List of minions ids that are connected in the datastore.</returns>
        public IEnumerable<string> GetConnectedMinionsIdsInList(IEnumerable<string> minionIds)
        {
            return _provider.Get(
                minion => minionIds.Contains(minion.Id) &&
                            (minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_FAILED ||
                            minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_PENDING ||
                            minion.Connected.Data.State == MinionState.CONNECTED),
                minion => minion.Id);
        }
        
        /// <summary>
        /// Executes and returns items in the minion data store for a given query.
        /// </summary>
        /// <param name="query">Specifies the query.</param>
        public IQueryable QueryMinions(Query query)
        {
            return query.Execute<MinionEntry>(_provider);
        }

        /// <summary>
        /// Get multiple of the minions info given their ids.
        /// </summary>
        /// <param name="minionIds">List of minions ids to retrieve.</param>
        /// <returns>A list of minions info found in the datastore.</returns>
        public IEnumerable<MinionEntry> GetMinions(List<string> minionIds)
        {
            return _provider.Get(minion => minionIds.Contains(minion.Id));
        }

        /// <summary>
        /// Gets the list of activated minions with their corresponding activation from the given list of minion ids from datastore.
        /// </summary>
        /// <param name="minionIds">The ids of the minions to get activation info.</param>
        /// <returns>Returns a list of minions activation pairs that exist in the datastore.</returns>
        public IEnumerable<MinionActivationPair> GetActivatedMinionsFromList(IEnumerable<string> minionIds)
        {
            return _provider.Get(
                minion => minionIds.Contains(minion.Id) && minion.Activation != null && minion.Activation.Data != null && minion.Activation.Data.Activated,
                minion => new MinionActivationPair()
                {
                    MinionId = minion.Id,
                    Activation = minion.Activation
                });
        }

        /// <summary>
        /// Gets the list of all activated minions with their corresponding activation from datastore.
        /// </summary>
        /// <returns>Returns a list of minions activation pairs that exist in the datastore.</returns>
        public IEnumerable<MinionActivationPair> GetActivatedMinions()
        {
            return _provider.Get(
                minion => minion.Activation != null && minion.Activation.Data != null && minion.Activation.Data.Activated,
                minion => new MinionActivationPair()
                {
                    MinionId = minion.Id,
                    Activation = minion.Activation
                });
        }

        /// <summary>
        /// Updates the minions activation info in the datastore for each of the given minion ids.
        /// </summary>
        /// <param name="minionIds">The list of minion ids to update activation info.</param>
        /// <param name="activated">The desired activation status for the given minions.</param>
        /// <param name="licenseName">The license name.</param>
        /// <param name="licenseVersion">The license version.</param>
        public void UpdateMinionActivation(IEnumerable<string> minionIds, bool activated, string licenseName, string licenseVersion)
        {
            // With no ids there is nothing to update, so the provider is not called at all.
            if (!minionIds.Any())
            {
                return;
            }
            var timestamp = DateTime.Now;

            var changes = new Changes<MinionEntry>();
            var activationData = new MinionActivationData() { Activated = activated, LicenseName = licenseName, LicenseVersion = licenseVersion };
            var minionActivation = new MinionActivation() { Data = activationData, LastUpdatedTimestamp = timestamp };
            changes.Add(minion => minion.LastUpdatedTimestamp, timestamp);
            changes.Add(minion => minion.Activation, minionActivation);

            _provider.Update(minion => minionIds.Contains(minion.Id), changes);
        }

        /// <summary>
        /// Get multiple of the minions entries that match the given filter.
        /// </summary>
        /// <param name="filter">Filter expression.</param>
        /// <returns>A list of minions entries that match the filter.</returns>
        public IEnumerable<MinionEntry> GetMinions(string filter)
        {
            // A null or empty filter returns every minion rather than none.
            if (string.IsNullOrEmpty(filter))
            {
                return _provider.GetAll();
            }

            // The filter string is parsed into a lambda over MinionEntry at run time; a malformed
            // string makes the parser throw before any data is read.
            var selector = DynamicExpressionParser.ParseLambda<MinionEntry, bool>(ParsingConfig.Default, true, filter);
            return _provider.Get(selector);
        }

        /// <summary>
        /// Gets the list of minion ids that are not at the given minion state.
        /// </summary>
        /// <param name="minionIds">The ids of the minions to check state in.</param>
        /// <param name="state">The expected minion state in the datastore.</param>
        /// <returns>The list of minion ids that are not at the given minion state.</returns>
        public IEnumerable<string> GetMinionIdsNotInState(IEnumerable<string> minionIds, MinionState state)
        {
            // Ids that are not stored do not appear in the result, so a missing minion is not
            // reported as being in another state.
            return _provider.Get(minion => minion.Connected.Data.State != state && minionIds.Contains(minion.Id), minion => minion.Id); 
        }

        /// <summary>
        /// Registers all minions in the given list as minions in the APPROVED state.
        /// </summary>
        /// <param name="minionIds">The list of minions ids to register.</param>
        public void RegisterMinionsInApprovedState(IEnumerable<string> minionIds)
        {
            var stamp = DateTime.Now;
            var connected = new MinionConnection()
            {
                LastUpdatedTimestamp = stamp,
                Data = new MinionConnectionData()
                {
                    State = MinionState.APPROVED
                }
            };

            // The Select is lazy, so each enumeration builds new MinionEntry objects; the insert
            // and the event loop below each enumerate it separately. Every entry shares the same
            // connection object.
            var minionEntries = minionIds.Select(minion => new MinionEntry() { Id = minion, CreatedTimestamp = stamp, LastUpdatedTimestamp = stamp, Connected = connected }).AsEnumerable();
            try
            {
                _provider.Insert(minionEntries);
            }
            catch (ProviderDuplicateKeyException<MinionEntry> duplicateKeyException)
            {
                // Duplicates are reset to APPROVED only when they are not in one of the three
                // connected states; a duplicate with no connection data is left unchanged by this
                // filter as well.
                var changes = new Changes<MinionEntry>()
                {
                    { minion => minion.LastUpdatedTimestamp, stamp },
                    { minion => minion.Connected, connected }
                };

                // We don't want to overwrite the state of the minion if it is already connected.
                foreach (var duplicated in duplicateKeyException.DuplicateItems)
                {
                    _provider.Update(minion => minion.Id == duplicated.Id && minion.Connected != null && minion.Connected.Data.State != MinionState.CONNECTED_REFRESH_FAILED &&
                        minion.Connected.Data.State != MinionState.CONNECTED_REFRESH_PENDING && minion.Connected.Data.State != MinionState.CONNECTED, changes);
                }
            }

            // Events are raised for every requested id, including duplicates whose update was
            // skipped because they were already connected; the event then reports APPROVED even
            // though the stored state did not change.
            foreach (var minioninserted in minionEntries)
            {
                OnMinionUpdated(minioninserted.Id, minioninserted.Connected.Data.State, new List<UpdatableMinionProperty>() { UpdatableMinionProperty.State });
            }
        }

        /// <summary>
        /// Updates all minions that are not in the DISCONNECTED, APPROVED, or NOT_APPROVED state to be in the DISCONNECTED state.
        /// </summary>
        public void MarkAllMinionsAsDisconnected()
        {
            var timestamp = DateTime.Now;

            var changes = new Changes<MinionEntry>()
            {
                {minion => minion.LastUpdatedTimestamp, timestamp},
                {minion => minion.Connected, new MinionConnection()
                    {
                        LastUpdatedTimestamp = timestamp,
                        Data = new MinionConnectionData()
                        {
                            State = MinionState.DISCONNECTED,
                        },
                    }
                },
            };

            // we shouldn't update minions whose state are disconnected, approved, or not_approved
            _provider.Update(minion => 
                        minion.Connected == null 
                        || (minion.Connected != null 
                            && (minion.Connected.Data.State == MinionState.CONNECTED 
                                || minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_FAILED
                                || minion.Connected.Data.State == MinionState.CONNECTED_REFRESH_PENDING)),                        
                        changes);
        }

        /// <summary>
        /// Builds the grain changes for a minion according to the update option of the given grains.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grains">The grains and their update option.</param>
        /// <param name="timestamp">The timestamp of the update.</param>
        /// <returns>The changes to apply to the minion entry.</returns>
        private Changes<MinionEntry> MinionGrainsUpdater(string minionId, DictionaryPropertyUpdater grains, DateTime timestamp)
        {
            // Only Update and Override are handled; any other option throws.
            switch (grains.UpdateOptions)
            {
                case PropertiesUpdateOption.Update:
                    return UpdateMinionGrainsWorker(minionId, grains.Items, timestamp);
                case PropertiesUpdateOption.Override:
                    return OverrideMinionGrainsWorker(minionId, grains.Items, timestamp);
            }

            throw new InvalidArgumentException();
        }

        /// <summary>
        /// Builds the changes that update each of the given grains of a minion.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grains">The grains to update.</param>
        /// <param name="timestamp">The timestamp of the update.</param>
        /// <returns>The changes to apply to the minion entry.</returns>
        private Changes<MinionEntry> UpdateMinionGrainsWorker(string minionId, Dictionary<string, object> grains, DateTime timestamp)
        {
            var changes = new Changes<MinionEntry>();
            if (grains != null)
            {
                foreach (var grain in grains)
                {
                    // Each grain is written to its own key, so grains not named here keep their
                    // stored values.
                    changes.Add<object>(minion => minion.Grains.Data[grain.Key], grain.Value);
                }
                // The grains timestamp is set only when a dictionary is given, so an empty
                // dictionary still refreshes it.
                changes.Add(minion => minion.Grains.LastUpdatedTimestamp, timestamp);
            }

            return changes;
        }

        /// <summary>
        /// Builds the changes that replace the whole set of grains of a minion.
        /// Sets the minion alias from the "localhost" grain if the minion has no alias yet.
        /// </summary>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="grains">The new grains set for that minion.</param>
        /// <param name="timestamp">The timestamp of the update.</param>
        /// <returns>The changes to apply to the minion entry.</returns>
        private Changes<MinionEntry> OverrideMinionGrainsWorker(string minionId, Dictionary<string, object> grains, DateTime timestamp)
        {
            var changes = new Changes<MinionEntry>();
            if (grains != null)
            {
                // The whole grains property is replaced, so keys absent from the new set are
                // removed.
                changes.Add(minion => minion.Grains, new MinionDictionaryDataProperty() { Data = grains, LastUpdatedTimestamp = timestamp });

                // An extra read is made here; the alias is filled from the "localhost" grain only
                // when the minion has no alias or an empty one, so an alias set by the user is
                // kept.
                var currentAlias = _provider.Get(minion => minion.Id == minionId, minion => minion.Alias).FirstOrDefault();
                if (string.IsNullOrEmpty(currentAlias) && grains.TryGetValue("localhost", out var hostName))
                {
                    changes.Add<object>(minion => minion.Alias, hostName);
                }
            }

            return changes;
        }
    }
}
