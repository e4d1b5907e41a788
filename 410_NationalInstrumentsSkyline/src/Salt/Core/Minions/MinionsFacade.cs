/*
 * Keeps stored minion records in step with events from the Salt client, and offers queries,
 * metadata updates, unregistration, license activation and CSV reports over those records. The
 * constructor subscribes to the client's connection, grains, feeds, packages, sysapi and network
 * events, and to the store's update event. Most client events become refresh jobs posted through
 * the jobs facade, while grain changes and disconnects are written straight to the store. Updates
 * reported by the store are raised again as this class's MinionUpdated event and published as AMQP
 * broadcasts. SetJobsFacade must be called before any event or method that posts a job, because
 * the constructor does not supply the jobs facade.
 */
using CsvHelper;
using Newtonsoft.Json;
using NationalInstruments.Skyline.License.LicenseMessages;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Core.Reports;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.MessageObjects;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core.Exceptions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    public class MinionsFacade : IMinionsFacade
    {
        private readonly ITraceLogger _logger;
        /// <summary>
        /// Trace point named after this class. Tracing calls check IsEnabled first, so formatting
        /// their arguments, such as the string.Join calls, only runs when tracing is on.
        /// </summary>
        private readonly TracePoint _tracePoint;
        private readonly ISaltClientContext _context;
        private readonly IMinionsDataStore _store;
        private readonly ISaltDataRemover _saltDataRemover;

        /// <summary>
        /// Not readonly, and left null until SetJobsFacade runs. Every job-posting handler,
        /// SendUnregisterJob and DeleteMinionsData use it, so it has to be set before client events
        /// arrive.
        /// </summary>
        private IJobsFacade _jobsFacade;

        /// <summary>
        /// No handler is removed anywhere in this class, so the client and the store keep a
        /// reference to this instance for as long as their events hold the delegates.
        /// </summary>
        public MinionsFacade(ISaltClientContext context, IMinionsDataStore minionsStore, ISaltDataRemover saltDataRemover)
        {
            _context = context;
            _context.Client.MinionConnected += HandleMinionConnected;
            _context.Client.GrainsChanged += HandleGrainsChanged;
            _context.Client.MinionsDisconnected += HandleMinionsDisconnected;
            _context.Client.FeedsChanged += HandleFeedsChanged;
            _context.Client.PackagesChanged += HandlePackagesChanged;
            _context.Client.SysapiInfoChanged += HandleSysapiInfoChanged;
            _context.Client.NetworkSettingsChanged += HandleNetworkSettingsChanged;
            _store = minionsStore;
            // Changes the store reports through this event go to HandleMinionUpdated, which passes
            // them on to local subscribers and to AMQP.
            _store.MinionUpdated += HandleMinionUpdated;
            _logger = context.Logger;
            _tracePoint = _logger.MakeTracePoint(nameof(MinionsFacade));
            _saltDataRemover = saltDataRemover;
        }

        /// <summary>
        /// The jobs facade is injected after both objects exist rather than through the
        /// constructor. Until this call, any handler that posts a job fails on a null reference.
        /// </summary>
        public void SetJobsFacade(IJobsFacade jobsFacade)
        {
            _jobsFacade = jobsFacade;
        }

        public event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

        public IEnumerable<MinionEntry> GetConnectedMinions()
        {
            return _store.GetConnectedAndRefreshedSuccessfullyMinions();
        }

        public MinionEntry GetMinion(string minionId)
        {
            return _store.GetMinion(minionId);
        }

        public string GetMinionBootTime(string minionId)
        {
            return _store.GetMinionBootTime(minionId);
        }

        public string GetSystemImageInstalledTime(string minionId, string defaultValue)
        {
            return _store.GetSystemImageInstalledTime(minionId, defaultValue);
        }

        public object GetMinionNetworkSettings(string minionId)
        {
            return _store.GetMinionNetworkSettings(minionId);
        }

        public Dictionary<string, string> GetMinionSystemLinkPackages(string minionId)
        {
            return _store.GetMinionSystemLinkPackages(minionId);
        }

        /// <summary>
        /// Writes the entry as given. No broadcast is sent here, unlike HandleMinionConnected,
        /// which also publishes a registration-succeeded broadcast for new minions.
        /// </summary>
        public void RegisterMinion(MinionEntry minionInformation)
        {
            _store.RegisterMinion(minionInformation);
        }

        /// <summary>
        /// Protected, so a subclass can raise or intercept the event. The null-conditional invoke
        /// makes it a no-op when nothing is subscribed.
        /// </summary>
        protected void OnMinionUpdated(MinionUpdatedEventArgs args)
        {
            MinionUpdated?.Invoke(this, args);
        }

        public void UpdateMinionGrain(string minionId, string key, object value)
        {
            _store.UpdateMinionGrain(minionId, key, value);
        }

        /// <summary>
        /// Runs on every store update. It first raises the event locally, then publishes a
        /// minion-updated broadcast that lists the changed fields by their wire names. Only when
        /// the connection state changed to CONNECTED_REFRESH_PENDING or DISCONNECTED does it also
        /// send a connected or disconnected broadcast; any other new state produces only the
        /// updated broadcast.
        /// </summary>
        private void HandleMinionUpdated(object source, MinionUpdatedEventArgs args)
        {
            OnMinionUpdated(args);
            // The conversion throws for any property outside the five mapped ones. That aborts the
            // handler after local subscribers have been notified but before anything is published.
            var stringUpdatedFields = GetStringUpdatedFields(args.UpdatedFields);
            var minionUpdatedBroadcast = new SystemsManagementMinionUpdatedBroadcast(args.MinionId, null, stringUpdatedFields);
            _context.AmqpServiceCommunicator.PublishBroadcast(minionUpdatedBroadcast);
            // Null means this update did not touch the connection state, so no connect or
            // disconnect broadcast follows.
            if (args.NewConnectionState == null) return;

            switch (args.NewConnectionState)
            {
                case MinionState.CONNECTED_REFRESH_PENDING:
                    var minionConnectedBroadcast = new SystemsManagementMinionConnectedBroadcast(args.MinionId, null);
                    _context.AmqpServiceCommunicator.PublishBroadcast(minionConnectedBroadcast);
                    break;
                case MinionState.DISCONNECTED:
                    var minionDisconnectedBroadcast = new SystemsManagementMinionDisconnectedBroadcast(args.MinionId, null);
                    _context.AmqpServiceCommunicator.PublishBroadcast(minionDisconnectedBroadcast);
                    break;
            }
        }

        /// <summary>
        /// Keeps input order. For example, [State, Grains] becomes ["connected", "grains"]. A null
        /// list throws from Select.
        /// </summary>
        private List<string> GetStringUpdatedFields(List<UpdatableMinionProperty> updatedFields)
        {
            return updatedFields.Select(GetStringUpdatedField).ToList();
        }

        private string GetStringUpdatedField(UpdatableMinionProperty value)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get string updated field: {0}", value);
            }
            // Maps each property to the string used in broadcasts. State maps to "connected",
            // matching the field name that HandleMinionsDisconnected sends.
            switch(value)
            {
                case UpdatableMinionProperty.Feeds: return "feeds";
                case UpdatableMinionProperty.Grains: return "grains";
                case UpdatableMinionProperty.Packages: return "packages";
                case UpdatableMinionProperty.State: return "connected";
                case UpdatableMinionProperty.Sysapi: return "sysapi";
                default:
                    // Any enum value without a case lands here and throws, so each new
                    // UpdatableMinionProperty member needs a matching case.
                    _logger.Error("Unregister minions - Invalid argument.");
                    throw new InvalidArgumentException(nameof(value));
            }
        }

        /// <summary>
        /// Posts one job with two functions for the single minion: a grains_item query for the
        /// listed network grains and a get_props call. The kwargs fun list holds one settings
        /// dictionary per function, in the same order as fun. These give the column roots
        /// grains.data and sysapi.data (the latter with data root resources) and set
        /// strip-on-success for each. The job is deleted on success and refreshes both the
        /// grains_item and sysapi cache flags.
        /// </summary>
        private void HandleNetworkSettingsChanged(object source, NetworkSettingsChangedEventArgs args)
        {
            // Create job
            var kwargs = new Dictionary<string, object>
            {
                {"_delete_on_success", true},
                {
                    "refresh_minion_cache", new Dictionary<string, object>
                    {
                        {"grains_item",true},
                        {"sysapi",true}
                    }
                },
                {
                    "fun", new List<object>
                    {
                        new Dictionary<string,object>()
                        {
                            {"_update_minion_db_col_root","grains.data"},
                            {"_update_minion_db_strip_data_on_success",true}
                        },
                        new Dictionary<string,object>()
                        {
                            {"_update_minion_db_col_root","sysapi.data"},
                            {"_update_minion_db_data_root","resources"},
                            {"_update_minion_db_strip_data_on_success",true}
                        }
                    }
                }
            };
            // Order matters. Index 0 pairs with options in funArgs and with the first dictionary
            // in kwargs fun; index 1 pairs with the empty argument list and the second dictionary.
            var fun = new List<string> { "nisysmgmt.grains_item","norvolin.get_props" };
            // The strings are the grain names requested. The final dictionary sets __kwarg__ to
            // true, the Salt convention marking a dictionary in an argument list as keyword
            // arguments rather than a positional value; here it adds no keywords.
            var options = new List<object> { "domain", "fqdn", "fqdn_ipv4", "fqdn_ip6",
                "host", "hwaddr_interfaces", "ip4_interfaces", "ip6_interfaces", "ip_interfaces",
                "ipv4", "ipv6", "localhost", new Dictionary<string, object>() { { "__kwarg__", true } } };
            // norvolin.get_props takes no arguments, but it still needs an empty list so the
            // positions line up with fun.
            var funArgs = new List<List<object>> { options, new List<object>{} };
            var minions = new List<string> { args.MinionId };
            // Jobs from these handlers are created under the "System" user. JobFactory builds the
            // entry from the minions, the functions, the per-function arguments and the kwargs.
            var job = JobFactory.CreateJobEntry("System", minions, fun, funArgs, kwargs);
            
            // Call post job
            _jobsFacade.PostJob(job);
        }

        /// <summary>
        /// Takes one of two paths. When the event already carries sysapi data, that data is written
        /// straight to the store, with grains, packages and feeds passed as null. Otherwise a
        /// hidden, non-queued get_props job is posted to fetch it.
        /// </summary>
        private void HandleSysapiInfoChanged(object source, SysapiInfoChangedEventArgs args)
        {
            // The as cast turns data that is not a List<object> into null, so the store then
            // receives a null sysapi value instead of an exception being thrown.
            if (args.Data != null)
            {
                // No need to refresh sysapi info, we already have the cached property info in the event.
                UpdateMinionData(args.MinionId, null, null, null, args.Data as List<object>);
            }
            else
            {
                // SaltClient didn't get a value for the sysapi cache, go get sysapi info via salt job.
                // Create job
                var fun = new List<string> { "norvolin.get_props" };
                // Unlike the packages and feeds jobs, this one sets no column root or strip
                // option. It sets only the sysapi cache flag, along with queued false and _hidden
                // true.
                var kwargs = new Dictionary<string, object>
                {
                    // _hidden jobs are hidden from the salt jobs page. See 
                    // https://wiki.saltstack.com/display/SALT/Best+Practice+When+Creating+Custom+Runners++Functions
                    { "queued", false },
                    {"_hidden", true },
                    {
                        "refresh_minion_cache", new Dictionary<string, object>
                        {
                            {"sysapi",true}
                        }
                    }
                };
                var minions = new List<string> { args.MinionId };
                // funArgs is null because this job has a single function and passes it no
                // arguments.
                var job = JobFactory.CreateJobEntry("System", minions, fun, null, kwargs);

                // Call post job
                _jobsFacade.PostJob(job);
            }
        }
        /// <summary>
        /// Posts a hidden pkg.info_installed job for the minion. With only one function, the column
        /// root packages.data and the strip option sit at the top level of kwargs instead of in a
        /// per-function fun list.
        /// </summary>
        private void HandlePackagesChanged(object source, PackagesChangedEventArgs args)
        {
            // Create job
            var fun = new List<string> {"pkg.info_installed"};
            var kwargs = new Dictionary<string, object>
            {
                {"_hidden", true},
                { "_update_minion_db_col_root","packages.data"},
                { "_update_minion_db_strip_data_on_success",true},
                {
                    "refresh_minion_cache", new Dictionary<string,object>
                    {
                        {"packages",true}
                    }
                }
            };
            // Arguments come from a shared constant list, wrapped as the only entry so that it
            // lines up with the single function.
            var funArgs = new List<List<object>> { JobMetadataConstants.GetInstalledPackagesArguments };
            var minions = new List<string> { args.MinionId };         
            var job = JobFactory.CreateJobEntry("System", minions, fun, funArgs, kwargs);

            // Call post job
            _jobsFacade.PostJob(job);
        }
        /// <summary>
        /// Only file-level feed changes lead to a refresh. A null change, or one whose text
        /// contains IN_ISDIR (the inotify directory flag), returns without posting a job.
        /// </summary>
        private void HandleFeedsChanged(object source, FeedsChangedEventArgs args)
        {
            // Ignore package dir change events. 
            if (args.Change == null || args.Change.Contains("IN_ISDIR"))
            {
                return;
            }

            // Create job
            var fun = new List<string> {"pkg.list_repos"};
            var kwargs = new Dictionary<string, object>
            {
                {"_hidden", true},
                { "_update_minion_db_col_root","feeds.data"},
                { "_update_minion_db_strip_data_on_success",true},
                {
                    "refresh_minion_cache", new Dictionary<string,object>
                    {
                        {"feeds",true}
                    }
                }
            };
            var minions = new List<string> { args.MinionId };
            // Posts a hidden pkg.list_repos job whose result is written under feeds.data, with the
            // feeds cache flag set.
            var job = JobFactory.CreateJobEntry("System", minions, fun, null, kwargs);
            // Call post job
            _jobsFacade.PostJob(job);
        }
        /// <summary>
        /// Sets the minion to CONNECTED_REFRESH_PENDING, creating a record if none exists, then
        /// always posts a refresh job. A registration-succeeded broadcast is published for a minion
        /// with no record, or for one in ACTIVATED_WITHOUT_CONNECTION, the state
        /// HandleSucceededCheckoutLicenses gives to minions licensed before they first connected.
        /// An ordinary reconnect sends no registration broadcast.
        /// </summary>
        private void HandleMinionConnected(object source, MinionConnectedEventArgs args)
        {
            var isRegistering = false;
            // Local time, shared by the created, updated and connection timestamps, so a new
            // record starts with all three equal.
            var connectionTime = DateTime.Now;
            var minion = _store.GetMinion(args.MinionId);
            var connection = new MinionConnection
            {
                LastUpdatedTimestamp = connectionTime,
                Data = new MinionConnectionData
                {
                    State = MinionState.CONNECTED_REFRESH_PENDING
                }
            };
            if (minion == null)
            {
                isRegistering = true;
                var minionEntry = new MinionEntry
                {
                    Id = args.MinionId,
                    CreatedTimestamp = connectionTime,
                    LastUpdatedTimestamp = connectionTime,
                    Connected = connection
                };
                _store.RegisterMinion(minionEntry);
            }
            else
            {
                // The old state is read before it is overwritten on the next line, so this check
                // has to stay ahead of UpdateMinionConnectionState.
                if(minion.Connected.Data.State == MinionState.ACTIVATED_WITHOUT_CONNECTION)
                {
                    isRegistering = true;
                }
                _store.UpdateMinionConnectionState(args.MinionId, MinionState.CONNECTED_REFRESH_PENDING);
            }
            if(isRegistering)
            {
                var registrationSucceeded = new SystemsManagementRegistrationSucceededBroadcast(args.MinionId, 0);
                _context.AmqpServiceCommunicator.PublishBroadcast(registrationSucceeded);
            }
            
            // Post refresh job for the connected minion
            JobsHelpers.PostRefreshJob(_jobsFacade, args.MinionId);
        }

        /// <summary>
        /// Only minions for which UpdateMinionConnectionState returns a nonzero count get
        /// disconnected and updated broadcasts. Ids for which the store returns zero, such as ones
        /// it does not hold, are skipped without any log.
        /// </summary>
        private void HandleMinionsDisconnected(object source, MinionsDisconnectedEventArgs args)
        {
            // ToList runs every store update before the first broadcast is sent. It also makes
            // sure each update runs exactly once, instead of again on each enumeration of the lazy
            // Where.
            args.LostMinions
                .Where(minionId => _store.UpdateMinionConnectionState(minionId, MinionState.DISCONNECTED) != 0)
                .ToList()
                .ForEach(minionId =>
                {
                    var minionDisconnectedBroadcast = new SystemsManagementMinionDisconnectedBroadcast(minionId, null);
                    _context.AmqpServiceCommunicator.PublishBroadcast(minionDisconnectedBroadcast);
                    var minionUpdatedBroadcast = new SystemsManagementMinionUpdatedBroadcast(minionId, null, new List<string> { "connected" });
                    _context.AmqpServiceCommunicator.PublishBroadcast(minionUpdatedBroadcast);
                });            
        }
        /// <summary>
        /// Passes a new dictionary built from the event data, so the store does not hold the
        /// client's instance. The copy is shallow, so nested values are still shared.
        /// </summary>
        private void HandleGrainsChanged(object source, GrainsChangedEventArgs args)
        {   
            // Store the changes locally
            _store.UpdateMinionGrains(args.MinionId, new Dictionary<string, object>(args.Data));
        }
        /// <summary>
        /// Wraps grains in an updater with the Update option. UpdateMinionDataAndOverrideGrains
        /// uses Override instead. Packages, feeds, sysapi and state go to the store unchanged.
        /// </summary>
        public void UpdateMinionData(string minionId, Dictionary<string, object> grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, List<object> sysapi, MinionState? state = null)
        {
            var grainsDictionaryPropertyUpdater = new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Update);
            _store.UpdateMinionData(minionId, grainsDictionaryPropertyUpdater, packages, feeds, sysapi, state);
        }

        /// <summary>
        /// Identical to UpdateMinionData except that the grains updater uses Override instead of
        /// Update.
        /// </summary>
        public void UpdateMinionDataAndOverrideGrains(string minionId, Dictionary<string, object> grains, Dictionary<string, Dictionary<string, object>> packages, Dictionary<string, object> feeds, 
            List<object> sysapi, MinionState? state = null)
        {
            var grainsDictionaryPropertyUpdater = new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Override);
            _store.UpdateMinionData(minionId, grainsDictionaryPropertyUpdater, packages, feeds, sysapi, state);
        }

        /// <summary>
        /// Validates, writes, broadcasts and then reports rejected inputs, in that order. Valid
        /// keywords and properties are stored and broadcast even when some inputs were rejected,
        /// and the partial-success exception comes afterwards. For example, keywords ["a", ""]
        /// stores ["a"], broadcasts it, then throws with InvalidKeywords [""].
        /// </summary>
        public void UpdateMinionsMetadata(string minionId, string resourceUri, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Update minions metadata: {0}", minionId);
            }
            if (string.IsNullOrEmpty(minionId))
            {
                _logger.Error("Update minions metadata - Invalid Minion Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            // A null keywords or properties argument gives a null valid collection, which the
            // store and the broadcast receive as it is. The invalid collections are always created
            // empty, so the Count checks below never meet null.
            GetValidKeywords(keywords, out var validKeywords, out var invalidKeywords);
            GetValidProperties(properties, out var validProperties, out var invalidProperties);

            var updated = _store.UpdateMinionsMetadata(minionId, validKeywords, validProperties, alias);
            // Not-found is only raised when the caller sent something. With keywords and
            // properties null and alias null, nothing is thrown. With alias "" the partial-success
            // throw below is still reached.
            var atLeastOneValueSent = keywords != null || properties != null || !string.IsNullOrEmpty(alias);
            if (!updated && atLeastOneValueSent)
            {
                _logger.Error("Update minions metadata - Not found.");
                throw new EntryPointNotFoundException();
            }

            // The broadcast carries the resource ids, the keywords and the properties, but not the
            // alias.
            if (updated)
            {
                var metadataUpdatedBroadcast = new SystemsManagementMetadataUpdatedBroadcast(new MetadataUpdateData
                {
                    ResourceIdentification = new ResourceIdentificationData
                    {
                        MinionId = minionId,
                        ResourceUri = resourceUri,
                    },
                    Metadata = new ResourceMetadata
                    {
                        Keywords = validKeywords,
                        Properties = validProperties
                    }
                });
                _context.AmqpServiceCommunicator.PublishBroadcast(metadataUpdatedBroadcast);
            }

            // An empty-string alias counts as a rejected input alongside invalid keywords and
            // properties, while a null alias is not reported.
            var aliasIsEmpty = alias?.Length == 0;
            if (invalidKeywords.Count > 0 || invalidProperties.Count > 0 || aliasIsEmpty)
            {
                _logger.Error("Update minions metadata - Partial Success.");
                throw new SkylinePartialSuccessException<UpdateMinionsMetadataResult>(new List<UpdateMinionsMetadataResult> { new UpdateMinionsMetadataResult { InvalidKeywords = invalidKeywords, InvalidProperties = invalidProperties } });
            }
        }

        /// <summary>
        /// Splits keywords into non-empty and null-or-empty lists, keeping order and duplicates.
        /// Null input leaves validKeywords null, so "not supplied" stays distinct from an empty
        /// list.
        /// </summary>
        private void GetValidKeywords(IEnumerable<string> keywords, out List<string> validKeywords, out List<string> invalidKeywords)
        {
            validKeywords = null;
            invalidKeywords = new List<string>();
            if (keywords == null)
            {
                return;
            }

            validKeywords = new List<string>();
            foreach (var keyword in keywords)
            {
                if (string.IsNullOrEmpty(keyword))
                {
                    invalidKeywords.Add(keyword);
                }
                else
                {
                    validKeywords.Add(keyword);
                }
            }
        }

        /// <summary>
        /// A Dictionary&lt;string, string&gt; cannot hold a null key, so only an empty key or a
        /// null or empty value makes a pair invalid. Each source key ends up in exactly one of the
        /// two output dictionaries.
        /// </summary>
        private void GetValidProperties(Dictionary<string, string> properties, out Dictionary<string, string> validProperties, out Dictionary<string, string> invalidProperties)
        {
            validProperties = null;
            invalidProperties = new Dictionary<string, string>();
            if (properties == null)
            {
                return;
            }

            validProperties = new Dictionary<string, string>();
            foreach (var pair in properties)
            {
                if (string.IsNullOrEmpty(pair.Key) || string.IsNullOrEmpty(pair.Value))
                {
                    invalidProperties.Add(pair.Key, pair.Value);
                }
                else
                {
                    validProperties.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// With an id, returns a list of zero or one entry rather than null. An empty-string id
        /// also takes this branch rather than returning all minions.
        /// </summary>
        public IEnumerable<MinionEntry> GetMinions(string minionId = null)
        {
            // In case we have a minion id, let's return it or an empty list.
            if (minionId != null)
            {
                var minion = GetMinion(minionId);
                return minion != null ? new List<MinionEntry> { minion} : new List<MinionEntry>();
            }
            // Otherwise, return all minions.
            return _store.GetAllMinions();
        }

        /// <summary>
        /// Splits the requested ids three ways. Ids missing from the store become failures,
        /// connected ones get one unregister job, and disconnected ones, or every stored one when
        /// force is set, have their data deleted now. Example, force false, a connected, b
        /// disconnected, c unknown: the job targets [a], b's data is deleted, failures are [c].
        /// With force true, the job still targets [a], but data for both a and b is deleted.
        /// </summary>
        public UnregisterMinionsResult UnregisterMinions(IEnumerable<string> minionIds, bool force)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Unregister minions: {0}", string.Join(" ", minionIds));
            }
            if (minionIds == null || !minionIds.Any())
            {
                _logger.Error("Unregister minions - Invalid Minion Id. Null or empty.");
                throw new InvalidArgumentException();
            }

            string jobId = null;
            // Starts from every requested id and removes those found in the store, leaving unknown
            // ids as failures. Except also removes duplicates, so an unknown id requested twice is
            // reported once.
            var failedSystems = minionIds.ToList();
            var idsInTheDatabase = _store.GetMinionsIdsInList(minionIds);
            failedSystems = failedSystems.Except(idsInTheDatabase).ToList();

            var connectedIds = _store.GetConnectedMinionsIdsInList(idsInTheDatabase);
            // A lazy Except, evaluated again each time disconnectedIds is enumerated below.
            var disconnectedIds = idsInTheDatabase.Except(connectedIds);

            if (connectedIds.Any())
            {
                // The job id is returned to the caller. It stays null when no requested minion is
                // connected.
                jobId = SendUnregisterJob(connectedIds.ToList(), force);
            }
            
            // With force, the data of connected minions is deleted here as well, on top of the job
            // posted above.
            var idsToDeleteData = force ? idsInTheDatabase : disconnectedIds;
            IReadOnlyCollection<string> removedIds = new List<string>();
            if (idsToDeleteData.Any())
            {
                // Only SaltConnectionException is caught. In that case every id in this batch
                // moves to the failures and removedIds stays empty. Any other exception propagates
                // before any broadcast is sent.
                try
                {
                    // Unregisters minions from the database and removes their data
                    DeleteMinionsData(idsToDeleteData);
                    removedIds = idsToDeleteData.ToList();
                }
                catch (SaltConnectionException)
                {
                    failedSystems.AddRange(idsToDeleteData);
                }
            }
            
            // Removed and failed ids are announced in separate broadcasts, each sent only when its
            // list is not empty.
            if (removedIds.Any())
            {
                var successBroadcast = new SystemsManagementUnregistrationCompletedBroadcast(removedIds.ToList(), 0);
                _context.AmqpServiceCommunicator.PublishBroadcast(successBroadcast);
            }

            if (failedSystems.Any())
            {
                var failedBroadcast = new SystemsManagementUnregistrationCompletedBroadcast(failedSystems.ToList(), -2147467259);
                _context.AmqpServiceCommunicator.PublishBroadcast(failedBroadcast);
            }

            return new UnregisterMinionsResult
            {
                JobId = jobId,
                FailedSystems = failedSystems.ToList(), 
                RemovedSystems = removedIds.ToList()
            };
        }

        /// <summary>
        /// Runs in a fixed order. Licenses held by activated minions among the ids are checked in
        /// first, then AMQP users, keys and pillars are removed, then the store unregisters the
        /// minions, and finally their jobs are removed. The license lookup reads activation
        /// records, so it has to run before the store unregisters those minions.
        /// </summary>
        public void DeleteMinionsData(IEnumerable<string> minionIds)
        {
            var activatedPairs = _store.GetActivatedMinionsFromList(minionIds);
            foreach (var pair in activatedPairs)
            {
                var licenseName = pair.Activation.Data.LicenseName;
                var licenseVersion = pair.Activation.Data.LicenseVersion;
                var serverComponent = new ComponentStatusRequest
                {
                    Name = licenseName,
                    Version = licenseVersion
                };
                // Unlock corresponding licensing
                var checkInRequest = new LicenseCheckInUserLicensesRequest(new List<ComponentStatusRequest> { serverComponent }, new List<string> { pair.MinionId });
                // The asynchronous request is not awaited here, so removal carries on without
                // waiting for the check-in result.
                _context.AmqpServiceCommunicator.PublishRequestAsync(checkInRequest);
            };
            // Remove AMQP users and keys
            _saltDataRemover.RemoveAmqpUsersKeysPillars(minionIds);
            // Unregister them from the database
            _store.UnregisterMinions(minionIds);
            _jobsFacade.RemoveJobs(minionIds);
        }

        /// <summary>
        /// Posts one nisysmgmt.unregister job for all given minions under the context's Salt user
        /// and returns its job id. With force the job gets _hidden set to true; without force it
        /// gets queued set to true. Only one of the two keys is present.
        /// </summary>
        private string SendUnregisterJob(List<string> minionIds, bool force)
        {
            var kwargs = new Dictionary<string, object>
            {
                // _hidden jobs are hidden from the salt jobs page. See 
                // https://wiki.saltstack.com/display/SALT/Best+Practice+When+Creating+Custom+Runners++Functions
                { force ? "_hidden" : "queued", true },
            };
            var fun = new List<string> { "nisysmgmt.unregister" };
            var job = JobFactory.CreateJobEntry(_context.SaltUser, minionIds, fun, null, kwargs);
            _jobsFacade.PostJob(job);
            return job.Jid;
        }

        public long GetConnectedMinionsCount()
        {
            return _store.GetConnectedMinionsCount();
        }

        public long GetDisconnectedMinionsCount()
        {
            return _store.GetDisconnectedMinionsCount();
        }

        public long GetMinionsCountWithId(IEnumerable<string> minionIds)
        {
            return _store.GetMinionsCountWithId(minionIds);
        }

        /// <summary>
        /// Hands back the store's IQueryable without enumerating it in this method.
        /// </summary>
        public IQueryable QueryMinions(Query query)
        {
            return _store.QueryMinions(query);
        }

        /// <summary>
        /// Writes records to CSV in memory. For dynamic records, columns are ordered by their index
        /// in SystemReportHelper.headers. Names missing from that list all get index headers.Count,
        /// so they sort after the known ones and compare equal to each other. Example, headers [Id,
        /// Name]: keys Extra, Name, Id sort as Id (0), Name (1), Extra (2).
        /// </summary>
        private string WriteData<T>(IEnumerable<T> data)
        {
            using (StringWriter textWriter = new StringWriter())
            {
                using (CsvWriter csvWriter = new CsvWriter(textWriter))
                {
                    csvWriter.Configuration.DynamicPropertySort = Comparer<string>.Create((x, y) =>
                    {
                        int xIndex = SystemReportHelper.headers.IndexOf(x) >= 0 ? SystemReportHelper.headers.IndexOf(x) : SystemReportHelper.headers.Count;
                        int yIndex = SystemReportHelper.headers.IndexOf(y) >= 0 ? SystemReportHelper.headers.IndexOf(y) : SystemReportHelper.headers.Count;
                        return xIndex - yIndex;
                    });
                    csvWriter.WriteRecords(data);
                }
                // Read only after the CsvWriter has been disposed, which flushes whatever it
                // buffered into the StringWriter.
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Builds one dynamic row per matching minion and pads every row to the union of all keys,
        /// so each CSV record has the same columns; missing cells become empty strings. Example:
        /// rows {Id, Cpu} and {Id, Ram} give columns [Id, Cpu, Ram], and the second row gets Cpu
        /// "". A filter the store cannot parse surfaces as ParseException, which is logged and
        /// rethrown.
        /// </summary>
        public string GetSystemHardwareReport(string filter)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get system hardware report: {0}", filter);
            }
            try
            {
                // Filter -> List<MinionEntry> -> List<IDictionary<string, object>>
                var rows = _store.GetMinions(filter)
                    .Select(SystemReportHelper.ConvertMinionEntryToHardwareReportEntry)
                    .ToList();
                // Determine all the object columns needed for each row
                var columns = new List<string>();
                // A list is used rather than a set, which keeps keys in the order they are first
                // seen. The final column order is then set by the header comparer in WriteData.
                foreach (IDictionary<string, object> row in rows)
                {
                    foreach (var key in row.Keys)
                    {
                        if (!columns.Contains(key))
                        {
                            columns.Add(key);
                        }
                    }
                }
                // Give all rows all the columns they could need
                var records = new List<object>();
                foreach (var row in rows)
                {
                    IDictionary<string, object> dynamicObject = new ExpandoObject();
                    var value = new object();
                    for (int columnIndex = 0; columnIndex < columns.Count; columnIndex++)
                    {
                        var key = columns[columnIndex];
                        if (!row.TryGetValue(key, out value))
                        {
                            value = string.Empty;
                        }
                        dynamicObject.Add(key, value);
                    }
                    records.Add(dynamicObject);
                }
                // Write that object to CSV
                var result = WriteData(records);
                return result;
            }
            catch (ParseException)
            {
                _logger.Error("Get system hardware report - Parse Exception.");
                throw;
            }
        }

        /// <summary>
        /// Each minion can yield several software rows. These are flattened into one list before
        /// writing, and no column padding is done here because every row has the same
        /// SoftwareReportEntry type.
        /// </summary>
        public string GetSystemSoftwareReport(string filter)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get system software report: {0}", filter);
            }
            try
            {
                // Filter -> List<MinionEntry> -> List<List<SoftwareReportEntry>> -> List<SoftwareReportEntry> -> SoftwareReportEntry
                var rows = _store.GetMinions(filter)
                    .Select(SystemReportHelper.ConvertMinionEntryToSoftwareReportEntry)
                    .SelectMany(x => x)
                    .ToList();
                var result = WriteData(rows);

                return result;
            }
            catch (ParseException)
            {
                _logger.Error("Get system software report - Parse Exception.");
                throw;
            }
        }

        /// <summary>
        /// Returns three lists: ids to check a license out for, the ids among them that need a new
        /// record, and ids not found. A minion already holding SystemLink_SysMgmtNode at the
        /// requested version is in none of them. One holding another name or version has its old
        /// license checked in right here and is selected for checkout. Example, version v2, adding
        /// disabled: a holds v1, b holds v2, c is stored but inactive, d is unknown; the result is
        /// (a, c), (), (d).
        /// </summary>
        private Tuple<IEnumerable<string>, IEnumerable<string>, IEnumerable<string>> EvaluateLicenses(IEnumerable<string> minionIds, string version, bool addMinionsIfNotFound)
        {
            var activatedMinions = _store.GetActivatedMinionsFromList(minionIds);
            // The activated records and all stored ids are each fetched once here, then searched
            // for every requested id in the loop.
            var allMinionsIds = _store.GetAllMinionsIds();
            var filteredMinionIds = new List<string>();
            var idsToAdd = new List<string>();
            var notFound = new List<string>();
            foreach (var minion in minionIds)
            {
                var minionActiveLicenseReference = activatedMinions.FirstOrDefault(data => data.MinionId == minion);
                if (minionActiveLicenseReference != null)
                {
                    var minionLicenseName = minionActiveLicenseReference.Activation.Data.LicenseName;
                    var minionLicenseVersion = minionActiveLicenseReference.Activation.Data.LicenseVersion;
                    // If it's activated but with an older license, we update the license.
                    if (minionLicenseName != "SystemLink_SysMgmtNode" || minionLicenseVersion != version)
                    {
                        filteredMinionIds.Add(minion);
                        LicenseManager.CheckInLicense(_context.AmqpServiceCommunicator, minion, minionLicenseName, minionLicenseVersion);
                    }
                }
                else
                {
                    var idIsInDatabase = allMinionsIds.Contains(minion);
                    // Unknown ids are only reported as not found when adding is disabled.
                    // Otherwise they are selected for checkout and also marked for creation.
                    if (!addMinionsIfNotFound && !idIsInDatabase)
                    {
                        notFound.Add(minion);
                    }
                    else
                    {
                        filteredMinionIds.Add(minion);
                        if (!idIsInDatabase)
                        {
                            idsToAdd.Add(minion);
                        }
                    }
                }
            }
            return new Tuple<IEnumerable<string>, IEnumerable<string>, IEnumerable<string>>(filteredMinionIds, idsToAdd, notFound);
        }

        /// <summary>
        /// After a successful checkout, creates a record for each new id in
        /// ACTIVATED_WITHOUT_CONNECTION with the license already filled in. Existing ids are marked
        /// activated in one store call. Ids in idsToAdd that are not among the successes get no
        /// record. HandleMinionConnected later treats that state as a first registration.
        /// </summary>
        private void HandleSucceededCheckoutLicenses(IEnumerable<string> succeededIds, IEnumerable<string> idsToAdd, string version)
        {
            var minionsWithExistingMinionIds = new List<string>();
            foreach(var minionId in succeededIds)
            {
                if(idsToAdd.Contains(minionId))
                {
                    var now = DateTime.Now;
                    var minionEntry = new MinionEntry
                    {
                        Id = minionId,
                        LastUpdatedTimestamp = now,
                        CreatedTimestamp = now,
                        Connected = new MinionConnection
                        {
                            Data = new MinionConnectionData
                            {
                                State = MinionState.ACTIVATED_WITHOUT_CONNECTION
                            }
                        },
                        Activation = new MinionActivation
                        {
                            LastUpdatedTimestamp = now,
                            Data = new MinionActivationData
                            {
                                Activated = true,
                                LicenseName = "SystemLink_SysMgmtNode",
                                LicenseVersion = version
                            }
                        }
                    };
                    RegisterMinion(minionEntry);
                }
                else
                {
                    minionsWithExistingMinionIds.Add(minionId);
                }
            }
            _store.UpdateMinionActivation(minionsWithExistingMinionIds, true, "SystemLink_SysMgmtNode", version);
        }

        /// <summary>
        /// Checks out SystemLink_SysMgmtNode licenses for the ids EvaluateLicenses selects, records
        /// the successes and clears activation for the failures. It then throws a partial-success
        /// exception if any id was unknown or failed. Only a null serverVersion is rejected up
        /// front.
        /// </summary>
        public void ActivateMinions(string serverVersion, IEnumerable<string> minionIds, bool addMinionsIfNotFound)
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Activate minions - serverVersion: {0}, minionIds: {1}", serverVersion, string.Join(" ", minionIds));
            }
            if (serverVersion == null)
            {
                _logger.Error("Activate minions - Invalid operation.");
                throw new InvalidOperationException();
            }

            // Find ids to activate and the ones that are already activated.
            var evaluation = EvaluateLicenses(minionIds, serverVersion, addMinionsIfNotFound);
            var filteredMinionIds = evaluation.Item1;
            var idsToAdd = evaluation.Item2;
            var notFoundIds = evaluation.Item3;

            // Activate minions already in database and without an active license with current version.
            var failedIds = new List<string>();
            if (filteredMinionIds.Any())
            {
                var licensesCheckedOut = LicenseManager.CheckOutLicenses(_context.AmqpServiceCommunicator, filteredMinionIds, "SystemLink_SysMgmtNode", serverVersion);
                if (licensesCheckedOut != null)
                {
                    HandleSucceededCheckoutLicenses(
                        licensesCheckedOut.Successes.Select(minion => minion.User),
                        idsToAdd,
                       serverVersion);
                    failedIds.AddRange(licensesCheckedOut.Failures.Select(failure => failure.User));
                }
                else
                {
                    // A null checkout result counts as failure for every selected id, including
                    // would-be new ones, which then never get a record.
                    failedIds.AddRange(filteredMinionIds);
                }

                // At this point if we don't get a proxy to modify the license rows, we update the activation status.
                if (failedIds.Count > 0)
                {
                    // Failed ids are stored as inactive with no license name or version. An id
                    // whose old license was checked in by EvaluateLicenses therefore ends up with
                    // no license at all.
                    _store.UpdateMinionActivation(failedIds, false, null, null);
                }
            }
            // Notify of failures.
            if (notFoundIds.Any() || failedIds.Any())
            {
                // Thrown only after all successful work has been stored, so callers should read it
                // as a partial failure rather than a total one.
                throw new SkylinePartialSuccessException<ActivateMinionsResult>(new List<ActivateMinionsResult> { new ActivateMinionsResult { NotFoundIds = notFoundIds, FailedIds = failedIds } });
            }
        }

        /// <summary>
        /// Moves every activated minion to the given license. First it checks in each license whose
        /// name or version differs, or every license when the new version is null. Then it either
        /// checks out the new license for all activated minions and records the successes and
        /// failures, or, with a null version, deactivates them all. Minions already on the target
        /// name and version skip the check-in but are still part of the checkout.
        /// </summary>
        private void UpdateMinionsActivation(string minionLicenseName, string minionLicenseVersion)
        {
            var activatedMinions = _store.GetActivatedMinions();
            // A lazy Select over activatedMinions. It is enumerated later by the checkout and
            // store calls, not here.
            var minionIds = activatedMinions.Select(minion => minion.MinionId);
            if (!activatedMinions.Any())
            {
                return;
            }
            // Check in all the currently activated minions
            foreach (var activatedMinion in activatedMinions)
            {
                var minionId = activatedMinion.MinionId;
                var minionCheckedOutLicenseName = activatedMinion.Activation.Data.LicenseName;
                var minionCheckedOutLicenseVersion = activatedMinion.Activation.Data.LicenseVersion;

                if(minionLicenseVersion == null || minionLicenseName != minionCheckedOutLicenseName || minionLicenseVersion != minionCheckedOutLicenseVersion)
                {
                    LicenseManager.CheckInLicense(_context.AmqpServiceCommunicator, minionId, minionCheckedOutLicenseName, minionCheckedOutLicenseVersion);
                }
            }

            if (minionLicenseVersion != null)
            {
                // Check out only the new license
                var result = LicenseManager.CheckOutLicenses(_context.AmqpServiceCommunicator, minionIds, minionLicenseName, minionLicenseVersion);
                // A null checkout result marks every activated minion inactive, including those
                // whose license already matched and was never checked in.
                if(result != null)
                {
                    var succeededMinionIds = result.Successes.Select(success => success.User);
                    var failedMinionIds = result.Failures.Select(success => success.User);
                    // Update activation daata in store
                    _store.UpdateMinionActivation(succeededMinionIds, true, minionLicenseName, minionLicenseVersion);
                    _store.UpdateMinionActivation(failedMinionIds, false, null, null);
                }
                else
                {
                    _store.UpdateMinionActivation(minionIds, false, null, null);
                }
            }
            else if (minionLicenseVersion == null)
            {
                // Fully deactivate minions
                _store.UpdateMinionActivation(minionIds, false, null, null);
            }
        }

        /// <summary>
        /// Returns the version it was given. Null deactivates all activated minions; any other
        /// value moves them to that SystemLink_SysMgmtNode version.
        /// </summary>
        public string UpdateMinionsLicensesStatus(string licenseVersion)
        {
            UpdateMinionsActivation("SystemLink_SysMgmtNode", licenseVersion);
            return licenseVersion;
        }

        /// <summary>
        /// Bulk registration handed to the store. No broadcast is published from this method.
        /// </summary>
        public void AddMinionsInApprovedState(IEnumerable<string> minionIds)
        {
            _store.RegisterMinionsInApprovedState(minionIds);
        }

        /// <summary>
        /// Handed to the store. Unlike HandleMinionsDisconnected, this method publishes no
        /// disconnect broadcasts itself.
        /// </summary>
        public void MarkAllMinionsAsDisconnected()
        {
            _store.MarkAllMinionsAsDisconnected();
        }

        public IEnumerable<string> GetAllMinionsIds()
        {
            return _store.GetAllMinionsIds();
        }
    }
}
