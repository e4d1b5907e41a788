/*
 * Implements the managed-system operations behind the web API for one organization at a time,
 * using a minions data store, a Salt client, a license manager, a jobs facade and an event
 * dispatcher. Batch requests are checked per minion against the caller's workspaces and policies,
 * and only the allowed part goes ahead. Rejected parts come back in result objects or in a
 * SkylinePartialSuccessException, which is thrown only after the allowed part is done.
 * Registration reaches the device over SSH, deploys Salt keys and a master configuration, and then
 * activates the minion by checking out the node license. Handlers attached in the constructor
 * relay store updates and completed jobs to the dispatcher, and reports are written as CSV text.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.IO;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.License;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using NationalInstruments.SystemsManagementService.WebApi.Core.Minions;
using NationalInstruments.SystemsManagementService.WebApi.Core.Reports;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public class MinionsFacade : IMinionsFacade
    {
        /// <summary>
        /// License feature name that ActivateMinions checks out. EvaluateLicenses also compares
        /// each activated minion's recorded license name with it to decide whether the license must
        /// be replaced.
        /// </summary>
        private const string SysMgmtNodeLicenseName = "SystemLink_SysMgmtNode";
        /// <summary>
        /// These three error codes are returned in MinionInfoResult by GetMinionInfo, one for each
        /// exception type it catches; a successful read uses code 0.
        /// </summary>
        private const int MinionRestartRequiredErrorCode = -2147220479;
        private const int ParseRemoteExecutionResultFailedErrorCode = -2147220292;
        private const int ParseJsonFailedErrorCode = -2147220606;
        /// <summary>
        /// Method argument passed to JobsHelpers.CreateRefreshJob when moving systems to another
        /// workspace needs their HTTP credentials refreshed.
        /// </summary>
        private const int RefreshMinionsHttpCredentialsJobMethod = 1;

        private readonly IMinionsDataStore _store;
        private readonly ISaltClient _saltClient;
        private readonly ISystemsEventDispatcher _systemsEventDispatcher;
        private readonly IJobsFacade _jobsFacade;
        private readonly ILicenseManager _licenseManager;
        private readonly IMinionHttpCredentialsGenerator _minionHttpCredentialsGenerator;
        private readonly ILogger _logger;

        /// <summary>
        /// Only the first five dependencies are checked for null; the credentials generator and the
        /// logger are stored as given.
        /// </summary>
        public MinionsFacade(IMinionsDataStore store,
                             ISaltClient saltClient,
                             IJobsFacade jobsFacade,
                             ISystemsEventDispatcher systemsEventDispatcher,
                             ILicenseManager licenseManager,
                             IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator,
                             ILogger logger)
        {
            _store = store ?? throw new ArgumentNullException(nameof(store));
            _saltClient = saltClient ?? throw new ArgumentNullException(nameof(saltClient));
            _jobsFacade = jobsFacade ?? throw new ArgumentNullException(nameof(jobsFacade));
            _systemsEventDispatcher = systemsEventDispatcher ?? throw new ArgumentNullException(nameof(systemsEventDispatcher));
            _licenseManager = licenseManager ?? throw new ArgumentNullException(nameof(licenseManager));
            _minionHttpCredentialsGenerator = minionHttpCredentialsGenerator;
            _logger = logger;
            // From here on, every MinionUpdated event from the store and every JobCompleted event
            // from the jobs facade is relayed to the dispatcher by the handlers below.
            _store.MinionUpdated += HandleMinionUpdated;
            jobsFacade.JobCompleted += HandleJobCompleted;
        }

        /// <summary>
        /// Forwards a finished job's Id and Jid, with the state computed by
        /// JobResultDataExtensions.GetJobState, to the dispatcher.
        /// </summary>
        private async Task HandleJobCompleted(object sender, JobCompletedEventArgs e)
        {
            var jobResult = e.JobResult;
            await _systemsEventDispatcher.JobCompleted(jobResult.Id, jobResult.Jid, JobResultDataExtensions.GetJobState(jobResult));
        }

        /// <summary>
        /// The store receives the caller's organization and policies, so the policy filtering
        /// happens in the query itself.
        /// </summary>
        public Task<IEnumerable<object>> QueryMinions(AuthResult authResult, Query query)
        {
            return _store.QueryMinions(authResult.Org.Id, authResult.Policies, query);
        }

        public async Task<IEnumerable<MinionEntry>> GetMinions(AuthResult authResult, string minionId)
        {
            // A null minionId leaves the id list null rather than building a one-element array.
            // Unlike QueryMinions, no policies are passed to the store here.
            IEnumerable<string> minionIds = null;
            if (minionId != null)
            {
                minionIds = new[] { minionId };
            }
            return await _store.QueryMinions(authResult.Org.Id, minionIds);
        }

        /// <summary>
        /// Only the pending count is taken from the organization's Salt key summary.
        /// </summary>
        public async Task<int> GetPendingMinionsSummaryAsync(string orgId)
        {
            var response = await _saltClient.GetSaltKeysAsync(orgId).ConfigureAwait(false);
            return response.PendingCount;
        }

        public Task<long> GetConnectedMinionsCount(AuthResult authResult)
        {
            return _store.GetConnectedMinionsCount(authResult.Org.Id, authResult.Policies);
        }

        public Task<long> GetDisconnectedMinionsCount(AuthResult authResult)
        {
            return _store.GetDisconnectedMinionsCount(authResult.Org.Id, authResult.Policies);
        }

        /// <summary>
        /// Copies the detailed Salt key lists into KeysResult; Salt's accepted list is reported as
        /// MinionsApproved.
        /// </summary>
        public async Task<KeysResult> GetMinionsKeys(string orgId)
        {
            var response = await _saltClient.GetSaltKeysDetailedAsync(orgId).ConfigureAwait(false);

            return new KeysResult
            {
                MinionsApproved = response.MinionsAccepted,
                MinionsDenied = response.MinionsDenied,
                MinionsPending = response.MinionsPending,
                MinionsRejected = response.MinionsRejected,
            };
        }

        /// <summary>
        /// Applies key actions in Salt for the subset the caller may perform, then throws
        /// SkylinePartialSuccessException listing every excluded or failed item. Pending and Accept
        /// actions must pass workspace validation and the Create policy check. Other actions only
        /// need to pass HasValidWorkspace. Minions whose Accept succeeded are then activated with
        /// the node license, and activation problems go into the same exception.
        /// </summary>
        public async Task ManageSystemsKeys(AuthResult authResult, IEnumerable<MinionKeyActionRequestModel> keyActions)
        {
            // Drops actions that have no usable workspace (see HasValidWorkspace); the dropped
            // ones are reported as unauthorized below.
            IEnumerable<MinionKeyActionRequestModel> validKeyActions = keyActions.Where(HasValidWorkspace(authResult));
            // The Select is deferred, so the default workspace is written again each time
            // validKeyActions is enumerated; each write stores the same value, so the result does
            // not change.
            validKeyActions = SetWorkspaceWhereNeeded(validKeyActions, authResult.DefaultWorkspace?.Id);
            // Requests removed by the workspace filter are reported with the workspace they
            // originally carried.
            IEnumerable<MinionWorkspacePair> unauthorizedRequests = keyActions.Except(validKeyActions).Select(item => new MinionWorkspacePair(item.Id, item.Workspace));

            // Pending and Accept actions become resourcesToValidate; every other action goes to
            // noAcceptRequests, which skips the workspace and policy checks below.
            FilterKeyActionsData(validKeyActions, out List<ResourceId> resourcesToValidate, out IEnumerable<MinionKeyActionRequestModel> noAcceptRequests);
            // Only resources whose workspace is valid reach the policy check. Unknown-workspace
            // and disabled-workspace resources are kept for the error report.
            var resourcesValidationResult = AuthorizationUtilities.ValidateResourcesWorkspace(authResult, resourcesToValidate);
            var validResources = resourcesValidationResult.ValidResources;
            // Accepting a key or marking it pending needs Create permission on the minion in its
            // workspace. For example, if the caller may create in W1 but not in W2, an Accept for
            // a minion in W1 goes ahead while one in W2 is added to unauthorizedRequests.
            var result = PolicyEvaluator.SplitResources(validResources, AuthorizationActions.ManagedSystem.Create, authResult.Policies);
            IEnumerable<string> authorizedMinions = result.AuthorizedResourceIds.Select(resource => resource.Resource);
            unauthorizedRequests = unauthorizedRequests.Concat(result.UnauthorizedResourceIds.Select(resource => new MinionWorkspacePair(resource.Resource, resource.Workspace)));
            // Authorized actions are the Pending and Accept actions whose minion passed the policy
            // check, plus every non-accept action.
            IEnumerable<MinionKeyActionRequestModel> authorizedKeyActions = validKeyActions.Where(item => authorizedMinions.Contains(item.Id)).Concat(noAcceptRequests);

            // With nothing to send to Salt the call ends here. An empty request returns without
            // error; otherwise the rejections are thrown as a partial success whose success-side
            // lists are empty.
            if (!authorizedKeyActions.Any())
            {
                if (unauthorizedRequests.Any() || resourcesValidationResult.ResourcesWithUnknownWorkspace.Any() ||
                    resourcesValidationResult.ResourcesWithDisabledWorkspace.Any())
                {
                    throw new SkylinePartialSuccessException<ManageSystemsKeysResult>(new ManageSystemsKeysResult()
                    {
                        NotFoundIds = Enumerable.Empty<string>(),
                        FailedToActivateIds = Enumerable.Empty<string>(),
                        UnauthorizedRequests = unauthorizedRequests,
                        FailedToManageIds = Enumerable.Empty<string>(),
                        UnknownWorkspaceSystems = resourcesValidationResult.ResourcesWithUnknownWorkspace,
                        DisabledWorkspaceSystems = resourcesValidationResult.ResourcesWithDisabledWorkspace,
                    });
                }
                return;
            }

            // Pending and Accept targets are written to the store in approved state with their
            // workspaces, and this happens before Salt is asked to change their keys.
            var minionWorkspacesToAdd = authorizedKeyActions.Where(action => action.Action == ManageKeysAction.Pending
                        || action.Action == ManageKeysAction.Accept).Select(action => new MinionWorkspacePair(action.Id, action.Workspace));

            await AddMinionsInApprovedState(authResult.Org.Id, minionWorkspacesToAdd);
            // Salt receives all authorized actions in one call and reports back the ids it failed
            // to manage.
            var responseManageKeys = await _saltClient.ManageKeysAsync(authResult.Org.Id, authorizedKeyActions).ConfigureAwait(false);
            // Only minions that Salt reports as accepted, and whose request was Accept, are passed
            // on for activation.
            var idsToActivate = GetIdsToActivate(authorizedKeyActions, responseManageKeys);
            // Activation failures come back in activateResult instead of being thrown, including
            // the case where the server license is missing.
            var activateResult = await ActivateMinionsIfNeeded(authResult.Org.Id, true, idsToActivate);

            // Any rejection or failure from any stage turns this completed call into a
            // partial-success exception that carries all the lists.
            if (unauthorizedRequests.Any() || responseManageKeys.FailedIds.Any() || activateResult.NotFoundIds.Any()
                    || activateResult.FailedIds.Any() || resourcesValidationResult.ResourcesWithUnknownWorkspace.Any() ||
                    resourcesValidationResult.ResourcesWithDisabledWorkspace.Any())
            {
                throw new SkylinePartialSuccessException<ManageSystemsKeysResult>(new ManageSystemsKeysResult()
                {
                    NotFoundIds = activateResult.NotFoundIds,
                    FailedToActivateIds = activateResult.FailedIds,
                    UnauthorizedRequests = unauthorizedRequests,
                    FailedToManageIds = responseManageKeys.FailedIds,
                    UnknownWorkspaceSystems = resourcesValidationResult.ResourcesWithUnknownWorkspace,
                    DisabledWorkspaceSystems = resourcesValidationResult.ResourcesWithDisabledWorkspace,
                });
            }
        }

        /// <summary>
        /// Keeps an action if its workspace is non-empty, or if it is null and the caller has an
        /// enabled default workspace. For example, a workspace of "" is always rejected, and a null
        /// workspace is rejected when the default workspace is missing or disabled.
        /// </summary>
        private static Func<MinionKeyActionRequestModel, bool> HasValidWorkspace(AuthResult authResult)
        {
            return item =>
                !(item.Workspace != null || authResult.DefaultWorkspace == null
                    || !authResult.DefaultWorkspace.Enabled) || !string.IsNullOrEmpty(item.Workspace);
        }

        /// <summary>
        /// Changes the request objects in place. After HasValidWorkspace, the only actions that
        /// reach the assignment are those with a null workspace and an enabled default workspace.
        /// </summary>
        private static IEnumerable<MinionKeyActionRequestModel> SetWorkspaceWhereNeeded(
            IEnumerable<MinionKeyActionRequestModel> validKeyActions, string defaultWorkspaceId)
        {
            return validKeyActions.Select(keyAction =>
            {
                if (string.IsNullOrEmpty(keyAction.Workspace))
                {
                    keyAction.Workspace = defaultWorkspaceId;
                }

                return keyAction;
            });
        }

        /// <summary>
        /// Both outputs come from one sequence. Accept and pending actions become ResourceIds for
        /// workspace validation, and the rest are returned as a deferred Except over keyActions,
        /// which also removes equal duplicates.
        /// </summary>
        private void FilterKeyActionsData(IEnumerable<MinionKeyActionRequestModel> keyActions, out List<ResourceId> resourcesToValidate,
                                          out IEnumerable<MinionKeyActionRequestModel> noAcceptRequests)
        {
            var acceptAndPendingRequests = keyActions.Where(action => action.Action == ManageKeysAction.Pending
                        || action.Action == ManageKeysAction.Accept);

            noAcceptRequests = keyActions.Except(acceptAndPendingRequests);

            resourcesToValidate = new List<ResourceId>();
            foreach (var action in acceptAndPendingRequests)
            {
                resourcesToValidate.Add(new ResourceId(action.Id, action.Workspace));
            }
        }

        /// <summary>
        /// Public pass-through to the store; ManageSystemsKeys calls it before changing keys in
        /// Salt.
        /// </summary>
        public async Task AddMinionsInApprovedState(string orgId, IEnumerable<MinionWorkspacePair> minionWorkspaces)
        {
            await _store.AddMinionsInApprovedState(orgId, minionWorkspaces);
        }

        /// <summary>
        /// Intersects Salt's ActivateAcceptSucceededIds with the ids of Accept actions. For
        /// example, with actions {m1 Accept, m2 Pending} and Salt reporting both as succeeded, only
        /// m1 is returned.
        /// </summary>
        private static IEnumerable<string> GetIdsToActivate(IEnumerable<MinionKeyActionRequestModel> authorizedKeyActions, MinionKeyActionResponseModel responseManageKeys)
        {
            return responseManageKeys.ActivateAcceptSucceededIds.Where(id => authorizedKeyActions.Any(a => a.Id == id && a.Action == ManageKeysAction.Accept));
        }

        /// <summary>
        /// When activation is off or there are no ids, empty results are returned without touching
        /// licenses. ActivateMinions throws InvalidOperationException when the server license
        /// version is null, and the catch turns that into every requested id failing.
        /// </summary>
        private async Task<ActivateMinionsResult> ActivateMinionsIfNeeded(string orgId, bool activate, IEnumerable<string> authorizedMinionIds)
        {
            if (activate && authorizedMinionIds.Any())
            {
                try
                {
                    return await ActivateMinions(orgId, authorizedMinionIds, false);
                }
                catch (InvalidOperationException)
                {
                    return new ActivateMinionsResult()
                    {
                        NotFoundIds = Enumerable.Empty<string>(),
                        FailedIds = authorizedMinionIds
                    };
                }
            }
            else
            {
                return new ActivateMinionsResult()
                {
                    NotFoundIds = Enumerable.Empty<string>(),
                    FailedIds = Enumerable.Empty<string>()
                };
            }
        }

        /// <summary>
        /// Activates minions by checking out the node license for those that need it, as decided
        /// per id by EvaluateLicenses. Successful checkouts update existing store entries or create
        /// new ones. Failed checkouts, or all candidates when the checkout result is null, are
        /// stored as not activated. Ids already activated with the current node license appear in
        /// neither returned list.
        /// </summary>
        private async Task<ActivateMinionsResult> ActivateMinions(string orgId, IEnumerable<string> minionIds, bool addMinionsIfNotFound)
        {
            var serverVersion = await GetServerLicenseVersion(orgId);
            // A null version means no license can be checked out. ActivateMinionsIfNeeded turns
            // the exception into an all-failed result, while the public ActivateMinions lets it
            // propagate.
            if (serverVersion == null)
            {
                _logger.LogError("Activate minions - Invalid server license version.");
                throw new InvalidOperationException();
            }

            var evaluationResult = await EvaluateLicenses(orgId, minionIds, serverVersion, addMinionsIfNotFound);
            var idsForCheckout = evaluationResult.Item1;
            var idsToAdd = evaluationResult.Item2;
            var notFoundIds = evaluationResult.Item3;
            var failedIds = new List<string>();


            // When no id needs a checkout, neither the license manager nor the store is called and
            // failedIds stays empty.
            if (idsForCheckout.Any())
            {
                var result = await _licenseManager.CheckOutLicenses(orgId, idsForCheckout,
                        SysMgmtNodeLicenseName,
                        serverVersion);

                if (result != null)
                {
                    // Each success's User is a minion id. idsToAdd is passed so that ids missing
                    // from the store are created rather than updated.
                    await HandleSucceededCheckoutLicenses(orgId, result.Successes.Select(minion => minion.User), idsToAdd, serverVersion);
                    failedIds.AddRange(result.Failures.Select(failure => failure.User));
                }
                else
                {
                    failedIds.AddRange(idsForCheckout);
                }

                if (failedIds.Count > 0)
                {
                    await _store.UpdateMinionActivation(orgId, failedIds, false, null, null);
                }
            }

            return new ActivateMinionsResult() { NotFoundIds = notFoundIds, FailedIds = failedIds };
        }

        /// <summary>
        /// Returns the server license version validated by the license manager for the
        /// organization; callers treat null as having no valid version.
        /// </summary>
        public async Task<string> GetServerLicenseVersion(string orgId)
        {
            var licenseVersion = await _licenseManager.ValidateServerLicenseVersion(orgId);
            return licenseVersion;
        }

        /// <summary>
        /// Re-licenses one minion that is already activated. If its recorded license differs from
        /// the given name or the current server version it is checked in, and a checkout under the
        /// given name is then attempted, with the store updated from the outcome. A minion that is
        /// missing or not activated is left unchanged.
        /// </summary>
        public async Task UpdateMinionsActivation(string orgId, string minionId, string minionLicenseName)
        {
            var minionLicenseVersion = await GetServerLicenseVersion(orgId);
            var minion = await _store.GetMinion(orgId, minionId);
            // The property pattern is false when the minion, its Activation or its Data is null,
            // as well as when Activated is false.
            if (minion is { Activation: { Data: { Activated: true } } })
            {
                await CheckInLicenseIfNecessary(orgId, minion.Id, minion.Activation, minionLicenseName, minionLicenseVersion);

                await CheckOutLicensesIfNecessary(orgId, minion.Id, minionLicenseName, minionLicenseVersion);
            }
        }

        /// <summary>
        /// The minion is stored as activated with the given name and version only if its checkout
        /// succeeds. A checkout failure, a null response or a null server version all store it as
        /// not activated with no license.
        /// </summary>
        private async Task CheckOutLicensesIfNecessary(string orgId, string minionId, string minionLicenseName, string minionLicenseVersion)
        {
            var minionIds = new List<string> { minionId };
            if (minionLicenseVersion != null)
            {
                var licensesResponse = await _licenseManager.CheckOutLicenses(orgId, minionIds, minionLicenseName, minionLicenseVersion);
                if (licensesResponse != null)
                {
                    var succeededIds = licensesResponse.Successes.Select(success => success.User);
                    var failedIds = licensesResponse.Failures.Select(success => success.User);
                    await _store.UpdateMinionActivation(orgId, succeededIds, true, minionLicenseName, minionLicenseVersion);
                    await _store.UpdateMinionActivation(orgId, failedIds, false, null, null);
                }
                else
                {
                    await _store.UpdateMinionActivation(orgId, minionIds, false, null, null);
                }
            }
            else
            {
                await _store.UpdateMinionActivation(orgId, minionIds, false, null, null);
            }
        }

        /// <summary>
        /// Checks in the license recorded on the minion when the server version is null or when the
        /// name or version differs from the requested ones. For example, a recorded version 1 with
        /// a server version of 2 checks in the license under version 1.
        /// </summary>
        private async Task CheckInLicenseIfNecessary(string orgId,
                                                     string minionId,
                                                     MinionActivation activation,
                                                     string minionLicenseName,
                                                     string minionLicenseVersion)
        {
            var licenseName = activation.Data.LicenseName;
            var licenseVersion = activation.Data.LicenseVersion;

            var hasToCheckIn = minionLicenseVersion == null
                               || minionLicenseName != licenseName
                               || minionLicenseVersion != licenseVersion;

            if (hasToCheckIn)
            {
                await _licenseManager.CheckInLicense(orgId, minionId, licenseName, licenseVersion);
            }
        }

        /// <summary>
        /// Sorts the requested ids into three lists, returned as Item1 idsForCheckout, Item2
        /// idsToAdd and Item3 notFoundIds. An activated minion is checked out again only if its
        /// license name or version differs from the node license and the current version, and its
        /// old license is checked in at once. A minion that is not activated is checked out if it
        /// exists in the store or addMinionsIfNotFound is true, and a missing one is also added to
        /// idsToAdd. Any other id is reported as not found.
        /// </summary>
        private async Task<Tuple<IEnumerable<string>, IEnumerable<string>, IEnumerable<string>>> EvaluateLicenses(
            string orgId,
            IEnumerable<string> minionIds,
            string version,
            bool addMinionsIfNotFound)
        {
            // Both store lookups run once before the loop; each id is then matched against these
            // results.
            var activated = await _store.GetActivatedMinionsFromList(orgId, minionIds);
            var allMinionsIds = await _store.GetAllMinionsIds(orgId);

            var idsForCheckout = new List<string>();
            var idsToAdd = new List<string>();
            var notFoundIds = new List<string>();

            foreach (var minion in minionIds)
            {
                var activationData = activated.FirstOrDefault(data => data.MinionId == minion);
                if (activationData != null)
                {
                    var licenseName = activationData.Activation.Data.LicenseName;
                    var licenseVersion = activationData.Activation.Data.LicenseVersion;
                    if (licenseName != SysMgmtNodeLicenseName ||
                        licenseVersion != version)
                    {
                        idsForCheckout.Add(minion);
                        // The old license is checked in before the caller attempts the new
                        // checkout. If that checkout then fails, the minion holds neither license
                        // and is stored as not activated.
                        await _licenseManager.CheckInLicense(orgId, minion, licenseName, licenseVersion);
                    }
                }
                else
                {
                    var minionExists = allMinionsIds.Contains(minion);
                    if (!addMinionsIfNotFound && !minionExists)
                    {
                        notFoundIds.Add(minion);
                    }
                    else
                    {
                        idsForCheckout.Add(minion);
                        if (!minionExists)
                        {
                            idsToAdd.Add(minion);
                        }
                    }
                }
            }

            return new Tuple<IEnumerable<string>, IEnumerable<string>, IEnumerable<string>>(idsForCheckout, idsToAdd, notFoundIds);
        }

        /// <summary>
        /// Successful ids that are in idsToAdd become new store entries, already activated and in
        /// Pending connection state. All other successful ids get their activation updated in one
        /// store call, which is made even when that list is empty.
        /// </summary>
        private async Task HandleSucceededCheckoutLicenses(
            string orgId,
            IEnumerable<string> succeededIds,
            IEnumerable<string> idsToAdd,
            string version)
        {
            var successfulExistingIds = new List<string>();
            foreach (var minion in succeededIds)
            {
                if (idsToAdd.Contains(minion))
                {
                    // One local timestamp is used for the creation time, the last-update time and
                    // the activation time.
                    var timestamp = DateTime.Now;
                    var entry = new MinionEntry()
                    {
                        Id = minion,
                        OrgId = orgId,
                        LastUpdatedTimestamp = timestamp,
                        CreatedTimestamp = timestamp,
                        Connected = new MinionConnection
                        {
                            Data = new MinionConnectionData
                            {
                                State = MinionState.Pending,
                            }
                        },
                        Activation = new MinionActivation
                        {
                            LastUpdatedTimestamp = timestamp,
                            Data = new MinionActivationData
                            {
                                Activated = true,
                                LicenseName = SysMgmtNodeLicenseName,
                                LicenseVersion = version
                            }
                        },
                        Internals = new MinionInternalProperties()
                    };
                    await _store.AddMinion(entry);
                }
                else
                {
                    successfulExistingIds.Add(minion);
                }
            }

            await _store.UpdateMinionActivation(orgId, successfulExistingIds, true, SysMgmtNodeLicenseName, version);
        }

        /// <summary>
        /// Returns a ResourceId, with its workspace, for each given id found in the store; callers
        /// use the ids missing from the result to detect minions that do not exist.
        /// </summary>
        public Task<IEnumerable<ResourceId>> GetMinionsResourceIds(string orgId, IEnumerable<string> minionIds)
        {
            return _store.GetMinionsResourceIds(orgId, minionIds);
        }

        /// <summary>
        /// Builds the hardware CSV for the minions that match the filter under the caller's
        /// policies. Each minion becomes a dictionary, and different minions can have different
        /// keys. The union of all keys is collected and each row is padded with empty strings, so
        /// every row has the same columns.
        /// </summary>
        public async Task<string> GetSystemHardwareReport(AuthResult authResult, string filter)
        {
            try
            {
                var minions = await _store.GetMinions(authResult.Org.Id, authResult.Policies, filter);
                var records = minions.Select(minion => SystemReportHelper.ConvertMinionEntryToHardwareReportEntry(minion, authResult)).ToList();

                // Headers are collected in the order first seen; the final column order comes from
                // the sort set up in WriteData.
                var headers = new List<string>();

                foreach (var dictionary in records)
                {
                    foreach (var header in dictionary.Keys)
                    {
                        if (!headers.Contains(header))
                        {
                            headers.Add(header);
                        }
                    }
                }

                var recordsToWrite = new List<object>();
                foreach (var dictionary in records)
                {
                    // An ExpandoObject makes CsvHelper write each row as a dynamic record whose
                    // members are the dictionary keys.
                    var updatedRecord = new ExpandoObject() as IDictionary<string, object>;
                    object value = new object();
                    for (var j = 0; j < headers.Count; j++)
                    {
                        var header = headers[j];
                        // A key that this minion lacks becomes an empty cell. For example, if
                        // minion A has keys {x, y} and minion B only {x}, B's row gets an empty
                        // string for y.
                        if (!dictionary.TryGetValue(header, out value))
                        {
                            value = string.Empty;
                        }

                        updatedRecord.Add(header, value);
                    }

                    recordsToWrite.Add(updatedRecord);
                }

                if (!records.Any())
                {
                    //Write an empty typed list so that the header gets written.
                    return WriteData(new List<HardwareReportEntry>());
                }

                return WriteData(recordsToWrite);
            }
            catch (System.Linq.Dynamic.Core.Exceptions.ParseException)
            {
                _logger.LogWarning("Get system hardware report - Parse Exception. Filter: " + filter);
                throw;
            }
        }

        /// <summary>
        /// Writes the records as CSV using the invariant culture and returns the text. For dynamic
        /// records, columns are ordered by their position in SystemReportHelper.Headers, and names
        /// not in that list come after all known ones.
        /// </summary>
        private string WriteData<T>(IEnumerable<T> data)
        {
            using var stringWriter = new StringWriter();

            var config = new CsvConfiguration(CultureInfo.InvariantCulture);
            // For example, if Headers is [Id, Name], comparing Name with Id gives 1 - 0 = 1, so Id
            // comes first. Any unknown column gets Headers.Count and compares equal to every other
            // unknown column.
            config.DynamicPropertySort = Comparer<string>.Create((x, y) =>
            {
                var xPos = SystemReportHelper.Headers.IndexOf(x) >= 0 ? SystemReportHelper.Headers.IndexOf(x) : SystemReportHelper.Headers.Count;
                var yPos = SystemReportHelper.Headers.IndexOf(y) >= 0 ? SystemReportHelper.Headers.IndexOf(y) : SystemReportHelper.Headers.Count;
                return xPos - yPos;
            });

            using var csv = new CsvWriter(stringWriter, config);
            csv.WriteRecords(data);
            return stringWriter.ToString();
        }

        /// <summary>
        /// A minion can produce several software rows, so SelectMany flattens them into one list;
        /// the caller's policies are passed into the conversion.
        /// </summary>
        public async Task<string> GetSystemSoftwareReport(AuthResult authResult, string filter)
        {
            try
            {
                var minions = await _store.GetMinions(authResult.Org.Id, authResult.Policies, filter);
                var records = minions.SelectMany(minion => SystemReportHelper.ConvertMinionEntryToSoftwareReportEntry(minion, authResult.Policies))
                                     .ToList();

                return WriteData(records);
            }
            catch (System.Linq.Dynamic.Core.Exceptions.ParseException)
            {
                _logger.LogWarning("Get system software report - Parse Exception. Filter: " + filter);
                throw;
            }
        }

        /// <summary>
        /// Relays a store update to the dispatcher with the changed fields as strings. When the
        /// update carries the Connected or Disconnected state, a matching extra event is raised; no
        /// extra event is raised for any other state.
        /// </summary>
        private async Task HandleMinionUpdated(object source, MinionUpdatedEventArgs args)
        {
            var fields = GetStringUpdatedFields(args.UpdatedFields);
            await _systemsEventDispatcher.MinionUpdated(args.MinionId, args.OrgId, fields);
            if (args.NewConnectionState != null)
            {
                switch (args.NewConnectionState)
                {
                    case MinionState.Connected:
                        await _systemsEventDispatcher.MinionConnected(args.MinionId, args.OrgId);
                        break;

                    case MinionState.Disconnected:
                        await _systemsEventDispatcher.MinionDisconnected(args.MinionId, args.OrgId);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a property to the field name used in dispatched events; State maps to "connected".
        /// Values without a case return null.
        /// </summary>
        private string GetStringUpdatedField(UpdatableMinionProperty value)
        {
            switch (value)
            {
                case UpdatableMinionProperty.Feeds:
                    return "feeds";

                case UpdatableMinionProperty.Grains:
                    return "grains";

                case UpdatableMinionProperty.Status:
                    return "status";

                case UpdatableMinionProperty.Packages:
                    return "packages";

                case UpdatableMinionProperty.State:
                    return "connected";

                case UpdatableMinionProperty.SystemApi:
                    return "sysapi";

                default: // null
                    return null;
            }
        }

        /// <summary>
        /// Lazy iterator that skips properties mapped to null, so the dispatched field list holds
        /// only mapped names.
        /// </summary>
        private IEnumerable<string> GetStringUpdatedFields(IEnumerable<UpdatableMinionProperty> updatedFields)
        {
            foreach (var updatedField in updatedFields)
            {
                var field = GetStringUpdatedField(updatedField);
                if (field != null)
                {
                    yield return field;
                }
            }
        }

        /// <summary>
        /// Opens an SSH session with the given credentials only to read the minion id; the client
        /// is disposed when the method returns.
        /// </summary>
        public async Task<string> GetMinionId(MinionCredentials credentials)
        {
            using var minionRemoteExecutionClient = new MinionSshClient(credentials);
            await minionRemoteExecutionClient.Connect().ConfigureAwait(false);
            return await minionRemoteExecutionClient.GetMinionId().ConfigureAwait(false);
        }

        /// <summary>
        /// Registers a device reached over SSH. The workspace is validated before any connection,
        /// and the minion id is then read from the device so that the progress and success events
        /// can name it. Only SkylineBaseException failures raise RegistrationFailed, with the error
        /// code, request id and credentials, before being rethrown. Other exceptions propagate
        /// without that event.
        /// </summary>
        public async Task RegisterMinion(AuthResult authResult, string requestId, MinionCredentials credentials, string workspace, bool activate)
        {
            try
            {
                AuthorizationUtilities.ValidateWorkspace(authResult, workspace);
                var minionId = await GetMinionId(credentials).ConfigureAwait(false);
                await _systemsEventDispatcher.RegistrationProgress(minionId, 0, requestId, credentials);
                await RegisterOrResetMinion(authResult, credentials, workspace, activate, minionId).ConfigureAwait(false);
                await _systemsEventDispatcher.RegistrationSucceeded(minionId, requestId, 0);
            }
            catch (SkylineBaseException ex)
            {
                await _systemsEventDispatcher.RegistrationFailed(ex.ErrorCode, requestId, credentials);
                throw;
            }
        }

        /// <summary>
        /// Resets an existing minion or registers a new one. Staying in the same workspace needs
        /// Update permission, and moving needs Delete on the old resource plus Create in the new
        /// workspace. An existing minion that fails these checks is left alone without an
        /// exception, while a new minion without Create permission raises AuthorizationException.
        /// </summary>
        private async Task RegisterOrResetMinion(AuthResult authResult, MinionCredentials credentials, string workspace, bool activate, string minionId)
        {
            IEnumerable<ResourceId> existingMinions = await GetMinionsResourceIds(authResult.Org.Id, new List<string> { minionId });
            ResourceId existingMinion = existingMinions.FirstOrDefault();
            if (existingMinion != null)
            {
                if ((existingMinion.Workspace == workspace && HasPrivilegeToUpdateMinion(authResult, existingMinion))
                        || (existingMinion.Workspace != workspace && HasPrivilegeToRemoveMinion(authResult, existingMinion)
                            && HasPrivilegeToAddMinion(authResult, existingMinion.Resource, workspace)))
                {
                    await ResetMinionConnection(authResult.Org.Id, existingMinion, workspace, activate, credentials).ConfigureAwait(false);
                }
            }
            else
            {
                if (HasPrivilegeToAddMinion(authResult, minionId, workspace))
                {
                    await RegisterMinion(authResult.Org.Id, minionId, workspace, activate, credentials).ConfigureAwait(false);
                }
                else
                {
                    throw new AuthorizationException();
                }
            }
        }

        /// <summary>
        /// Create is checked against the minion as it would exist in the target workspace.
        /// </summary>
        private bool HasPrivilegeToAddMinion(AuthResult authResult, string minionId, string workspace)
        {
            return PolicyEvaluator.IsAllowed(new ResourceId(minionId, workspace), AuthorizationActions.ManagedSystem.Create, authResult.Policies);
        }

        private bool HasPrivilegeToRemoveMinion(AuthResult authResult, ResourceId minion)
        {
            return PolicyEvaluator.IsAllowed(minion, AuthorizationActions.ManagedSystem.Delete, authResult.Policies);
        }

        private bool HasPrivilegeToUpdateMinion(AuthResult authResult, ResourceId minion)
        {
            return PolicyEvaluator.IsAllowed(minion, AuthorizationActions.ManagedSystem.Update, authResult.Policies);
        }

        /// <summary>
        /// Changes the minion's workspace in the store only when it differs, marks the minion
        /// Disconnected with updateElseInsert false, and then deploys keys and configuration to the
        /// device again.
        /// </summary>
        private async Task ResetMinionConnection(string orgId, ResourceId minionResource, string workspace, bool activate, MinionCredentials credentials)
        {
            if (minionResource.Workspace != workspace)
            {
                await _store.UpdateMinionsMetadata(orgId, minionResource.Resource, null, null, null, workspace);
            }
            await _store.UpdateMinionConnectionState(orgId, minionResource.Resource, MinionState.Disconnected, DateTime.Now, updateElseInsert: false);
            await RegisterMinion(orgId, minionResource.Resource, activate, credentials).ConfigureAwait(false);
        }

        /// <summary>
        /// On the new-minion path the store entry is created first. Activation runs later with
        /// addMinionsIfNotFound false and would otherwise report the minion as not found.
        /// </summary>
        private async Task RegisterMinion(string orgId, string minionId, string workspace, bool activate, MinionCredentials credentials)
        {
            await InsertMinion(orgId, minionId, workspace);

            await RegisterMinion(orgId, minionId, activate, credentials);
        }

        private async Task RegisterMinion(string orgId, string minionId, bool activate, MinionCredentials credentials)
        {
            using (var minionRemoteExecutionClient = new MinionSshClient(credentials))
            {
                await minionRemoteExecutionClient.Connect().ConfigureAwait(false);
                // The minion is stopped before its keys and configuration are replaced. It is
                // started only after the files are written and the old master key and HTTP and
                // AMQP configurations are deleted.
                await minionRemoteExecutionClient.StopMinion().ConfigureAwait(false);
                // The Salt client generates the key pair for this organization and minion id; both
                // halves are then written to the device.
                var (publicKeyContents, privateKeyContents) = await _saltClient.GenerateApprovedKeys(orgId, minionId).ConfigureAwait(false);
                var masterConfContents = await GenerateMasterConf(orgId).ConfigureAwait(false);
                await minionRemoteExecutionClient.DeployKeys(privateKeyContents, publicKeyContents).ConfigureAwait(false);
                await minionRemoteExecutionClient.DeployMasterConf(masterConfContents).ConfigureAwait(false);
                await minionRemoteExecutionClient.DeleteMasterKey().ConfigureAwait(false);
                await minionRemoteExecutionClient.DeleteMasterHttpConfiguration().ConfigureAwait(false);
                await minionRemoteExecutionClient.DeleteMasterAmqpConfiguration().ConfigureAwait(false);
                await minionRemoteExecutionClient.StartMinion().ConfigureAwait(false);
            }

            // Activation reuses the license flow with addMinionsIfNotFound false. Any failed id,
            // including the all-failed case when the server license is missing, raises
            // MinionActivationException after the device has already been set up.
            var activationResult = await ActivateMinionsIfNeeded(orgId, activate, new List<string> { minionId });
            if (activationResult.FailedIds.Any())
            {
                throw new MinionActivationException();
            }
        }

        /// <summary>
        /// Creates a store entry in Disconnected state with no activation data, using local time
        /// for both timestamps.
        /// </summary>
        private async Task InsertMinion(string orgId, string minionId, string workspace)
        {
            var createdTimestamp = DateTime.Now;
            await _store.AddMinion(new MinionEntry
            {
                Id = minionId,
                Workspace = workspace,
                OrgId = orgId,
                CreatedTimestamp = createdTimestamp,
                LastUpdatedTimestamp = createdTimestamp,
                Connected = new MinionConnection
                {
                    Data = new MinionConnectionData
                    {
                        State = MinionState.Disconnected
                    }
                },
                Internals = new MinionInternalProperties()
            });
        }

        /// <summary>
        /// Builds minion configuration text that lists each master address, failover mode, the
        /// master fingerprint and retry_dns 0. For example, addresses nameA and nameB with
        /// fingerprint F give "master:\n- nameA\n- nameB\nmaster_type: failover\nmaster_finger:
        /// F\nretry_dns: 0".
        /// </summary>
        private async Task<string> GenerateMasterConf(string orgId)
        {
            var masterFinger = await _saltClient.GetSaltMasterFingerprint(orgId).ConfigureAwait(false);
            var masterAddresses = await GetMasterAddresses().ConfigureAwait(false);

            return "master:\n" + string.Join("\n", masterAddresses.Select(address => "- " + address))
                  + "\nmaster_type: failover\nmaster_finger: " + masterFinger + "\nretry_dns: 0";
        }

        /// <summary>
        /// Collects the host name, the name returned by resolving the local host, and the IPv4
        /// unicast addresses of each non-loopback adapter that is up. Duplicates are not removed,
        /// so one name can appear twice.
        /// </summary>
        private async Task<IEnumerable<string>> GetMasterAddresses()
        {
            var masterAddresses = new List<string>();
            var hostName = Dns.GetHostName();
            masterAddresses.Add(hostName);

            // Dns.GetHostEntryAsync with an empty string resolves the local host.
            var hostEntry = await Dns.GetHostEntryAsync(string.Empty).ConfigureAwait(false);
            masterAddresses.Add(hostEntry.HostName);

            var adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var adapter in adapters)
            {
                var ipProperties = adapter.GetIPProperties();
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && adapter.OperationalStatus == OperationalStatus.Up)
                {
                    masterAddresses.AddRange(ipProperties.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()));
                }
            }

            return masterAddresses;
        }

        /// <summary>
        /// Reads device information over SSH. Each of the three caught exceptions becomes a result
        /// with no info and its own error code, success uses code 0, and any other exception
        /// propagates.
        /// </summary>
        public async Task<MinionInfoResult> GetMinionInfo(MinionCredentials credentials)
        {
            try
            {
                using var minionRemoteExecutionClient = new MinionSshClient(credentials);
                await minionRemoteExecutionClient.Connect().ConfigureAwait(false);
                var minionInfo = await minionRemoteExecutionClient.GetMinionInfo(credentials).ConfigureAwait(false);

                return new MinionInfoResult(credentials, minionInfo, 0);
            }
            catch (ConnectionRefusedException)
            {
                return new MinionInfoResult(credentials, null, MinionRestartRequiredErrorCode);
            }
            catch (RemoteExecutionCommandException)
            {
                return new MinionInfoResult(credentials, null, ParseRemoteExecutionResultFailedErrorCode);
            }
            catch (JsonException)
            {
                return new MinionInfoResult(credentials, null, ParseJsonFailedErrorCode);
            }
        }

        public async Task<IEnumerable<MinionInfoResult>> GetMinionsInfo(IEnumerable<MinionCredentials> credentials)
        {
            // ToList starts every query before any is awaited. Task.WhenAll keeps the input order,
            // and an exception that escapes any single query faults the whole call.
            var tasks = credentials.Select(cred => GetMinionInfo(cred)).ToList();
            return await Task.WhenAll(tasks).ConfigureAwait(false);
        }

        #region MinionsMetadata

        /// <summary>
        /// Applies metadata to many systems, grouping requests whose SystemMetadata compares equal
        /// so each group is validated and written together. Each system in a group is still checked
        /// on its own, and only those that pass ValidateUpdateMinionsMetadata are updated. Problems
        /// found by those checks go into the result lists instead of being thrown.
        /// </summary>
        public async Task<UpdateSystemsMetadataResult> UpdateSystemsMetadata(AuthResult authResult,
                                                                             UpdateSystemsRequest updateSystemsRequest,
                                                                             string resourceUri)
        {
            // Null entries in the request are ignored.
            var systemsUpdateInformation = updateSystemsRequest.SystemsUpdateInformation.Where(item => item != null);

            var pillarUpdatedFailed = new List<string>();
            var systemsNotFound = new List<string>();
            var notAuthorizedSystems = new List<string>();
            var invalidWorkspace = new List<string>();
            var allInvalidProperties = new Dictionary<string, string>();
            var unknownWorkspaceResources = new List<ResourceId>();
            var disabledWorkspaceResources = new List<ResourceId>();

            // GroupBy uses the default equality of SystemMetadata, so systems share one store call
            // only when their metadata objects compare equal.
            var systemsGroupedByMetadata = systemsUpdateInformation
                .GroupBy(systemUpdateInformation => systemUpdateInformation.SystemMetadata,
                         systemUpdateInformation => systemUpdateInformation.SystemId);
            foreach (var systemsWithSameUpdateMetadata in systemsGroupedByMetadata)
            {
                var updateMetadata = systemsWithSameUpdateMetadata.Key;
                // Both values are tri-state: null means not requested, and an empty value means
                // requested but empty.
                var workspace = GetUpdatedWorkspace(updateMetadata);
                var properties = GetUpdatedProperties(updateMetadata);

                // An empty requested workspace is dropped, leaving validWorkspace null, and is
                // flagged invalid; the group's property update still goes ahead.
                GetValidWorkspace(workspace, out var validWorkspace, out var isValidWorkspace);
                GetValidProperties(properties, out var validProperties, out var invalidProperties);

                var authorizedSystemIds = new List<string>();

                foreach (var systemId in systemsWithSameUpdateMetadata)
                {
                    // Keywords and alias are passed as null, so only the properties and the
                    // workspace affect the permission checks.
                    UpdateMinionsMetadataResult result = await ValidateUpdateMinionsMetadata(authResult, systemId, null,
                                                                                        validProperties, null, validWorkspace);
                    if (result.IsSystemNotFound)
                    {
                        systemsNotFound.Add(systemId);
                    }
                    if (result.UnknownWorkspace != null)
                    {
                        unknownWorkspaceResources.Add(new ResourceId(systemId, result.UnknownWorkspace));
                    }
                    if (result.DisabledWorkspace != null)
                    {
                        disabledWorkspaceResources.Add(new ResourceId(systemId, result.DisabledWorkspace));
                    }
                    if (result.IsOperationUnauthorized)
                    {
                        notAuthorizedSystems.Add(systemId);
                    }
                    if (result.IsValid())
                    {
                        authorizedSystemIds.Add(systemId);
                    }
                }

                // One store call per group writes only the authorized ids. The ids it returns are
                // the ones actually updated, and only they get a credential refresh and events.
                var updatedSystems = await _store.UpdateMinionsMetadata(authResult.Org.Id, authorizedSystemIds, null, validProperties,
                                                                                 null, validWorkspace);

                if (updatedSystems.Any())
                {
                    if (validWorkspace != null)
                    {
                        // A workspace change posts an HTTP credential refresh job for the moved
                        // systems.
                        pillarUpdatedFailed.AddRange(await GenerateHttpCredentials(updatedSystems, validWorkspace, authResult.Org.Id));
                    }

                    foreach (string minionId in updatedSystems)
                    {

                        await _systemsEventDispatcher.SystemsMetadataUpdated(minionId, resourceUri, null, null,
                                                                             validProperties, validWorkspace);
                    }
                }

                if (!isValidWorkspace)
                {
                    // This adds the raw requested workspace, which at this point is null or empty.
                    invalidWorkspace.Add(updateMetadata.Workspace);
                }

                if (invalidProperties.Count > 0)
                {
                    // Merges this group's invalid properties into the total, keeping the first
                    // value seen for each key. For example, if group 1 reports {"": "a"} and group
                    // 2 reports {"": "b"}, the total keeps "a".
                    allInvalidProperties = allInvalidProperties.Concat(invalidProperties.Where(property => !allInvalidProperties.ContainsKey(property.Key)))
                    .ToDictionary(property => property.Key, property => property.Value);
                }
            }

            return new UpdateSystemsMetadataResult()
            {
                SystemsNotFound = systemsNotFound,
                NotAuthorizedSystems = notAuthorizedSystems,
                InvalidWorkspace = invalidWorkspace,
                InvalidProperties = allInvalidProperties,
                PillarUpdateFailed = pillarUpdatedFailed,
                UnknownWorkspaceSystems = unknownWorkspaceResources,
                DisabledWorkspaceSystems = disabledWorkspaceResources,
            };
        }

        /// <summary>
        /// Returns null when the workspace was not set; otherwise null becomes an empty string, so
        /// "" marks an explicit but empty request.
        /// </summary>
        private static string GetUpdatedWorkspace(SystemMetadata updateMetadata)
        {
            return updateMetadata.IsWorkspaceSet ? (updateMetadata.Workspace ?? string.Empty) : null;
        }

        /// <summary>
        /// Applies the same tri-state rule to a single-system patch.
        /// </summary>
        private static string GetUpdatedWorkspace(SystemPatchRequest updatePatch)
        {
            return updatePatch.IsWorkspaceSet ? (updatePatch.Workspace ?? string.Empty) : null;
        }

        /// <summary>
        /// Null means the properties were not set, and an explicit null becomes an empty
        /// dictionary.
        /// </summary>
        private static Dictionary<string, string> GetUpdatedProperties(SystemMetadata updateMetadata)
        {
            return updateMetadata.IsPropertiesSet ? (updateMetadata.Properties ?? new Dictionary<string, string>()) : null;
        }

        private static Dictionary<string, string> GetUpdatedProperties(SystemPatchRequest updatePatch)
        {
            return updatePatch.IsPropertiesSet ? (updatePatch.Properties ?? new Dictionary<string, string>()) : null;
        }

        /// <summary>
        /// For example, null stays valid and means no workspace change, "" becomes null and is
        /// flagged invalid, and any other value passes through unchanged.
        /// </summary>
        private void GetValidWorkspace(string workspace, out string validWorkspace, out bool isValidWorkspace)
        {
            isValidWorkspace = true;
            validWorkspace = workspace;
            if (string.IsNullOrEmpty(workspace))
            {
                validWorkspace = null;
                if (workspace?.Length == 0)
                {
                    isValidWorkspace = false;
                }
            }
        }

        /// <summary>
        /// Posts one refresh job for all the given minions using
        /// RefreshMinionsHttpCredentialsJobMethod, and posts nothing for an empty list. The
        /// returned sequence is always empty.
        /// </summary>
        private async Task<IEnumerable<string>> GenerateHttpCredentials(IEnumerable<string> minionIds, string workspace, string orgId)
        {
            if (minionIds.Any())
            {
                var refreshCredentialsJob = JobsHelpers.CreateRefreshJob(orgId, minionIds.ToList(), RefreshMinionsHttpCredentialsJobMethod);
                await _jobsFacade.PostJob(refreshCredentialsJob);
            }

            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// The comparison is ordinal, so workspace ids that differ only in case count as a change.
        /// minionWorkspace must not be null; ValidateUpdateMinionsMetadata ensures this by
        /// returning earlier.
        /// </summary>
        private bool HaveToChangeWorkspace(string newWorkspace, string minionWorkspace)
        {
            return newWorkspace != null && !minionWorkspace.Equals(newWorkspace, StringComparison.Ordinal);
        }

        /// <summary>
        /// Unregisters the minions the caller may delete. Connected ones are sent an unregister
        /// job. Disconnected ones, or all of them when force is set, have their data removed at
        /// once. RemovedSystems lists every authorized minion, whether removed now or only included
        /// in the job, and NotFoundSystems lists the requested ids with no store entry.
        /// </summary>
        public async Task<UnregisterMinionsResult> UnregisterMinions(AuthResult authResult, IEnumerable<string> minionIds, bool force)
        {
            IEnumerable<ResourceId> existingMinions = await _store.GetMinionsResourceIds(authResult.Org.Id, minionIds);
            var resourcesValidationResult = AuthorizationUtilities.ValidateResourcesWorkspace(authResult, existingMinions);
            var (minionsToBeRemoved, unauthorizedMinions) = GetAuthorizedMinions(authResult, resourcesValidationResult.ValidResources,
                                                                      AuthorizationActions.ManagedSystem.Delete);

            IEnumerable<string> connectedMinionsToBeRemoved = await _store.GetConnectedMinionsIdsInList(authResult.Org.Id, minionsToBeRemoved);
            // The job is posted before any immediate removal, so with force the job still targets
            // connected minions whose records are removed right after.
            var jid = await GracefullyUnregisterMinions(authResult.Org.Id, connectedMinionsToBeRemoved, force);
            await RemoveMinionsImmediatelyIfNeeded(authResult.Org.Id, force, minionsToBeRemoved, connectedMinionsToBeRemoved);
            _systemsEventDispatcher.UnregistrationCompleted(minionsToBeRemoved);

            return new UnregisterMinionsResult()
            {
                JobId = jid,
                RemovedSystems = minionsToBeRemoved.ToList(),
                NotFoundSystems = minionIds.Except(existingMinions.Select(item => item.Resource)).ToList(),
                NotAuthorizedSystems = unauthorizedMinions.ToList(),
                WorkspaceDisabledSystems = resourcesValidationResult.ResourcesWithDisabledWorkspace.ToList(),
            };
        }

        /// <summary>
        /// Removal order is related data through MinionsHelper, then the jobs for those minions,
        /// then the minion records. For example, with force false, ids {m1, m2} and connected {m2},
        /// only m1 is removed here.
        /// </summary>
        private async Task RemoveMinionsImmediatelyIfNeeded(string orgId, bool force, IEnumerable<string> allMinionIds, IEnumerable<string> connectedMinionIds)
        {
            var toRemove = force ? allMinionIds : allMinionIds.Except(connectedMinionIds);
            if (toRemove.Any())
            {
                await MinionsHelper.RemoveMinionsData(orgId, toRemove,
                    this._store, this._licenseManager,
                    this._minionHttpCredentialsGenerator, this._saltClient);
                await _jobsFacade.RemoveJobs(orgId, toRemove);
                await _store.RemoveMinions(orgId, toRemove);
            }
        }

        /// <summary>
        /// Returns the id of the posted unregister job, or null when no minion is connected; this
        /// becomes JobId in the result.
        /// </summary>
        private async Task<string> GracefullyUnregisterMinions(string orgId, IEnumerable<string> minionIds, bool force)
        {
            if (minionIds.Any())
            {
                return await _jobsFacade.PostUnregisterJob(orgId, minionIds.ToList(), force);
            }

            return null;
        }

        /// <summary>
        /// Splits the resources by the given privilege and keeps only the minion id on each side.
        /// </summary>
        private static (IEnumerable<string> authorized, IEnumerable<string> unauthorized) GetAuthorizedMinions(AuthResult authResult,
            IEnumerable<ResourceId> minionIds, string privilege)
        {
            var validationResult = PolicyEvaluator.SplitResources(minionIds, privilege, authResult.Policies);
            return (validationResult.AuthorizedResourceIds.Select(resource => resource.Resource),
                    validationResult.UnauthorizedResourceIds.Select(resource => resource.Resource));
        }

        /// <summary>
        /// Activates minions with authorization checks. Null or empty ids are removed and reported
        /// as not found, and the Except also removes duplicates. Existing minions need a valid
        /// workspace and Update permission. Ids missing from the store are added to the authorized
        /// ones, so the license flow either creates them (addMinionsIfNotFound) or reports them as
        /// not found. A missing server license raises InvalidOperationException, which is not
        /// caught on this path.
        /// </summary>
        public async Task<ActivateMinionsResult> ActivateMinions(AuthResult authResult, IEnumerable<string> minionIds, bool addMinionsIfNotFound)
        {
            var invalidMinions = minionIds.Where(minion => string.IsNullOrEmpty(minion));
            minionIds = minionIds.Except(invalidMinions);
            IEnumerable<ResourceId> minionResources = await _store.GetMinionsResourceIds(authResult.Org.Id, minionIds);

            // Deferred; evaluated when concatenated below, against the resources fetched above.
            IEnumerable<string> notFoundIds = minionIds.Except(minionResources.Select(item => item.Resource));

            var resourcesValidationResult = AuthorizationUtilities.ValidateResourcesWorkspace(authResult, minionResources);
            var result = PolicyEvaluator.SplitResources(resourcesValidationResult.ValidResources.Select(item =>
                        new ResourceId(item.Resource, item.Workspace)), AuthorizationActions.ManagedSystem.Update, authResult.Policies);
            IEnumerable<string> authorizedMinions = result.AuthorizedResourceIds.Select(resource => resource.Resource);
            IEnumerable<string> notAuthorizedMinions = result.UnauthorizedResourceIds.Select(resource => resource.Resource);

            var activateResult = await ActivateMinions(authResult.Org.Id, authorizedMinions.Concat(notFoundIds), addMinionsIfNotFound);
            return new ActivateMinionsResult()
            {
                NotFoundIds = activateResult.NotFoundIds.Concat(invalidMinions),
                FailedIds = activateResult.FailedIds,
                NotAuthorizedIds = notAuthorizedMinions,
                UnknownWorkspaceSystems = resourcesValidationResult.ResourcesWithUnknownWorkspace,
                DisabledWorkspaceSystems = resourcesValidationResult.ResourcesWithDisabledWorkspace,
            };
        }

        /// <summary>
        /// Updates one system's keywords, properties, alias and workspace. Each is tri-state: null
        /// when not set, and empty when explicitly emptied. Permission checks run first, and a
        /// failed check is returned as the result. Invalid entries are then filtered out and
        /// reported without blocking the valid ones.
        /// </summary>
        public async Task<UpdateMinionsMetadataResult> UpdateMinionsMetadata(AuthResult authResult, SystemPatchRequest systemPatchRequest, string resourceUri, string minionId)
        {
            // An explicit null becomes an empty list, which still counts as a request; keywords
            // that were not set stay null.
            var keywords = systemPatchRequest.IsKeywordsSet ? (systemPatchRequest.Keywords ?? new List<string>()) : null;
            var properties = GetUpdatedProperties(systemPatchRequest);
            var alias = systemPatchRequest.IsAliasSet ? (systemPatchRequest.Alias ?? string.Empty) : null;
            var workspace = GetUpdatedWorkspace(systemPatchRequest);

            var validationResult = await ValidateUpdateMinionsMetadata(authResult, minionId, keywords, properties, alias, workspace);
            if (!validationResult.IsValid())
            {
                return validationResult;
            }

            var invalidKeywords = new List<string>();
            var invalidProperties = new Dictionary<string, string>();
            var pillarUpdatedFailed = false;
            GetValidKeywords(keywords, out List<string> validKeywords, out invalidKeywords);
            GetValidProperties(properties, out Dictionary<string, string> validProperties, out invalidProperties);
            // An empty alias is dropped and flagged invalid, while a null alias means no alias
            // change.
            GetValidAlias(alias, out var validAlias, out var isValidAlias);

            // The workspace is passed as requested, without going through GetValidWorkspace. The
            // store returns whether it updated the minion.
            var didUpdate = await _store.UpdateMinionsMetadata(authResult.Org.Id, minionId, validKeywords, validProperties, validAlias, workspace);
            var anyUpdatesToDo = HaveToDoUpdate(validKeywords, validProperties, validAlias) || workspace != null;

            // If the store updated nothing although something was requested, the result reports
            // IsSystemNotFound.
            if (!didUpdate && anyUpdatesToDo)
            {
                return new UpdateMinionsMetadataResult { IsSystemNotFound = true };
            }

            if (didUpdate)
            {
                if (workspace != null)
                {
                    var faileMinionsIds = await GenerateHttpCredentials(new[] { minionId }, workspace, authResult.Org.Id);
                    if (faileMinionsIds.Any())
                    {
                        pillarUpdatedFailed = true;
                    }
                }

                await _systemsEventDispatcher.SystemsMetadataUpdated(minionId, resourceUri, validAlias, validKeywords, validProperties, workspace);
            }

            return new UpdateMinionsMetadataResult
            {
                InvalidKeywords = invalidKeywords,
                InvalidProperties = invalidProperties,
                IsValidAlias = isValidAlias,
                PillarUpdateFailed = pillarUpdatedFailed
            };
        }

        /// <summary>
        /// Checks whether the caller may make the requested changes to one minion and returns a
        /// result flagging the first problem found. A missing workspace record means the system is
        /// not found. Keyword, property or alias changes need Update permission on the current
        /// resource; a caller who lacks it and also lacks ReadMetadata gets not found instead of
        /// unauthorized.
        /// </summary>
        private async Task<UpdateMinionsMetadataResult> ValidateUpdateMinionsMetadata(AuthResult authResult, string minionId, IEnumerable<string> keywords, Dictionary<string, string> properties,
                                                                   string alias, string workspace)
        {
            var policies = authResult.Policies;
            var workspaces = await _store.GetWorkspaceForMinions(authResult.Org.Id, new[] { minionId });
            var minionWorkspace = workspaces.FirstOrDefault()?.Workspace;
            if (minionWorkspace == null)
            {
                return new UpdateMinionsMetadataResult { IsSystemNotFound = true };
            }

            var resourceForMinionBefore = new ResourceId(minionId, minionWorkspace);
            if (HaveToDoUpdate(keywords, properties, alias))
            {
                // This validation of the current workspace is not caught here, so its exceptions
                // propagate to the caller.
                AuthorizationUtilities.ValidateWorkspace(authResult, minionWorkspace);
                if (!PolicyEvaluator.IsAllowed(resourceForMinionBefore, AuthorizationActions.ManagedSystem.Update, policies))
                {
                    if (!PolicyEvaluator.IsAllowed(resourceForMinionBefore, AuthorizationActions.ManagedSystem.ReadMetadata, policies))
                    {
                        return new UpdateMinionsMetadataResult { IsSystemNotFound = true };
                    }

                    return new UpdateMinionsMetadataResult { IsOperationUnauthorized = true };
                }
            }

            // A workspace move first validates the target, mapping unknown and disabled workspaces
            // to result fields. It then needs Delete permission on the current resource and Create
            // permission in the target workspace.
            if (HaveToChangeWorkspace(workspace, minionWorkspace))
            {
                try
                {
                    AuthorizationUtilities.ValidateWorkspace(authResult, workspace);
                }
                catch (UnknownWorkspaceException ex)
                {
                    return new UpdateMinionsMetadataResult { UnknownWorkspace = ex.Workspace };
                }
                catch (WorkspaceDisabledException ex)
                {
                    return new UpdateMinionsMetadataResult { DisabledWorkspace = ex.Workspace };
                }

                var resourceForMinionAfter = new ResourceId(minionId, workspace);
                if (!PolicyEvaluator.IsAllowed(resourceForMinionBefore, AuthorizationActions.ManagedSystem.Delete, policies) ||
                    !PolicyEvaluator.IsAllowed(resourceForMinionAfter, AuthorizationActions.ManagedSystem.Create, policies))
                {
                    if (!PolicyEvaluator.IsAllowed(resourceForMinionBefore, AuthorizationActions.ManagedSystem.ReadMetadata, policies))
                    {
                        return new UpdateMinionsMetadataResult { IsSystemNotFound = true };
                    }

                    return new UpdateMinionsMetadataResult { IsOperationUnauthorized = true };
                }
            }

            return new UpdateMinionsMetadataResult();
        }

        /// <summary>
        /// True when any of keywords, properties or alias was requested; the workspace is checked
        /// separately.
        /// </summary>
        private bool HaveToDoUpdate(IEnumerable<string> keywords, Dictionary<string, string> properties, string alias)
        {
            return (keywords != null || properties != null || alias != null);
        }

        /// <summary>
        /// Null input means not requested, so validKeywords stays null. Otherwise null or empty
        /// keywords go to invalidKeywords. For example, [a, "", b] gives valid [a, b] and invalid
        /// [""].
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
                    continue;
                }
                validKeywords.Add(keyword);
            }
        }

        /// <summary>
        /// Pairs with an empty key or a null value are invalid; null input leaves validProperties
        /// null.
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
                if (string.IsNullOrEmpty(pair.Key) || pair.Value == null)
                {
                    invalidProperties.Add(pair.Key, pair.Value);
                    continue;
                }
                validProperties.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Applies the same rule as GetValidWorkspace to the alias.
        /// </summary>
        private void GetValidAlias(string alias, out string validAlias, out bool isValidAlias)
        {
            isValidAlias = true;
            validAlias = alias;
            if (string.IsNullOrEmpty(alias))
            {
                validAlias = null;
                if (alias?.Length == 0)
                {
                    isValidAlias = false;
                }
            }
        }

        #endregion MinionsMetadata

        /// <summary>
        /// Counts the minions with the given ids, passing the caller's organization and policies to
        /// the store.
        /// </summary>
        public Task<long> GetMinionsWithIdCount(AuthResult authResult, IEnumerable<string> minionIds)
        {
            return _store.GetMinionsCountWithId(authResult.Org.Id, authResult.Policies, minionIds);
        }
    }
}
