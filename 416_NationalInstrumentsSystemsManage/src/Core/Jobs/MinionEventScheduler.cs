using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;


namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Event scheduler for Minions (disconnected/connected)
    /// </summary>
    public class MinionEventScheduler : IMinionEventScheduler
    {
        private readonly ISaltClient _saltClient;
        private readonly ISaltListener _saltListener;
        private readonly IJobsFacade _jobsFacade;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly IMinionsFacade _minionsFacade;
        private readonly IUserServicesClient _userServiceClient;
        private readonly ISettingsProvider _settingsProvider;
        private readonly IMinionHttpCredentialsGenerator _minionHttpCredentialsGenerator;
        private readonly ILogger _logger;

        private string _systemLinkOrgId { get; set; }

        private string _defaultWorkspaceId { get; set; }

        public MinionEventScheduler(ISaltClient saltClient, ISaltListener saltClientListener,
            IJobsFacade jobsFacade, IMinionsDataStore minionsDataStore, IMinionsFacade minionsFacade,
            ISettingsProvider settingsProvider, IUserServicesClient userServiceClient, IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator, ILogger logger)
        {
            _saltClient = saltClient ?? throw new ArgumentNullException(nameof(saltClient));
            _saltListener = saltClientListener ?? throw new ArgumentNullException(nameof(saltClientListener));
            _jobsFacade = jobsFacade ?? throw new ArgumentNullException(nameof(jobsFacade));
            _minionsDataStore = minionsDataStore ?? throw new ArgumentNullException(nameof(minionsDataStore));
            _userServiceClient = userServiceClient ?? throw new ArgumentNullException(nameof(userServiceClient));
            _settingsProvider =
                settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
            _minionsFacade = minionsFacade ?? throw new ArgumentNullException(nameof(minionsFacade));
            _minionHttpCredentialsGenerator = minionHttpCredentialsGenerator ?? throw new ArgumentNullException(nameof(minionHttpCredentialsGenerator));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Initializes MinionEventScheduler and starts listening for events
        /// </summary>
        public void Start()
        {
            // Handlers are attached each time Start is called. Calling it twice would attach every
            // handler twice.
            _saltListener.MinionsPresent += HandleMinionsPresent;
            _saltListener.GrainsChanged += HandleGrainsChanged;
            _saltListener.StatusChanged += HandleStatusChanged;
            _saltListener.MinionsDisconnected += HandleMinionsDisconnected;
            _saltListener.FeedsChanged += HandleFeedsChanged;
            _saltListener.PackagesChanged += HandlePackagesChanged;
            _saltListener.SysapiInfoChanged += HandleSysapiInfoChanged;
            _minionHttpCredentialsGenerator.WebServerPropertiesChanged += HandleWebServerPropertiesChanged;
        }

        /// <summary>
        /// Remove any minions that are present on salt master but not accepted by salt master.
        /// Mark connected any minions that are present on salt master and accepted and not connected in SMS.
        /// </summary>
        /// <param name="args"><see cref="MinionsPresentEventArgs">MinionsPresentEventArgs</see></param>
        private async Task HandleMinionsPresent(object sender, MinionsPresentEventArgs args)
        {
            // A null OrgId in the event args falls back to the cached SystemLink org. The first
            // call fetches it from the user service.
            string orgId = args.OrgId ?? await GetSystemLinkOrgId();

            var removedMinions = await RemoveMinionsThatArePresentButNotAccepted(args, orgId);
            // Minions removed because their key is not accepted are dropped here, so they are
            // neither marked lost nor reconnected in the steps below.
            var presentMinions = args.PresentMinions.Except(removedMinions);

            // Getting 'lost' minions i.e. minions connected in SMS DB but not present in salt master
            var lostMinions = await _minionsDataStore.GetConnectedMinionsIdsNotInList(orgId, presentMinions);

            //args.Stamp - 1) on master salt-key is creation time, when it is either accepted or rejected
            //2) if it's pre-accepted minion then it's time when minion key is added without accepting
            //In both cases it carries needed semantics, so we don't need to check any cached minion data for that logic
            //To resolve Bug-1185630 Add minion's last present timestamp on connection
            await HandleMinionsDisconnected(this, new MinionsDisconnectedEventArgs(lostMinions, args.Stamp, orgId));

            //Get the current set of minions with a healthy connection: CONNECTED and has been connected more recently than when we're told the minion is present on the Salt Master.
            //These can be skipped (using the present minions list).
            var healthyMinions = await _minionsDataStore.GetMinionIdsWithHealthyConnectionInList(orgId, presentMinions, args.Stamp);

            //Bug-2164886 Don't refresh on present. Just mark it now so the sysmanager knows the master said it's present.
            await _minionsDataStore.UpdateMinionPresentTimestamp(orgId, healthyMinions, args.Stamp.ToLocalTime());

            //New minions are those present but NOT in the healthyMinions list.
            var newMinions = presentMinions.Except(healthyMinions);

            // Present minions with a healthy connection only get their present timestamp updated
            // above; every other present minion goes through the connect path. That path adds it
            // to the store or flips its state, and it may queue a refresh.
            foreach (var minion in newMinions)
            {
                await HandleMinionConnected(this, new MinionConnectedEventArgs { MinionId = minion, Stamp = args.Stamp, OrgId = orgId });
            }
        }

        /// <summary>
        /// Removes minions that are present but not accepted
        /// </summary>
        /// <param name="args"><see cref="MinionsPresentEventArgs">MinionsPresentEventArgs</see></param>
        /// <param name="orgId">Organization id</param>
        /// <returns>List of <see cref="string">removedMinions</see></returns>
        private async Task<IEnumerable<string>> RemoveMinionsThatArePresentButNotAccepted(MinionsPresentEventArgs args, string orgId)
        {
            SaltKeysResultDetailed saltKeysResult = await _saltClient.GetSaltKeysDetailedAsync(orgId);
            // If the master reports no accepted keys, the list is empty. Every present minion is
            // then treated as unaccepted and removed.
            List<string> accepted = saltKeysResult.MinionsAccepted?.Keys.ToList() ?? new List<string>();
            //Minions that are present but not accepted
            var presentMinionsRemoved = args.PresentMinions.Except(accepted);
            //Remove minions that are present but not accepted
            await _minionsDataStore.RemoveMinions(orgId, presentMinionsRemoved);
            // This is the lazy Except sequence. Each caller that enumerates it runs Except against
            // PresentMinions again.
            return presentMinionsRemoved;
        }

        /// <summary>
        /// Event handler for when a minion connects.
        /// Add the minion in our DB and then enqueue a refresh job for the minion if it is in the attached state, 
        /// </summary>
        /// <param name="source">The sender of this event</param>
        /// <param name="args">minion connected event args</param>
        /// <returns>Task</returns>
        private async Task HandleMinionConnected(object source, MinionConnectedEventArgs args)
        {
            string orgId = args.OrgId ?? await GetSystemLinkOrgId();

            MinionEntry? minion = await _minionsDataStore.GetMinion(orgId, args.MinionId);

            bool doRefresh;

            if (minion == null)
            {
                // There is no minion data in the DB. Add an initial value
                var timestamp = DateTime.Now;
                minion = new MinionEntry
                {
                    Id = args.MinionId,
                    OrgId = orgId,
                    CreatedTimestamp = timestamp,
                    LastUpdatedTimestamp = timestamp,
                    Connected = new MinionConnection
                    {
                        LastUpdatedTimestamp = args.Stamp.ToLocalTime(),
                        Data = new MinionConnectionData { State = MinionState.Connected },
                        LastPresentTimestamp = args.Stamp.ToLocalTime()
                    },
                    Workspace = await GetDefaultWorkspaceId(),
                    Internals = new MinionInternalProperties()
                };
                // The result of AddMinion decides whether the new minion gets an activation update
                // and a refresh job.
                doRefresh = await _minionsDataStore.AddMinion(minion);
            }
            else
            {
                // Minion is in the DB. Update the connected state.
                const MinionState newMinionState = MinionState.Connected;

                // A non-zero count from the store means the connection state row was changed. Only
                // then is a refresh queued for an existing minion.
                doRefresh = await _minionsDataStore.UpdateMinionConnectionState(orgId, args.MinionId, newMinionState, args.Stamp.ToLocalTime(), true) != 0;
            }

            if (doRefresh)
            {
                // minion is never null here. Either it was loaded from the store or it was built
                // just above.
                await _minionsFacade.UpdateMinionsActivation(minion.OrgId, minion.Id, "SystemLink_SysMgmtNode");
                // The minion needs a refresh job posted as part of the on connect event processing.
                JobEntry refreshJob = JobsHelpers.CreateRefreshJob(minion.OrgId, args.MinionId);
                //Minions do get disconnected for network reconfiguration or drops in connection.
                //This job delay will offset the refresh jobs in case they get disconnected from the network or
                //temporary loss of connection.
                refreshJob.SetExecutionDelay(ThreadLocalRandom.NextInteger(_settingsProvider.OnConnectJobExecutionDelayMs, 0.2) / 1000d);
                await _jobsFacade.PostJob(refreshJob);
            }
        }

        /// <summary>
        /// This is an async void event handler. An exception thrown after the first await is not
        /// observed by the caller that raised the event.
        /// </summary>
        private async void HandleWebServerPropertiesChanged(object? sender, EventArgs e)
        {
            var allConnectedMinions = await _minionsDataStore.GetAllConnectedMinions();

            // With no connected minions there is nothing to refresh, so no job is posted.
            if (!allConnectedMinions.Any())
                return;

            // Create a refresh job for each WebServer per org.
            IEnumerable<IGrouping<string, string>> minionsByOrg = allConnectedMinions.GroupBy(
                minion => minion.OrgId,
                minion => minion.Id);

            // One refresh job is posted per org, and it targets every connected minion of that
            // org. The jobs are awaited one at a time, in order.
            foreach (var group in minionsByOrg)
            {
                var job = JobsHelpers.CreateRefreshJob(group.Key, group.ToList());

                // Wait instead of fire and forget.
                // Minions may go offline if the webserver lost its connection response time is a few ms.
                await _jobsFacade.PostJob(job);
            }
        }

        private bool HasRefreshData(MinionEntry minion)
        {
            // A minion has refresh data only when all four cached parts are set. A single null
            // part counts as missing.
            return minion.Grains != null
                && minion.Packages != null
                && minion.Feeds != null
                && minion.SysApi != null;
        }

        private async Task RetrieveSystemLinkProperties()
        {
            // A single call fills both cached values. After that, the org id and the default
            // workspace id are each re-fetched only while they are still null.
            OrgResponse org = await _userServiceClient.GetSystemLinkOrgAsync(_settingsProvider.WhitelistedApiKey);
            _systemLinkOrgId = org.Id;

            // This throws if more than one workspace is marked default. If none is marked default,
            // defaultWorkspace is null and the next line throws.
            WorkspaceDefinition defaultWorkspace = org.Workspaces.SingleOrDefault(item => item.Default);
            _defaultWorkspaceId = defaultWorkspace.Id;
        }

        private async Task<string> GetSystemLinkOrgId()
        {
            // A null check is the only guard. Concurrent first calls can each query the user
            // service before the field is set.
            if (_systemLinkOrgId is null)
            {
                await RetrieveSystemLinkProperties();
            }

            return _systemLinkOrgId;
        }

        private async Task<string> GetDefaultWorkspaceId()
        {
            if (_defaultWorkspaceId is null)
            {
                await RetrieveSystemLinkProperties();
            }

            return _defaultWorkspaceId;
        }

        /// <summary>
        /// Handles grains changed event
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">Grains changed event args</param>
        /// <returns>Task</returns>
        private async Task HandleGrainsChanged(object source, GrainsChangedEventArgs args)
        {
            // The resolved org id is written back into the args, so any later handler of the same
            // args sees it.
            args.OrgId = args.OrgId ?? await GetSystemLinkOrgId();

            var metadata = new Dictionary<string, object?>
            {
                {"orgId", args.OrgId},
                {"_hidden", true},
                {
                    "refresh_minion_cache", new Dictionary<string, object>
                    {
                        {"grains", true},
                        //Since grains can be updated when network settings are changed
                        //other grains such as the network devices data are also bound to change.
                        //Lets delete the sysapi cache for that minon to force a refresh.
                        {"sysapi", args.Data?.ContainsKey("network_settings") ?? false},
                    }
                }
            };

            var target = new List<string> { args.MinionId };
            // The job runs grains_items on this one minion only, hidden from users, and refreshes
            // the grains cache for it.
            var function = new List<string> { "nisysmgmt.grains_items" };
            var job = JobFactory.CreateJobEntry("System", target, function, null, metadata);
            await _jobsFacade.PostJob(job);
        }

        /// <summary>
        /// Handles status changed event
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">Status changed event args</param>
        /// <returns>Task</returns>
        private async Task HandleStatusChanged(object source, StatusChangedEventArgs args)
        {
            args.OrgId = args.OrgId ?? await GetSystemLinkOrgId();

            // The status data is copied into a new dictionary before it is stored, so the store
            // does not hold the event's own instance.
            await _minionsDataStore.UpdateMinionStatus(args.OrgId, args.MinionId, new Dictionary<string, object>(args.Data));
        }

        /// <summary>
        /// Handles disconnect event
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">Minion disconnected event args</param>
        /// <returns>Task</returns>
        private async Task HandleMinionsDisconnected(object source, MinionsDisconnectedEventArgs args)
        {
            var lastUpdatedTimestamp = args.Stamp.ToLocalTime();

            string orgId = args.OrgId ?? await GetSystemLinkOrgId();

            // mark minions as disconnected
            foreach (var minionId in args.LostMinions)
            {
                // Lost minions are marked disconnected one at a time. The event stamp is converted
                // to local time and used for all of them, and the final argument is false, unlike
                // the connect path.
                await _minionsDataStore.UpdateMinionConnectionState(orgId, minionId, MinionState.Disconnected, lastUpdatedTimestamp, false);
            }
        }

        /// <summary>
        /// Handle feeds changed event from a Salt Master. The connected minions will have to refresh data.
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">Feeds changed event args</param>
        /// <returns>Task</returns>
        private async Task HandleFeedsChanged(object source, FeedsChangedEventArgs args)
        {
            // A null change, or a change whose text contains IN_ISDIR, posts no job. Only changes
            // that are not flagged as directories trigger a feed refresh.
            if (args.Change == null || args.Change.Contains("IN_ISDIR", StringComparison.InvariantCulture))
            {
                return;
            }

            args.OrgId = args.OrgId ?? await GetSystemLinkOrgId();

            // The job lists repositories. Its result goes under feeds.data in the minion record,
            // and the raw data is stripped once it succeeds.
            var function = new List<string> { "pkg.list_repos" };
            var metadata = new Dictionary<string, object?>
            {
                {"_hidden", true},
                {"_update_minion_db_col_root", "feeds.data"},
                {"_update_minion_db_strip_data_on_success", true},
                {
                    "refresh_minion_cache", new Dictionary<string, object>
                    {
                        {"feeds", true}
                    }
                },
                {"orgId", args.OrgId}
            };
            var target = new List<string> { args.MinionId };
            var job = JobFactory.CreateJobEntry("System", target, function, null, metadata);
            await _jobsFacade.PostJob(job);
        }

        /// <summary>
        /// Handle packages changed event from a Salt Master. The connected minions will have to refresh data.
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">Packages changed event args</param>
        /// <returns>Task</returns>
        private async Task HandlePackagesChanged(object source, PackagesChangedEventArgs args)
        {
            args.OrgId = args.OrgId ?? await GetSystemLinkOrgId();

            // The job reads installed packages. Its result goes under packages.data in the minion
            // record, and the raw data is stripped once it succeeds.
            var function = new List<string> { "pkg.info_installed" };
            var metadata = new Dictionary<string, object?>
            {
                {"_hidden", true},
                {"_update_minion_db_col_root", "packages.data"},
                {"_update_minion_db_strip_data_on_success", true},
                {
                    "refresh_minion_cache", new Dictionary<string, object>
                    {
                        {"packages", true}
                    }
                },
                {"orgId", args.OrgId}
            };

            // For speed, always use the optimization list rather than the full list.
            var arguments = new List<List<object>>() { (List<object>)JobMetadataConstants.GetInstalledPackagesArguments };
            // This always passes the shared installed-packages argument list. The cast throws if
            // that constant is not a List<object>.
            var target = new List<string> { args.MinionId };
            var job = JobFactory.CreateJobEntry("System", target, function, arguments, metadata);
            await _jobsFacade.PostJob(job);
        }

        /// <summary>
        /// Handle SysAPI info changed event from a Salt Master. The connected minions will have to refresh data.
        /// </summary>
        /// <param name="source">Sender of this event</param>
        /// <param name="args">SysAPI info args</param>
        /// <returns>Task</returns>
        private async Task HandleSysapiInfoChanged(object source, SysapiInfoChangedEventArgs args)
        {
            args.OrgId = args.OrgId ?? await GetSystemLinkOrgId();

            // When data comes with the event, it is written directly and no job is posted. If Data
            // is not a List<object>, the cast gives null, and a null sysapi leaves that part
            // unchanged.
            if (args.Data != null)
            {
                // optimization: actual minion info was passed in the event. Update the minion's cached data.
                await UpdateMinionData(args.OrgId, args.MinionId, null, null, null, args.Data as List<object>);
            }
            else
            {
                // Without inline data, a hidden get_props job is queued with queued set to false,
                // and it refreshes the sysapi cache.
                var function = new List<string> { "norvolin.get_props" };
                var metadata = new Dictionary<string, object?>
                {
                    {"queued", false},
                    {"_hidden", true},
                    {
                        "refresh_minion_cache", new Dictionary<string, object>
                        {
                            {"sysapi", true}
                        }
                    },
                    {"orgId", args.OrgId}
                };
                var target = new List<string> { args.MinionId };
                var job = JobFactory.CreateJobEntry("System", target, function, null, metadata);
                await _jobsFacade.PostJob(job);
            }
        }

        /// <summary>
        /// Update minion data in the minions data store. If null is supplied, that piece of data will not updated.
        /// </summary>
        /// <param name="orgId">Organization id</param>
        /// <param name="minionId">Minion id</param>
        /// <param name="grains">dictionary of grains data</param>
        /// <param name="packages">dictionary of packages data</param>
        /// <param name="feeds">dictionary of feeds data</param>
        /// <param name="sysapi">dictionary of sysapi info data</param>
        /// <param name="state">the minion's current state</param>
        /// <returns>task</returns>
        private async Task UpdateMinionData(string orgId, string minionId, Dictionary<string, object>? grains, Dictionary<string, Dictionary<string, object>>? packages,
            Dictionary<string, object>? feeds, List<object>? sysapi, MinionState? state = null)
        {
            // Passing null for grains, packages, feeds or sysapi leaves that part of the stored
            // minion unchanged. State is also left unchanged unless it is given.
            await _minionsDataStore.UpdateMinionData(orgId, minionId,
                new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.UpdateAll),
                packages, feeds, sysapi, state);
        }
    }
}
