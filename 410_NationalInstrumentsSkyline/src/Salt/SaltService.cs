/*
 * Hosts the systems-management service in the Skyline service manager. It answers the same
 * operations over two paths: AMQP request messages and HTTP calls. The constructor registers one
 * callback per request type and bindings for the legacy message names. It also builds the HTTP
 * handler and the AMQP communicator. TrySetConfiguration migrates the data store and creates the
 * client context and the facade factory, then subscribes to job completions. GoLive checks for the
 * discovery service and refreshes the stored minions. Every callback and web method delegates to a
 * request handler with the facade it needs, so each one depends on configuration having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using AmqpV0 = NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0;
using AmqpV1 = NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1;
using NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.Shared.Service;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages;
using NationalInstruments.Skyline.SkylineUtilities;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using NationalInstruments.Skyline.Sysmgmt.Http;
using GroupInfo = NationalInstruments.Skyline.Sysmgmt.Http.GroupInfo;
using Job = NationalInstruments.Skyline.Sysmgmt.Http.Job;
using ManagedSystem = NationalInstruments.Skyline.Sysmgmt.Http.ManagedSystem;
using SystemCredentials = NationalInstruments.Skyline.Sysmgmt.Http.SystemCredentials;
using SystemGroupPair = NationalInstruments.Skyline.Sysmgmt.Http.SystemGroupPair;
using SystemInfo = NationalInstruments.Skyline.Sysmgmt.Http.SystemInfo;
using SystemsKeys = NationalInstruments.Skyline.Sysmgmt.Http.SystemsKeys;

// The service host composes services only from assemblies that take part in composition.
[assembly: ParticipatesInComposition]

namespace NationalInstruments.Skyline.Salt
{
    /// <summary>
    /// Service wrapper to expose plugin functionality through the Skyline service manager.
    /// </summary>
    [Export(typeof(ManagedServiceBase))]
    [ExportMetadata("ServiceName", Name)]
    [ExportMetadata("Option", "-s")]
    public class SaltService : ManagedServiceBase, ISysmgmtWebService
    {
        #region Constructor

        /// <summary>
        ///   Instantiates the Skyline plugin.
        /// </summary>
        /// <param name="shutdownEvent">Service shutdown indicator.</param>
        [ImportingConstructor]
        public SaltService([Import] ManualResetEvent shutdownEvent) : base(GetServiceBuilder(), shutdownEvent)
        {
            // This registers our callback method and message recieved 
            RegisterWorkSubscriberCallback(typeof(SaltCreateJobRequest), OnCreateJobRequest);
            // Each registration pairs one request type with the callback that converts the
            // GenericMessage and publishes the handler's response. A new request type needs a line
            // here as well as its callback method below.
            RegisterWorkSubscriberCallback(typeof(SaltGetJobsRequest), OnGetJobsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltActivateSystemsRequest), OnActivateSystemRequest);
            RegisterWorkSubscriberCallback(typeof(SaltAddSystemsToGroupsRequest), OnAddSystemsToGroupsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltCancelJobRequest), OnCancelJobRequest);
            RegisterWorkSubscriberCallback(typeof(SaltConfigureAndUpdateMultipleFeedsRequest), OnConfigureAndUpdateMultipleFeedsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltCreateGroupsRequest), OnCreateGroupsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetAvailablePackagesByQueryRequest), OnGetAvailablePackagesByQueryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetDiscoveredSystemsRequest), OnGetDiscoveredSystemsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetDiscoveredSystemsSummaryRequest), OnGetDiscoveredSystemsSummaryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetGroupsRequest), OnGetGroupsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetJobsByQueryRequest), OnGetJobsByQueryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetJobsSummaryRequest), OnGetJobsSummaryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetPendingSystemsSummaryRequest), OnGetPendingSystemsSummaryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsByQueryRequest), OnGetSystemsByQueryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsKeysRequest), OnGetSystemsKeysRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsReportRequest), OnGetSystemsReportRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsInfoRequest), OnGetSystemsInfoRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsRequest), OnGetSystemsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltGetSystemsSummaryRequest), OnGetSystemsSummaryRequest);
            RegisterWorkSubscriberCallback(typeof(SaltManageSystemsKeysRequest), OnManageSystemsKeysRequest);
            RegisterWorkSubscriberCallback(typeof(SaltPutSystemsReportRequest), OnPutSystemsReportRequest);
            RegisterWorkSubscriberCallback(typeof(SaltRegisterSystemsRequest), OnRegisterSystemsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltRemoveGroupsRequest), OnRemoveGroupsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltRemoveSystemsFromGroupsRequest), OnRemoveSystemsFromGroupsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltUnregisterSystemsRequest), OnUnregisterSystemsRequest);
            RegisterWorkSubscriberCallback(typeof(SaltUpdateMetadataRequest), OnUpdateMetadataRequest);

            // Passing this lets the HTTP handler call the ISysmgmtWebService members of this
            // class. It shares the message service and both subscribers with the AMQP callbacks.
            _httpHandler = new SysmgmtHttpHandler(MessageService, WorkSubscriber, InstanceSubscriber, this);

            // The communicator is built here, before configuration. TrySetConfiguration hands it
            // to SaltClientContext, and GoLive and several handlers use it directly, so it must
            // exist before either of those runs.
            _amqpServiceCommunicator = new AmqpServiceCommunicator(WorkSubscriber, InstanceSubscriber, MessageService);

            #region Deprecated
            // The default binding in GetServiceBuilder comes from MidlServiceName. Each legacy
            // request therefore gets an explicit binding under the SystemsManagement name before
            // its callback is registered.
            WorkSubscriber.RegisterBinding("SystemsManagement", "SystemsManagementPutSystemsSoftwareReportRequest");
            RegisterWorkSubscriberCallback(typeof(SystemsManagementPutSystemsSoftwareReportRequest), OnOldPutSystemsSoftwareReportRequest);

            WorkSubscriber.RegisterBinding("SystemsManagement", "SystemsManagementCreateJobRequest");
            RegisterWorkSubscriberCallback(typeof(SystemsManagementCreateJobRequest), OnSystemsManagementCreateJobRequest);

            WorkSubscriber.RegisterBinding("SystemsManagement", "SystemsManagementGetJobsRequest");
            RegisterWorkSubscriberCallback(typeof(SystemsManagementGetJobsRequest), OnSystemsManagementGetJobsRequest);

            WorkSubscriber.RegisterBinding("SystemsManagement", "SystemsManagementGetMinionsRequest");
            RegisterWorkSubscriberCallback(typeof(SystemsManagementGetMinionsRequest), OnSystemsManagementGetMinionsRequest);;

            WorkSubscriber.RegisterBinding("SystemsManagement", "SystemsManagementUnregisterMinionRequest");
            RegisterWorkSubscriberCallback(typeof(SystemsManagementUnregisterMinionRequest), OnSystemsManagementUnregisterMinionRequest);
            #endregion

            // Runs only after every callback, the HTTP handler and the communicator exist.
            // _context and _factory are still null at this point and are set only by a successful
            // TrySetConfiguration.
            Initialize();
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Created in TrySetConfiguration from the configuration sections and the shared
        /// communicator. It is disposed after the factory that was built from it.
        /// </summary>
        private ISaltClientContext _context;
        /// <summary>
        /// Source of every facade used by the callbacks and web methods. It stays null until
        /// TrySetConfiguration gets past both section checks, and any handler invoked earlier would
        /// dereference null.
        /// </summary>
        private IFacadeFactory _factory;
        /// <summary>
        /// Set during configuration and used once there to migrate the database; it is not read
        /// anywhere else in this class.
        /// </summary>
        private IDataStoreMigrator _dataStoreMigrator;

        /// <summary>
        /// Marked volatile so a dispose on one thread is seen by a later Dispose call on another.
        /// It makes a repeated call return before touching the owned objects again.
        /// </summary>
        private volatile bool _disposed;

        /// <summary>
        /// Filled in by GoLive from the service manager's snapshot and false until then. The
        /// version endpoints and the discovery, info and registration handlers receive it so they
        /// can act on whether discovery is available.
        /// </summary>
        private bool _discoveryServiceInstalled;

        /// <summary>
        /// Owned by this service and disposed in Dispose when disposing is true.
        /// </summary>
        private readonly SysmgmtHttpHandler _httpHandler;
        /// <summary>
        /// Used directly by GoLive and by the activation handler; the context also receives it
        /// during configuration.
        /// </summary>
        private readonly AmqpServiceCommunicator _amqpServiceCommunicator;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Service name.
        /// </summary>
        public const string Name = "SystemsManagement";

        /// <summary>
        /// Identifier for the service ID.
        /// </summary>
        public const string MidlServiceName = "Salt";

        /// <summary>
        /// Service name before rename.
        /// </summary>
        public const string OldSystemsManagementServiceName = "SystemsManagement";

        /// <summary>
        /// Config section name before rename.
        /// </summary>
        public const string OldSystemsManagementSectionName = "Sms";

        #endregion

        #region Private Methods

        /// <summary>
        /// Called from the constructor's base call, so it is static and uses only constants.
        /// </summary>
        private static ManagedServiceBuilder GetServiceBuilder()
        {
            // The two section names listed here are exactly the ones TrySetConfiguration looks up.
            // The work subscriber is named after MidlServiceName, runs a single AMQP consumer and
            // registers its default binding.
            return new ManagedServiceBuilder(SaltService.Name)
            {
                NoConfigurationRequest = false,
                ConfigurationSections = new List<string> { SaltService.Name, OldSystemsManagementSectionName },
                WorkSubscriberBuilder = new MessageSubscriberBuilder(MidlServiceName)
                {
                    NumberOfAmqpConsumers = 1,
                    RegisterDefaultBinding = true
                }
            };
        }

        /// <summary>
        /// Called when the service wants to get its configuration settings.
        /// </summary>
        /// <param name="sections">A list of all configuration settings.</param>
        /// <returns>A value indicating if the configuration was successfully parsed.</returns>
        protected override Error TrySetConfiguration(List<SectionKeyValues> sections)
        {
            // Only SkylineBaseException is caught here; any other exception type leaves this
            // method uncaught.
            try
            {
                // The current section is read under Name and the older one under
                // OldSystemsManagementSectionName; both are needed below.
                var dssConfigSection = ConfigurationManagerService.GetSection(sections, SaltService.Name);
                var oldSmsConfigSection = ConfigurationManagerService.GetSection(sections, OldSystemsManagementSectionName);

                // If either section is missing, the error is logged and returned before anything
                // is created. In that case _factory, _context and _dataStoreMigrator all keep
                // their previous values.
                if (dssConfigSection == null || oldSmsConfigSection == null)
                {
                    TraceLogger.Error(SaltServiceErrorCodes.InvalidConfiguration.Message);
                    return new Error(SaltServiceErrorCodes.InvalidConfiguration);
                }

                // Settings built from the current section serve both as the migrator's target and
                // as the argument to MigrateDatabase.
                var saltServiceSettings = new ServiceSettings(dssConfigSection);

                // The migrator gets the current settings and the settings from the old section, so
                // data stored under the old configuration can be carried over.
                _dataStoreMigrator = new SaltDataStoreMigrator(TraceLogger, saltServiceSettings, new ServiceSettings(oldSmsConfigSection));
                // This result is what the method finally returns. The context, the factory and the
                // job subscription below are set up whatever it contains.
                var result = _dataStoreMigrator.MigrateDatabase(saltServiceSettings);

                // The context gets the full section list, not only the two sections checked above,
                // together with the communicator built in the constructor.
                _context = new SaltClientContext(TraceLogger, sections,_amqpServiceCommunicator);
                // Every facade the handlers use comes from this factory, so it is built from the
                // finished context.
                _factory = new FacadeFactory(_context);

                // All set up, start listening for result
                _factory.JobsFacade.JobCompleted += HandleJobCompleted;

                // A non-null migration error is reported to the service base here even though the
                // facades are already usable.
                return result;
            }
            catch (SkylineBaseException e)
            {
                // Maps the exception's error code to a message-bus error and logs it with the
                // exception. A failure anywhere in the try, including the migration, leaves the
                // later steps undone.
                var error = new Error(MessageBusErrorsDatabase.Lookup(e.ErrorCode));
                TraceLogger.Error("{0} {1}", error, e);
                return error;
            }
        }

        /// <summary>
        /// Order matters: the discovery flag is refreshed first, then minion state is reset, and
        /// the refresh job and licence update follow only when minions exist.
        /// </summary>
        protected override void GoLive()
        {
            // The base class goes live before any request is made over the communicator.
            base.GoLive();

            // Sends a blocking request to the service manager, so going live waits for that reply.
            CheckIfDiscoveryServiceIsInstalled(_amqpServiceCommunicator);

            // Every stored minion starts out marked as disconnected before any refresh job is
            // posted.
            _factory.MinionsFacade.MarkAllMinionsAsDisconnected();

            // The ids are read after the reset. They feed both the refresh job and the Any check.
            var allMinionIds = _factory.MinionsFacade.GetAllMinionsIds();

            // With no stored minions, no refresh job is posted and the licence status is not
            // updated.
            if (allMinionIds.Any())
            {
                // Issue a refresh job to make sure our minions know their saltstack version.
                var refreshMinionsJob = JobsHelpers.CreateRefreshJob(allMinionIds.ToList(), true, 1);
                // The job is posted through the same JobsFacade whose JobCompleted event was
                // subscribed during configuration.
                _factory.JobsFacade.PostJob(refreshMinionsJob);

                // The licence check also goes over the communicator, and its version number is
                // applied to all minion licence states.
                var versionNumber = LicenseManager.ValidateServerLicenseVersion(_amqpServiceCommunicator);

                _factory.MinionsFacade.UpdateMinionsLicensesStatus(versionNumber);
            }
        }

        /// <summary>
        /// Asks the service manager for a snapshot of its services, passing a timeout of 15000. It
        /// sets the flag only when a service is named exactly SystemsDiscovery, since == is an
        /// ordinal, case-sensitive comparison.
        /// </summary>
        private void CheckIfDiscoveryServiceIsInstalled (AmqpServiceCommunicator communicator)
        {
            var response = communicator.PublishRequest(new SvcMgrGetServiceInfoSnapshotRequest (), 15000).ToSvcMgrGetServiceInfoSnapshotResponse();
            _discoveryServiceInstalled = response.Services.Any(service => service.Name == "SystemsDiscovery");
        }

        /// <summary>
        /// Only the first call does any work. The owned objects are released only on an explicit
        /// dispose, while the flag and the base call apply on every first call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Owned objects are released only on an explicit dispose: first the factory, then
                // the context it was built from (neither exists when the service was never
                // configured), then the HTTP handler.
                _factory?.Dispose();
                _context?.Dispose();
                _httpHandler.Dispose();
            }

            _disposed = true;

            // The base class is disposed last, after this class's own objects, whether or not
            // disposing is true.
            base.Dispose(disposing);
        }
        #endregion

        #region ISysmgmtWebService Implementation

        /// <summary>
        /// The V1 operation list is built from the caller's privileges and from whether the
        /// discovery service was found.
        /// </summary>
        public RootEndpointResponse HandleGetVersionInfo(IHttpRequest request)
        {
            return new RootEndpointResponse
            {
                Version = "20.0.0.52459",
                V1 = new V1Operations(request.Data.Privileges, _discoveryServiceInstalled)
            };
        }

        /// <summary>
        /// Only the exact string "v1" is accepted. Any other value gets a NotFound response sent
        /// directly on the request, and null is returned to the HTTP handler.
        /// </summary>
        public V1Operations RootEndpointWithVersion(IHttpRequest request, string version)
        {
            if (version == "v1")
            {
                return new V1Operations(request.Data.Privileges, _discoveryServiceInstalled);
            }

            request.SendResponse(new HttpResponse(new Error(WebServicesErrorCodes.NotFound)));
            return null;
        }

        /// <summary>
        /// This and the web methods below delegate straight to request handlers. Each reads
        /// _factory, or _context for key management, so all of them rely on TrySetConfiguration
        /// having succeeded.
        /// </summary>
        public UnregisterSystemsResponse UnregisterSystems(IHttpRequest request, [HttpRequestData]UnregisterSystemsRequest unregisterSystemsRequest)
        {
            return UnregisterSystemsRequestHandler.Handle(request, unregisterSystemsRequest, _factory.MinionsFacade);
        }

        public ManagedSystemsSummary GetSystemsSummary(IHttpRequest request)
        {
            return GetSystemsSummaryRequestHandler.Handle(_factory.MinionsFacade);
        }

        /// <summary>
        /// A null id is passed through unchanged to the handler along with the logger.
        /// </summary>
        public List<ManagedSystem> GetSystems(IHttpRequest request, string id = null)
        {
            return GetSystemsRequestHandler.Handle(request, _factory.MinionsFacade, TraceLogger, id);
        }

        /// <summary>
        /// Returns an HttpResponse built by the handler rather than a typed body, so the handler
        /// controls the response it sends.
        /// </summary>
        public HttpResponse GetSystemsReport(IHttpRequest request,
            [HttpRequestData] SystemsReportRequest systemsReportRequest)
        {
            return GetSystemsReportRequestHandler.Handle(_factory.MinionsFacade, systemsReportRequest, request, TraceLogger);
        }

        /// <summary>
        /// Activation also needs the communicator, which is passed alongside the minion facade.
        /// </summary>
        public PartialSuccessResponse ActivateSystems(IHttpRequest request, [HttpRequestData]List<string> activateSystemsRequest)
        {
            return ActivateSystemsRequestHandler.Handle(request, activateSystemsRequest, _factory.MinionsFacade, _amqpServiceCommunicator);
        }

        public PartialSuccessResponse UpdateMetadata(IHttpRequest request, [HttpRequestData]SystemPatchRequest systemPatchRequest, string id)
        {
            return UpdateMetadataRequestHandler.Handle(_factory.MinionsFacade, request, systemPatchRequest, id);
        }

        public QuerySystemsResponse GetSystemsByQuery(IHttpRequest request, [HttpRequestData]QuerySystemsRequest query)
        {
            return GetSystemsByQueryRequestHandler.Handle(request, query, _factory.MinionsFacade);
        }

        // !!! AMQP !!!
        private void HandleJobCompleted(object sender, JobCompletedEventArgs e)
        {
            // Runs for each JobCompleted event raised by the jobs facade. It republishes the job's
            // id, its jid and its state as an integer in a broadcast.
            var jobResult = e.JobResult;
            var broadcast = new SystemsManagementJobCompletedBroadcast(jobResult.Id, jobResult.Jid, (int)jobResult.GetJobState());
            PublishBroadcast(broadcast);
        }

        /// <summary>
        /// Job creation receives the whole factory, not a single facade.
        /// </summary>
        public CreateJobResponse CreateJob(IHttpRequest request, [HttpRequestData]CreateJobRequest createJobRequest)
        {
            return CreateJobRequestHandler.Handle(request, createJobRequest, _factory);
        }

        public PartialSuccessResponse CancelJobs(IHttpRequest request, [HttpRequestData]List<CancelJobRequest> cancelJobsRequest)
        {
            return CancelJobRequestHandler.Handle(request, cancelJobsRequest, _factory.JobsFacade);
        }

        public JobsSummary GetJobsSummary(IHttpRequest request)
        {
            return GetJobsSummaryRequestHandler.Handle(_factory.JobsFacade);
        }

        /// <summary>
        /// Every filter is optional, and null values are handed to the handler as they are.
        /// </summary>
        public List<Job> GetJobs(IHttpRequest request, string jid = null, string state = null, string fun = null, string systemId = null)
        {
            return GetJobsRequestHandler.Handle(_factory.JobsFacade, jid, state, fun, systemId);
        }

        public QueryJobsResponse GetJobsByQuery(IHttpRequest request, [HttpRequestData]QueryJobsRequest query)
        {
            return GetJobsByQueryRequestHandler.Handle(request, query, _factory.JobsFacade);
        }

        /// <summary>
        /// The discovery handlers get the flag set in GoLive, so a call made before GoLive sees
        /// false.
        /// </summary>
        public List<SystemInfo> GetDiscoveredSystems(IHttpRequest request)
        {
            return GetDiscoveredSystemsRequestHandler.Handle(request, _discoveryServiceInstalled, _factory.SmsFacade, TraceLogger);
        }

        public DiscoveredSystemsSummary GetDiscoveredSystemsSummary(IHttpRequest request)
        {
            return GetDiscoveredSystemsSummaryRequestHandler.Handle(request, _discoveryServiceInstalled, _factory.SmsFacade, _factory.MinionsFacade, TraceLogger);
        }

        public PendingSystemsSummary GetPendingSystemsSummary(IHttpRequest request)
        {
            return GetPendingSystemsSummaryRequestHandler.Handle(request, _factory.SmsFacade);
        }

        public List<GetInfoResponse> GetSystemsInfo(IHttpRequest request, List<SystemCredentials> systemsCredentials)
        {
            return GetSystemsInfoRequestHandler.Handle(request, _discoveryServiceInstalled, _factory.SmsFacade, systemsCredentials, TraceLogger);
        }

        public SystemsKeys GetSystemsKeys(IHttpRequest request)
        {
            return GetSystemsKeysRequestHandler.Handle(request, _factory.SmsFacade, TraceLogger);
        }

        public List<PackageResponse> GetAvailablePackagesByQuery(IHttpRequest request, [HttpRequestData]QueryAvailablePackagesRequest feedsConfigurations)
        {
            return GetAvailablePackagesByQueryRequestHandler.Handle(request, _factory.FeedFacade, feedsConfigurations);
        }

        public PartialSuccessResponse ConfigureAndUpdateMultipleFeeds(IHttpRequest request, [HttpRequestData]List<string> feedUris)
        {
            return ConfigureAndUpdateMultipleFeedsRequestHandler.Handle(request, _factory.FeedFacade, feedUris);
        }

        public PartialSuccessResponse ManageSystemsKeys(IHttpRequest request, [HttpRequestData]ManageKeysRequest manageKeysRequest)
        {
            // Key management uses both the systems and minion facades, and reads the communicator
            // through _context.
            return ManageSystemsKeysRequestHandler.Handle(request, manageKeysRequest, _factory.SmsFacade, _factory.MinionsFacade, _context.AmqpServiceCommunicator);
        }

        public RegisterSystemsResponse RegisterSystems(IHttpRequest request, [HttpRequestData]RegisterSystemsRequest registerRequest)
        {
            // Unlike the other web methods, registration builds a new handler instance on every
            // call.
            return new RegisterMinionRequestHandler().Handle(request, _discoveryServiceInstalled, registerRequest, _factory.SmsFacade, TraceLogger);
        }

        /// <summary>
        /// The group operations all share GroupsFacade and pass the HTTP request through to their
        /// handlers.
        /// </summary>
        public CreateGroupsPartialSuccessResponse CreateGroups(IHttpRequest request, List<CreateGroupRequest> createGroupRequest)
        {
            return CreateGroupsRequestHandler.Handle(request, createGroupRequest, _factory.GroupsFacade);
        }

        public PartialSuccessResponse AddSystemsToGroups(IHttpRequest request, List<SystemGroupPair> systemGroupPairs)
        {
            return AddSystemsToGroupsRequestHandler.Handle(request, systemGroupPairs, _factory.GroupsFacade);
        }

        public List<GroupInfo> GetGroups(IHttpRequest request, string gid = null)
        {
            return GetGroupsRequestHandler.Handle(request, _factory.GroupsFacade, gid);
        }

        public PartialSuccessResponse RemoveSystemsFromGroups(IHttpRequest request, List<SystemGroupPair> systemGroupPairs)
        {
            return RemoveSystemsFromGroupsRequestHandler.Handle(request, systemGroupPairs, _factory.GroupsFacade);
        }

        public PartialSuccessResponse RemoveGroups(IHttpRequest request, List<string> groups)
        {
            return RemoveGroupsRequestHandler.Handle(request, groups, _factory.GroupsFacade);
        }
        #endregion

        #region Subscriber Callbacks

        /// <summary>
        /// Handles <see cref="SaltCreateJobRequest"/> messages and responds with a <see cref="SaltCreateJobResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltCreateJobRequest"/> request.</param>
        private void OnCreateJobRequest(GenericMessage message)
        {
            // Each AMQP callback converts the GenericMessage to its typed request and hands it to
            // the v1 handler with the facade it needs. It then publishes whatever response that
            // handler returns, and exceptions from the handler are not caught here.
            PublishResponse(AmqpV1.CreateJobRequestsHandler.Handle(message.ToSaltCreateJobRequest(), _factory.JobsFacade));
        }

        /// <summary>
        /// Handles <see cref="SaltGetJobsRequest"/> messages and responds with a <see cref="SaltGetJobsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetJobsRequest"/> request.</param>
        private void OnGetJobsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetJobsRequestsHandler.Handle(message.ToSaltGetJobsRequest(), _factory.JobsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltActivateSystemsRequest"/> request and publishes a 
        /// <see cref="SaltActivateSystemsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltActivateSystemsRequest"/> request.</param>
        private void OnActivateSystemRequest(GenericMessage message)
        {
            // Activation reads the communicator through _factory.Context, unlike the HTTP path,
            // which passes _amqpServiceCommunicator.
            PublishResponse(AmqpV1.ActivateSystemsRequestHandler.Handle(message.ToSaltActivateSystemsRequest(), _factory.MinionsFacade, _factory.Context.AmqpServiceCommunicator, TraceLogger));
        }

        /// <summary>
        /// Handles a <see cref="SaltAddSystemsToGroupsRequest"/> request and publishes a <see cref="SaltAddSystemsToGroupsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltAddSystemsToGroupsRequest"/> request.</param>
        private void OnAddSystemsToGroupsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.AddSystemsToGroupsRequestHandler.Handle(message.ToSaltAddSystemsToGroupsRequest(), _factory.GroupsFacade));
        }

        /// <summary>
        /// Handles <see cref="SaltCancelJobRequest"/> messages and responds with a <see cref="SaltCancelJobResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltCancelJobRequest"/> request.</param>
        private void OnCancelJobRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.CancelJobsRequestHandler.Handle(message.ToSaltCancelJobRequest(), _factory.JobsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltConfigureAndUpdateMultipleFeedsRequest"/> request.
        /// </summary>
        /// <param name="message">A <see cref="SaltConfigureAndUpdateMultipleFeedsRequest"/> request.</param>
        private void OnConfigureAndUpdateMultipleFeedsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.ConfigureAndUpdateMultipleFeedsRequestHandler.Handle(message.ToSaltConfigureAndUpdateMultipleFeedsRequest(), _factory.FeedFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltCreateGroupsRequest"/> request and publishes a <see cref="SaltCreateGroupsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltCreateGroupsRequest"/> request.</param>
        private void OnCreateGroupsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.CreateGroupsRequestHandler.Handle(message.ToSaltCreateGroupsRequest(), _factory.GroupsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetAvailablePackagesByQueryRequest"/> request and publishes a <see cref="SaltGetAvailablePackagesByQueryResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetAvailablePackagesByQueryRequest"/> request.</param>
        private void OnGetAvailablePackagesByQueryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetAvailablePackagesByQueryRequestHandler.Handle(message.ToSaltGetAvailablePackagesByQueryRequest(), _factory.FeedFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetDiscoveredSystemsRequest"/> request.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetDiscoveredSystemsRequest"/> request.</param>
        private void OnGetDiscoveredSystemsRequest(GenericMessage message)
        {
            // Discovery-related callbacks pass the flag set in GoLive to their handlers.
            PublishResponse(AmqpV1.GetDiscoveredSystemsRequestHandler.Handle(message.ToSaltGetDiscoveredSystemsRequest(), _factory.SmsFacade, TraceLogger, _discoveryServiceInstalled));
        }

        private void OnGetDiscoveredSystemsSummaryRequest(GenericMessage message)
        {
            // The summary uses both the systems facade, for discovered systems, and the minion
            // facade.
            PublishResponse(AmqpV1.GetDiscoveredSystemsSummaryRequestHandler.Handle(message.ToSaltGetDiscoveredSystemsSummaryRequest(), _factory.SmsFacade, _factory.MinionsFacade, _discoveryServiceInstalled));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetGroupsRequest"/> request and publishes a <see cref="SaltGetGroupsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetGroupsRequest"/> request.</param>
        private void OnGetGroupsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetGroupsRequestHandler.Handle(message.ToSaltGetGroupsRequest(), _factory.GroupsFacade));
        }

        private void OnGetJobsByQueryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetJobsByQueryRequestHandler.Handle(message.ToSaltGetJobsByQueryRequest(), _factory.JobsFacade));
        }

        private void OnGetJobsSummaryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetJobsSummaryRequestHandler.Handle(message.ToSaltGetJobsSummaryRequest(), _factory.JobsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetPendingSystemsSummaryRequest"/> request and publishes a <see cref="SaltGetPendingSystemsSummaryResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetPendingSystemsSummaryRequest"/> request.</param>
        private void OnGetPendingSystemsSummaryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetPendingSystemsSummaryRequestHandler.Handle(message.ToSaltGetPendingSystemsSummaryRequest(), _factory.SmsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetSystemsByQueryRequest"/> request and publishes a <see cref="SaltGetSystemsByQueryResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetSystemsByQueryRequest"/> request.</param>
        private void OnGetSystemsByQueryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetSystemsByQueryRequestHandler.Handle(message.ToSaltGetSystemsByQueryRequest(), _factory.MinionsFacade));
        }

        private void OnGetSystemsKeysRequest(GenericMessage message)
        {
            // The key listing is also given the logger.
            PublishResponse(AmqpV1.GetSystemsKeysRequestHandler.Handle(message.ToSaltGetSystemsKeysRequest(), _factory.SmsFacade, TraceLogger));
        }

        private void OnGetSystemsReportRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetSystemsReportRequestHandler.Handle(message.ToSaltGetSystemsReportRequest(), _factory.MinionsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetSystemsRequest"/> request and publishes a <see cref="SaltGetSystemsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetSystemsRequest"/> request.</param>
        private void OnGetSystemsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetSystemsRequestHandler.Handle(message.ToSaltGetSystemsRequest(), _factory.MinionsFacade));
        }

        /// <summary>
        /// Handles <see cref="SaltGetSystemsInfoRequest"/> messages and responds with a <see cref="SaltGetSystemsInfoResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetSystemsInfoRequest"/> request.</param>
        private void OnGetSystemsInfoRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetSystemsInfoRequestHandler.Handle(message.ToSaltGetSystemsInfoRequest(), _factory.SmsFacade, _discoveryServiceInstalled));
        }

        /// <summary>
        /// Handles a <see cref="SaltGetSystemsSummaryRequest"/> request and publishes a <see cref="SaltGetSystemsSummaryResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltGetSystemsSummaryRequest"/> request.</param>
        private void OnGetSystemsSummaryRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.GetSystemsSummaryRequestHandler.Handle(message.ToSaltGetSystemsSummaryRequest(), _factory.MinionsFacade));
        }

        private void OnManageSystemsKeysRequest(GenericMessage message)
        {
            // Uses the same facades and communicator source as the HTTP ManageSystemsKeys method.
            PublishResponse(AmqpV1.ManageSystemsKeysRequestHandler.Handle(message.ToSaltManageSystemsKeysRequest(), _factory.SmsFacade, _factory.MinionsFacade, _context.AmqpServiceCommunicator));
        }

        /// <summary>
        /// Handles a <see cref="SaltPutSystemsReportRequest"/> request and publishes a <see cref="SaltPutSystemsReportResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltPutSystemsReportRequest"/> request.</param>
        private void OnPutSystemsReportRequest(GenericMessage message)
        {
            // Report uploads need the communicator as well as the minion facade.
            PublishResponse(AmqpV1.PutSystemsReportRequestHandler.Handle(message.ToSaltPutSystemsReportRequest(), _factory.MinionsFacade, _factory.Context.AmqpServiceCommunicator));
        }

        /// <summary>
        /// Handles a <see cref="SaltRegisterSystemsRequest"/> request and publishes a <see cref="SaltRegisterSystemsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltRegisterSystemsRequest"/> request.</param>
        private void OnRegisterSystemsRequest(GenericMessage message)
        {
            // Registration over AMQP receives the logger and the discovery flag, as the HTTP
            // version does.
            PublishResponse(AmqpV1.RegisterSystemsRequestHandler.Handle(message.ToSaltRegisterSystemsRequest(), _factory.SmsFacade, TraceLogger, _discoveryServiceInstalled));
        }

        /// <summary>
        /// Handles a <see cref="SaltRemoveGroupsRequest"/> request and publishes a <see cref="SaltRemoveGroupsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltRemoveGroupsRequest"/> request.</param>
        private void OnRemoveGroupsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.RemoveGroupsRequestHandler.Handle(message.ToSaltRemoveGroupsRequest(), _factory.GroupsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltRemoveSystemsFromGroupsRequest"/> request and publishes a <see cref="SaltRemoveSystemsFromGroupsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltRemoveSystemsFromGroupsRequest"/> request.</param>
        private void OnRemoveSystemsFromGroupsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.RemoveSystemsFromGroupsRequestHandler.Handle(message.ToSaltRemoveSystemsFromGroupsRequest(), _factory.GroupsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltUnregisterSystemsRequest"/> request and publishes a <see cref="SaltUnregisterSystemsResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltUnregisterSystemsRequest"/> request.</param>
        private void OnUnregisterSystemsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.UnregisterSystemsRequestHandler.Handle(message.ToSaltUnregisterSystemsRequest(), _factory.MinionsFacade));
        }

        /// <summary>
        /// Handles a <see cref="SaltUpdateMetadataRequest"/> request and publishes a <see cref="SaltUpdateMetadataResponse"/>.
        /// </summary>
        /// <param name="message">A <see cref="SaltUpdateMetadataRequest"/> request.</param>
        private void OnUpdateMetadataRequest(GenericMessage message)
        {
            PublishResponse(AmqpV1.UpdateMetadataRequestHandler.Handle(message.ToSaltUpdateMetadataRequest(), _factory.MinionsFacade));
        }

        #region Deprecated

        /// <summary>
        /// Translates the legacy software-report request into a v1 software report request filtered
        /// by the given minion ids. It then turns the v1 result back into the legacy response.
        /// </summary>
        private void OnOldPutSystemsSoftwareReportRequest(GenericMessage message)
        {
            var oldRequest = message.ToSystemsManagementPutSystemsSoftwareReportRequest();

            // The old request carries a plain id list, which is turned into the query filter the
            // v1 handler expects.
            var queryFilter = QueryHelpers.CreateQueryFilterFromListOfMinionIds(oldRequest.Ids);
            var saltReportRequest = new SaltPutSystemsReportRequest(ReportType.Software, queryFilter);

            try
            {
                var response = AmqpV1.PutSystemsReportRequestHandler.Handle(saltReportRequest, _factory.MinionsFacade, _factory.Context.AmqpServiceCommunicator);

                // Any non-null Status becomes the generic error's numeric code, and a null Status
                // becomes 0. For example, a successful report with null Status produces code 0
                // together with the report result.
                var message1 = new SystemsManagementPutSystemsSoftwareReportResponse(message,
                    response.Status != null ? SkylineErrorCodes.GenericError.NumericCode.Value : 0, response.Result);
                PublishResponse(message1);
            }
            catch (SkylineException e)
            {
                // A SkylineException is logged and still answered with the generic error code and
                // a null result. Other exception types are not caught.
                TraceLogger.Error(e.ToString());
                PublishResponse(new SystemsManagementPutSystemsSoftwareReportResponse(message,
                    SkylineErrorCodes.GenericError.NumericCode.Value, null));
            }
        }

        private void OnSystemsManagementCreateJobRequest(GenericMessage message)
        {
            // The legacy job request receives the whole factory, like the HTTP CreateJob.
            PublishResponse(AmqpV0.CreateJobRequestHandler.Handle(message.ToSystemsManagementCreateJobRequest(), _factory));
            
        }

        private void OnSystemsManagementGetJobsRequest(GenericMessage message)
        {
            // The remaining legacy callbacks use the v0 handlers with the same jobs and minion
            // facades as the v1 callbacks.
            PublishResponse(AmqpV0.GetJobsRequestHandler.Handle(message.ToSystemsManagementGetJobsRequest(), _factory.JobsFacade));
        }

        private void OnSystemsManagementGetMinionsRequest(GenericMessage message)
        {
            PublishResponse(AmqpV0.GetMinionsRequestHandler.Handle(message.ToSystemsManagementGetMinionsRequest(), _factory.MinionsFacade));
        }

        private void OnSystemsManagementUnregisterMinionRequest(GenericMessage message)
        {
            PublishResponse(AmqpV0.UnregisterMinionRequestHandler.Handle(message.ToSystemsManagementUnregisterMinionRequest(), _factory.MinionsFacade));
        }

        #endregion

        #endregion
    }
}
