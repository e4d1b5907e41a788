/*
 * Turns systems-management operations into request messages, sends each one with the context's
 * AmqpServiceCommunicator.PublishRequest under a fixed timeout, and converts each reply into a
 * model object. Every public method follows the same path: optional trace logging of its inputs, a
 * check of its collection arguments where it takes any (throwing InvalidArgumentException),
 * publishing, turning a null reply into SkylineBaseException, and then conversion. Two methods
 * read their reply body as UTF-8 JSON through Newtonsoft. The only shared state is the context,
 * logger and trace point set by the constructor, so calls do not depend on each other or on call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.Skyline.Salt.Core.Sms
{
    /// <summary>
    /// SMS facade is an implementation of internal <see cref="ISmsFacade"/> service interface
    /// which utilizes SaltClient messages.
    /// </summary>
    public class SmsFacade : ISmsFacade
    {
        /// <summary>
        /// Timeout passed to PublishRequest for every request except the feed configure-and-update
        /// call, which uses the next value, twelve times as large (360000 / 30000 = 12).
        /// </summary>
        private const int SmsDefaultTimeout = 30000;
        private const int ConfigureAndUpdateFeedTimeout = 360000;
        /// <summary>
        /// Assigned only in the constructor; the logger and trace point come from the context.
        /// </summary>
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly ISaltClientContext _context;

        /// <summary>
        /// The context must be non-null and must carry a logger, because the constructor
        /// dereferences both right away to create the "SmsFacade" trace point.
        /// </summary>
        public SmsFacade(ISaltClientContext context)
        {
            _context = context;

            _logger = context.Logger;
            _tracePoint = _logger.MakeTracePoint("SmsFacade");
        }

        /// <summary>
        /// Get the discovered systems.
        /// </summary>
        /// <exception cref="SkylineBaseException">Thrown when no response is received.</exception>
        public DiscoveredSystemsResponseModel GetDiscoveredSystems()
        {
            // Checking IsEnabled first means no trace message is built or logged when tracing is
            // off.
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get Discovered Systems");
            }

            // The catch blocks only log and rethrow, so callers still get the original exception.
            // Exceptions of other types pass through without being logged here.
            try
            {
                var request = new SystemsManagementGetDiscoveredSystemsRequest();
                var response = _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

                if (response == null)
                {
                    // A null reply means no response arrived. It is thrown inside the try, so the
                    // catch below logs it before it is rethrown.
                    throw new SkylineBaseException();
                }

                // The reply is first read as the discovered-systems response message and then
                // mapped to the result model.
                var returnValue = response.ToSystemsManagementGetDiscoveredSystemsResponse().ToRegisterMinionResultModel();

                return returnValue;
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Get Discovered Systems - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Get Discovered Systems - Skyline Exception.");
                throw;
            }
        }

        /// <summary>
        /// Returns only the PendingCount from the summary reply and drops the rest of the message.
        /// </summary>
        public int GetPendingMinionsSummary()
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get Pending Minions Summary");
            }

            try
            {
                var request = new SystemsManagementGetPendingMinionsSummaryRequest();
                var response = _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

                if (response == null)
                {
                    throw new SkylineBaseException();
                }

                return response.ToSystemsManagementGetPendingMinionsSummaryResponse().PendingCount;
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Get Pending Minions Summary - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Get Pending Minions Summary - Skyline Exception.");
                throw;
            }
        }

        public SystemInfoResponseModel GetSystemsInfo(IEnumerable<SystemCredentialsModel> registerMinionData)
        {
            if (_tracePoint.IsEnabled)
            {
                // Null entries are shown as "null", so tracing cannot throw on bad input. Tracing
                // runs before validation, so rejected input still appears in the trace.
                var hostname =
                    registerMinionData == null
                        ? "null"
                        : string.Join(",", registerMinionData.Select(minion => minion == null ? "null" : minion.Hostname));
                _logger.Log(_tracePoint, "Get System Info hostname: {0}", hostname);
            }

            // Every entry needs a hostname or an IP address. For example, Hostname "" with
            // IpAddress null is rejected, while Hostname null with an IpAddress set is accepted.
            // An empty collection passes this check and is sent as an empty list. The throw is
            // outside the try, so it is logged only by the line above.
            if (registerMinionData == null ||
                registerMinionData.Any(minion => minion == null || (string.IsNullOrEmpty(minion.Hostname) && string.IsNullOrEmpty(minion.IpAddress))))
            {
                _logger.Error("Get System Info, invalid System Credentials. Null or contain null, or missing minion info: hostname and ip address.");
                throw new InvalidArgumentException();
            }

            try
            {
                // Each credential model is mapped to the message's minion data with
                // SmsConversionHelper before the request is built.
                var request = new SystemsManagementGetSystemInfoRequest(
                    registerMinionData
                        .ToList()
                        .ConvertAll(SmsConversionHelper.ToRegisterMinionData));
                var response = _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

                if (response == null)
                {
                    throw new SkylineBaseException();
                }

                return response.ToSystemsManagementGetSystemInfoResponse().ToSystemInfoResponseModel();
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Get System Info hostname - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Get System Info hostname - Skyline Exception.");
                throw;
            }
        }

        public SystemsKeysResponseModel GetSystemsKeys()
        {
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Get Systems Keys");
            }

            // Declared outside the try so the JSON catch can log the raw text that failed to
            // parse. It stays null if the failure happens before the body is decoded.
            string response = null;
            try
            {
                var request = new SystemsManagementGetMinionKeysRequest();
                var message = _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

                if (message == null)
                {
                    throw new SkylineBaseException();
                }

                var getMinionKeys = message.ToSystemsManagementGetMinionKeysResponse();
                // The whole reply body is decoded as UTF-8 text and then deserialized as JSON into
                // the keys model.
                response = Encoding.UTF8.GetString(getMinionKeys.Body, 0, getMinionKeys.Body.Length);
                // Only JsonReaderException gets the raw-text log entry; other Newtonsoft exception
                // types do not match that catch.
                return JsonConvert.DeserializeObject<SystemsKeysResponseModel>(response);
            }
            catch (JsonReaderException e)
            {
                _logger.Error("Get Systems Keys - Could not deserialize salt-key response: {0}.\nException caught: {1}", response, e);
                throw;
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Get Systems Keys - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Get Systems Keys - Skyline Exception.");
                throw;
            }
        }

        /// <summary>
        /// Has no try block, so exceptions from PublishRequest or from the conversion reach the
        /// caller without being logged here.
        /// </summary>
        public void ConfigureAndUpdateMultipleFeeds(List<NIFeed> feeds)
        {
            if (_tracePoint.IsEnabled)
            {
                // The cast to object gives both branches of the conditional a common type, because
                // Uri is not a string. string.Join then calls ToString on each element.
                var feedsString =
                    feeds == null
                        ? "null"
                        : string.Join(",", feeds.Select(feed => feed == null ? "null" : (object)feed.Uri));
                _logger.Log(_tracePoint, "Configure And Update Multiple Feeds: {0}", feedsString);
            }

            // Only a null list or a null entry is rejected. An empty list is sent as is.
            if (feeds == null ||
                feeds.Any(feed => feed == null))
            {
                _logger.Error("Configure And Update Multiple Feeds, invalid feeds. Null or contain null.");
                throw new InvalidArgumentException();
            }

            // Uses the longer timeout, unlike every other request in this class.
            var request = new SystemsManagementConfigureAndUpdateMultipleFeedsRequest(feeds);
            var response =
                _context.AmqpServiceCommunicator.PublishRequest(request, ConfigureAndUpdateFeedTimeout);

            if (response == null)
            {
                _logger.Error("Configure And Update Multiple Feeds - Skyline Base Exception.");
                throw new SkylineBaseException();
            }

            response.ToSystemsManagementConfigureAndUpdateMultipleFeedsResponse();
        }

        /// <summary>
        /// Minion package request allows the user to request a package or feed update.
        /// </summary>
        /// <exception cref="SkylineBaseException">Thrown when no response is received.</exception>
        public PackageResponseModel MinionPackageRequest(bool returnDuplicates, List<MinionPackageRequestData> feedInfo)
        {
            if (_tracePoint.IsEnabled)
            {
                // URIs within one entry are joined with ';' and entries with ','. For example,
                // entries with URIs [a, b] and [c] trace as "a;b,c". A null entry or null FeedUris
                // shows as "null".
                var feedsString =
                    feedInfo == null
                        ? "null"
                        : string.Join(",", feedInfo.Select(feed => feed == null || feed.FeedUris == null ? "null" : string.Join(";", feed.FeedUris)));
                _logger.Log(_tracePoint, "Minion Package Request Feeds: {0}", feedsString);
            }

            // An entry whose FeedUris is null passes this check; only null entries are rejected.
            if (feedInfo == null ||
                feedInfo.Any(feed => feed == null))
            {
                _logger.Error("Minion Package Request Feeds, invalid request. Null or contain null.");
                throw new InvalidArgumentException();
            }
            // returnDuplicates is passed unchanged to the request message.
            var request = new SystemsManagementMinionPackageRequest(returnDuplicates, feedInfo);
            var response =
                _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

            if (response == null)
            {
                _logger.Error("Minion Package Request Feeds - Skyline Base Exception.");
                throw new SkylineBaseException();
            }
            var actionResponse = response.ToSystemsManagementMinionPackageResponse();
            // The reply body is decoded as UTF-8 JSON. There is no catch, so parse errors reach
            // the caller unlogged.
            return JsonConvert.DeserializeObject<PackageResponseModel>(
                Encoding.UTF8.GetString(actionResponse.Body, 0, actionResponse.Body.Length));
        }

        /// <summary>
        /// Manages keys by issuing the desired action with the desired keys specified in the MinionKeyActionModel.
        /// </summary>
        /// <exception cref="SkylinePartialSuccessException{TItem,TResult}">Thrown when some key actions fail.</exception>
        /// <exception cref="SkylineBaseException">Thrown when no response is received.</exception>
        public MinionKeyActionResponseModel ManageKeysRequest(IEnumerable<MinionKeyActionRequestModel> keyActions, bool isAsync)
        {
            if (_tracePoint.IsEnabled)
            {
                var keysString =
                    keyActions == null
                        ? "null"
                        : string.Join(",", keyActions.Select(action => action == null ? "null" : (object)action.Key));
                // Only each action's Key is traced, not its action type.
                _logger.Log(_tracePoint, "Manage Keys Request of keys: {0}", keysString);
            }

            // As in the other methods, an empty sequence passes validation and is sent as an empty
            // list.
            if (keyActions == null ||
                keyActions.Any(key => key == null))
            {
                _logger.Error("Manage Keys Request, invalid request. Null or contain null.");
                throw new InvalidArgumentException();
            }

            try
            {
                // Each request model is converted with
                // SmsConversionHelper.ToMinionKeyActionResponseModel. isAsync is passed through
                // unchanged.
                var request = new SystemsManagementMinionKeyActionRequest(
                        keyActions.ToList().ConvertAll(SmsConversionHelper.ToMinionKeyActionResponseModel),
                        isAsync);
                var response =
                    _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);

                if (response == null)
                {
                    throw new SkylineBaseException();
                }

                var actionResponse = response.ToSystemsManagementMinionKeyActionResponse();
                var result = actionResponse.ToMinionKeyActionResponseModel();

                // Minion key actions here just need to have succeeded in the ACTIVATE_ACCEPT or ACCEPT action.
                // Group id's by success/failure for the ACTIVATE_ACCEPT and ACCEPT action.
                var acceptGroup = keyActions.Where(action => action.Action == "ACTIVATE_ACCEPT" || action.Action == "ACCEPT")
                    .Select(action => action.Id);
                // Failures are taken from the reply's per-item results: entries with a non-success
                // StatusCode whose action is ACCEPT or ACTIVATE_ACCEPT.
                var acceptErr = result.Where(action => action.StatusCode != (int)SystemConfiguration.ErrorCode.Success
                    && (action.Action == "ACTIVATE_ACCEPT" || action.Action == "ACCEPT")).Select(action => action.Id);
                // Except yields the distinct requested ids minus the failed ones. Ids that are
                // missing from the reply therefore count as succeeded. For example, requests
                // ACCEPT 1, ACCEPT 2 and ACTIVATE_ACCEPT 3, with id 2 reported as failed, give
                // accept successes {1, 3} and activate successes {3}.
                var acceptSucceeds = acceptGroup.Except(acceptErr);

                // The same subtraction as above, limited to ACTIVATE_ACCEPT, so these ids are a
                // subset of the accept successes.
                var activateAcceptGroup = keyActions.Where(action => action.Action == "ACTIVATE_ACCEPT")
                    .Select(action => action.Id);
                var activateAcceptErr = result.Where(action =>
                    action.StatusCode != (int)SystemConfiguration.ErrorCode.Success && action.Action == "ACTIVATE_ACCEPT")
                    .Select(action => action.Id);
                // These LINQ queries are deferred. They enumerate keyActions and result again each
                // time the model's id sequences are read.
                var activateAcceptSucceeds = activateAcceptGroup.Except(activateAcceptErr);

                var responseModel = new MinionKeyActionResponseModel
                {
                    StatusCode = actionResponse.StatusCode,
                    AcceptSucceededIds = acceptSucceeds,
                    ActivateAcceptSucceededIds = activateAcceptSucceeds
                };

                // The overall reply status decides the outcome. On non-success, the caller gets
                // the response model only inside the exception, together with the failed per-item
                // results.
                if (actionResponse.StatusCode != (int)SystemConfiguration.ErrorCode.Success)
                {
                    _logger.Error("Manage Keys Request of keys - Partial Success.");
                    throw new SkylinePartialSuccessException
                        <MinionKeyActionResultModel, MinionKeyActionResponseModel>(
                        result.Where(action => action.StatusCode != (int)SystemConfiguration.ErrorCode.Success),
                        new List<MinionKeyActionResponseModel> {responseModel});
                }
                // Reached only when the overall status is success. Individual items can still have
                // failed statuses, and those ids are left out of the succeeded id lists.
                return responseModel;
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Manage Keys Request of keys - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Manage Keys Request of keys - Skyline Exception.");
                throw;
            }
        }

        public RegisterMinionResponseModel RegisterMinions(IEnumerable<SystemCredentialsModel> minions, bool activate)
        {
            if (_tracePoint.IsEnabled)
            {
                var hostname = minions == null
                    ? "null"
                    : string.Join(",", minions.Select(minion => minion == null ? "null" : minion.Hostname));
                _logger.Log(_tracePoint, "Register minions - hostname: {0}", hostname);
            }

            // Same rule as in GetSystemsInfo: every minion needs a hostname or an IP address, and
            // an empty sequence is allowed.
            if (minions == null ||
                minions.Any(minion => minion == null || (string.IsNullOrEmpty(minion.Hostname) && string.IsNullOrEmpty(minion.IpAddress))))
            {
                _logger.Error("Register Minions, invalid System Credentials. Null or contain null.");
                throw new InvalidArgumentException();
            }

            try
            {
                // activate is passed unchanged to the registration message.
                var request = new SystemsManagementRegisterMinionRequest(
                        minions
                            .ToList()
                            .ConvertAll(SmsConversionHelper.ToRegisterMinionData), activate, null);
                var response = _context.AmqpServiceCommunicator.PublishRequest(request, SmsDefaultTimeout);
                if (response == null)
                {
                    throw new SkylineBaseException();
                }

                // The reply is read as the registration response message and then mapped to the
                // result model.
                return response.ToSystemsManagementRegisterMinionResponse().ToRegisterMinionResponseModel();
            }
            catch (SkylineBaseException)
            {
                _logger.Error("Register minions - Skyline Base Exception.");
                throw;
            }
            catch (SkylineException)
            {
                _logger.Error("Register minions - Skyline Exception.");
                throw;
            }
        }
    }
}
