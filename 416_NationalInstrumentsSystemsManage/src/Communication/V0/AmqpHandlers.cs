// Written new: the message-bus request handlers that StartupExtensions registers and the tree lacks, after the
// pattern of UnregisterMinionAmqpHandler: validate, call the facade, answer with a status code and the result.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Communication.Requests;
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.Model.API.Amqp;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.WebApi.Communication.AmqpUtilities;
using NationalInstruments.SystemsManagementService.WebApi.Communication.Validators;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using NationalInstruments.SystemsManagementService.WebApi.Validators;
using WebApiMinionEntryV0 = NationalInstruments.SystemsManagementService.Model.API.Amqp.V0.MinionEntry;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    /// <summary>
    /// Converts the request's credential form into the form the minions facade takes. An empty
    /// address counts as missing just like a null one, while user name and password are copied as
    /// given.
    /// </summary>
    internal static class AmqpCredentials
    {
        /// <summary>
        /// A system is reached at its address, else its host name.
        /// </summary>
        public static MinionCredentials ToMinionCredentials(SystemCredentials credentials)
            => new MinionCredentials
            {
                Address = string.IsNullOrEmpty(credentials.IpAddress) ? credentials.Hostname : credentials.IpAddress,
                Username = credentials.Username,
                Password = credentials.Password,
            };
    }

    /// <summary>
    /// Answers the discovered-systems request. No validation is done because the request has no
    /// fields.
    /// </summary>
    public class GetDiscoveredSystemsAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IDiscoveryFacade _discoveryFacade;
        private readonly ISettingsProvider _settingsProvider;

        public GetDiscoveredSystemsAmqpHandler(IDiscoveryFacade discoveryFacade, ISettingsProvider settingsProvider)
        {
            _discoveryFacade = discoveryFacade;
            _settingsProvider = settingsProvider;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementGetDiscoveredSystemsRequest", "Skyline.SystemsManagement.SystemsManagementGetDiscoveredSystemsResponse")]
        [EventAuthorize("system-unmanaged:Read", false)]
        public async Task<EventResult> Handle(SystemsManagementGetDiscoveredSystemsRequest request, AuthResult authResult)
        {
            // Discovery is called with the configured whitelisted API key, not with anything from
            // the caller's request.
            var result = await _discoveryFacade.GetDiscoveredSystems(_settingsProvider.WhitelistedApiKey).ConfigureAwait(false);
            // The facade's status code is passed through unchanged. On error the result is null
            // rather than an empty list, so a reader has to check the code first.
            return Ok(new SystemsManagementResponse<List<SystemInfo>>
            {
                StatusCode = result.StatusCode,
                Result = result.HasError ? null : result.DiscoveredSystems.Select(Controllers.DiscoveryController.ToSystemInfo).ToList(),
            });
        }
    }

    /// <summary>
    /// Looks up system information for each credential set in the request and replies with one
    /// entry per system.
    /// </summary>
    public class GetSystemsInfoAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;

        public GetSystemsInfoAmqpHandler(IMinionsFacade minionsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementGetSystemsInfoRequest", "Skyline.SystemsManagement.SystemsManagementGetSystemsInfoResponse")]
        [EventAuthorize("system-unmanaged:Read", false)]
        public async Task<EventResult> Handle(GetSystemInfoRequest request, AuthResult authResult)
        {
            // When validation fails, Validate fills in the error and the handler returns it
            // without calling the facade. Every validating handler below follows the same pattern.
            if (!Validate(request, new GetSystemInfoAmqpValidator(), out EventError error))
            {
                return Error(error);
            }

            // The outer status code stays at its default of 0, and per-system failures go in each
            // entry's own status code. Each entry's info is converted whether or not its code
            // reports an error, and the entries keep the order the facade returns.
            var results = await _minionsFacade.GetMinionsInfo(request.SystemsCredentials.Select(AmqpCredentials.ToMinionCredentials)).ConfigureAwait(false);
            return Ok(new SystemsManagementResponse<List<SystemsManagementResponse<SystemInfo>>>
            {
                Result = results.Select(info => new SystemsManagementResponse<SystemInfo>
                {
                    StatusCode = info.ErrorCode,
                    Result = Controllers.DiscoveryController.ToSystemInfo(info.MinionInfo),
                }).ToList(),
            });
        }
    }

    /// <summary>
    /// Answers job queries, filtered by the request's fields and paged by Skip and Take.
    /// </summary>
    public class GetJobsAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IJobsFacade _jobsFacade;

        public GetJobsAmqpHandler(IJobsFacade jobsFacade)
        {
            _jobsFacade = jobsFacade;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementGetJobsRequest", "Skyline.SystemsManagement.SystemsManagementGetJobsResponse")]
        [EventAuthorize("system:ReadJobs", false)]
        public async Task<EventResult> Handle(SystemsManagementGetJobsRequest request, AuthResult authResult)
        {
            if (!Validate(request, new GetJobsAmqpValidator(), out EventError error))
            {
                return Error(error);
            }

            // The request's numeric state is cast straight to the job state enum, so its numbers
            // must match that enum's values, and a null state stays null. Take comes from the
            // request and defaults to 1000 when the sender omits it.
            var jobs = await _jobsFacade.GetJobs(authResult, request.Jid, (Infrastructure.Jobs.JobState?)request.State, request.Function, request.SystemId, request.Skip, request.Take).ConfigureAwait(false);
            // Jobs are converted to the version-0 entry form; the status code stays 0.
            return Ok(new SystemsManagementResponse<List<JobEntry>> { Result = jobs.Select(JobEntryConverter.ConvertToJobEntryV0).ToList() });
        }
    }

    public class GetMinionsAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;

        public GetMinionsAmqpHandler(IMinionsFacade minionsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementGetMinionsRequest", "Skyline.SystemsManagement.SystemsManagementGetMinionsResponse")]
        [EventAuthorize("system:ReadMetadata", false)]
        public async Task<EventResult> Handle(SystemsManagementGetMinionsRequest request, AuthResult authResult)
        {
            // The null-conditional access turns a null request into a null id. This handler does
            // no validation.
            var minions = await _minionsFacade.GetMinions(authResult, request?.Id).ConfigureAwait(false);
            // Each stored system is converted to the version-0 MinionEntry declared in this
            // namespace's sibling file.
            return Ok(new SystemsManagementResponse<List<WebApiMinionEntryV0>> { Result = minions.Select(minion => minion.ConvertToMinionEntryV0()).ToList() });
        }
    }

    /// <summary>
    /// Builds a job from the request, adds the caller's identity to its metadata, and posts it.
    /// </summary>
    public class CreateJobAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IJobsFacade _jobsFacade;
        private readonly ISystemsManagementEncryptionProvider _encryptionProvider;

        public CreateJobAmqpHandler(IJobsFacade jobsFacade, ISystemsManagementEncryptionProvider encryptionProvider)
        {
            _jobsFacade = jobsFacade;
            _encryptionProvider = encryptionProvider;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementCreateJobRequest", "Skyline.SystemsManagement.SystemsManagementCreateJobResponse")]
        [EventAuthorize("job:Execute", false)]
        public async Task<EventResult> Handle(SystemsManagementCreateJobRequest request, AuthResult authResult)
        {
            if (!Validate(request, new CreateJobAmqpValidator(), out EventError error))
            {
                return Error(error);
            }

            // Falls back to NiuaId when the user has no Login. With no user at all, both are null.
            var login = authResult.User?.Login ?? authResult.User?.NiuaId;
            // The caller's metadata dictionary is reused and modified, not copied. The three keys
            // set below overwrite any values of the same name the caller sent.
            var metadata = request.Metadata ?? new Dictionary<string, object>();
            metadata["user_id"] = authResult.User?.Id;
            metadata["user_login"] = login;
            metadata["orgId"] = authResult.Org.Id;
            try
            {
                // GetFunctions turns a single name into a one-item list. GetArguments wraps a flat
                // argument list [1, 2] into [[1, 2]], keeps [[1], [2]] as two lists, and gives
                // null when no list was sent.
                var job = JobFactory.CreateJobEntry(login, request.Target, request.GetFunctions(), request.GetArguments(), metadata, _encryptionProvider);
                var result = await _jobsFacade.PostJob(authResult, job).ConfigureAwait(false);
                // On success the status code is left at 0, and the systems the job could not find
                // are returned as a list.
                return Ok(new SystemsManagementCreateJobResponse { Jid = result.Jid, NotFoundSystems = result.NotFoundSystems.ToList() });
            }
            catch (InvalidArgumentException)
            {
                // Invalid arguments from building or posting the job still answer Ok, but with the
                // invalid-argument numeric code and no jid.
                return Ok(new SystemsManagementCreateJobResponse { StatusCode = SaltServiceErrorCodes.InvalidArgument.NumericCode.Value });
            }
        }
    }

    /// <summary>
    /// Runs a dynamic query over the stored systems and returns the projected results.
    /// </summary>
    public class GetSystemsByQueryRequestAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;

        public GetSystemsByQueryRequestAmqpHandler(IMinionsFacade minionsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementGetSystemsByQueryRequest", "Skyline.SystemsManagement.SystemsManagementGetSystemsByQueryResponse")]
        [EventAuthorize("system:ReadMetadata", false)]
        public async Task<EventResult> Handle(GetSystemsByQueryRequest request, AuthResult authResult)
        {
            if (!Validate(request, new GetSystemsByQueryRequestValidator(), out EventError error))
            {
                return Error(error);
            }

            var data = request.RequestData;
            // Copies the request's filter, ordering, projection and paging into the facade's
            // Query, casting Skip and Take to int.
            var query = new Query { Filter = data.Filter, OrderBy = data.OrderBy, Projection = data.Projection, Skip = (int)data.Skip, Take = (int)data.Take };
            try
            {
                // ToList runs inside the try, so a parse error raised while the results are
                // enumerated is caught as well.
                var systems = (await _minionsFacade.QueryMinions(authResult, query).ConfigureAwait(false)).ToList();
                return Ok(new SystemsManagementResponse<List<object>> { Result = systems });
            }
            catch (System.Linq.Dynamic.Core.Exceptions.ParseException)
            {
                // A filter or ordering that fails to parse answers Ok with the
                // invalid-query-syntax code and a null result.
                return Ok(new SystemsManagementResponse<List<object>> { StatusCode = SaltServiceErrorCodes.InvalidQuerySyntax.NumericCode.Value });
            }
        }
    }

    /// <summary>
    /// Builds a software report for the requested systems and stores it as a file.
    /// </summary>
    public class PutSystemsSoftwareReportAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;
        private readonly IFileIngestionManager _fileIngestionManager;

        public PutSystemsSoftwareReportAmqpHandler(IMinionsFacade minionsFacade, IFileIngestionManager fileIngestionManager)
        {
            _minionsFacade = minionsFacade;
            _fileIngestionManager = fileIngestionManager;
        }

        /// <summary>
        /// The report of the systems with those ids, uploaded as a file of the caller's organization; the reply
        /// carries the file's id.
        /// </summary>
        [Event("Skyline.SystemsManagement.SystemsManagementPutSoftwareReportRequest", "Skyline.SystemsManagement.SystemsManagementPutSoftwareReportResponse")]
        [EventAuthorize("system:ReadPackages", false)]
        public async Task<EventResult> Handle(SystemsManagementPutSoftwareReportRequest request, AuthResult authResult)
        {
            if (!Validate(request, new PutSoftwareReportAmqpValidator(), out EventError error))
            {
                return Error(error);
            }

            // Builds one equality test per id and joins them with " or ", so ids a and b"c give Id
            // == "a" or Id == "b\"c". Backslashes are escaped before quotes; in the other order,
            // the backslashes added for quotes would be doubled.
            var filter = string.Join(" or ", request.Ids.Select(id => "Id == \"" + id.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
            var report = await _minionsFacade.GetSystemSoftwareReport(authResult, filter).ConfigureAwait(false);
            // The report is uploaded under the caller's organization id, and the returned file id
            // becomes the result.
            var fileId = await _fileIngestionManager.UploadFile(authResult.Org.Id, report).ConfigureAwait(false);
            return Ok(new SystemsManagementResponse<string> { Result = fileId });
        }
    }

    /// <summary>
    /// Registers systems one by one and reports a status code for each.
    /// </summary>
    public class RegisterMinionRequestAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;

        public RegisterMinionRequestAmqpHandler(IMinionsFacade minionsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        /// <summary>
        /// Registers each system into its workspace (none given: the caller's default workspace); the reply carries
        /// per system 0 or the error code its registration failed with.
        /// </summary>
        [Event("Skyline.SystemsManagement.SystemsManagementRegisterMinionRequest", "Skyline.SystemsManagement.SystemsManagementRegisterMinionResponse")]
        [EventAuthorize("system:Create", false)]
        public async Task<EventResult> Handle(RegisterMinionRequest request, AuthResult authResult)
        {
            if (!Validate(request, new RegisterMinionRequestValidator(), out EventError error))
            {
                return Error(error);
            }

            // Holds one code per system, in request order.
            var statusCodes = new List<int>();
            for (var i = 0; i < request.SystemsCredentials.Count; i++)
            {
                // Workspaces, when present, is indexed by position, so it needs at least as many
                // entries as there are credentials or the index throws. A null list or a null
                // entry falls back to the caller's default workspace, which may itself be null.
                var workspace = request.Workspaces?[i] ?? authResult.DefaultWorkspace?.Id;
                try
                {
                    // Systems are registered one at a time, and a failed registration does not
                    // stop the rest.
                    await _minionsFacade.RegisterMinion(authResult, request.RequestId, AmqpCredentials.ToMinionCredentials(request.SystemsCredentials[i]), workspace, request.Activate).ConfigureAwait(false);
                    statusCodes.Add(0);
                }
                catch (SkylineBaseException ex)
                {
                    // A service exception whose code is 0 is recorded as the invalid-argument
                    // code, so it is never read as success. Exceptions of other types are not
                    // caught here.
                    statusCodes.Add(ex.ErrorCode != 0 ? ex.ErrorCode : SaltServiceErrorCodes.InvalidArgument.NumericCode.Value);
                }
            }

            // The overall code is the first nonzero per-system code, else 0. For example, codes
            // [0, 7, 9] give an overall status of 7 with all three codes in the result.
            return Ok(new SystemsManagementResponse<List<int>> { StatusCode = statusCodes.FirstOrDefault(code => code != 0), Result = statusCodes });
        }
    }
}
