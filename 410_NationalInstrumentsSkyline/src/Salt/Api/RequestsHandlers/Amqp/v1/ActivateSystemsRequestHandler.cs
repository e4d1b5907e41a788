/*
 * Turns an activate-systems request into a response by validating the server license, refreshing
 * minion license status and then activating the requested minions through the minions facade. The
 * revision string returned by license validation feeds UpdateMinionsLicensesStatus, and the etag
 * that call returns feeds ActivateMinions, so the three calls must run in that order. Success
 * yields a response with a null error entry. Known failures are turned into error entries instead
 * of being thrown, and any other exception leaves the handler uncaught.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.Salt.SaltMessages;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    [ExcludeFromCodeCoverage]
    internal static class ActivateSystemsRequestHandler
    {
        internal static SaltActivateSystemsResponse Handle(
          SaltActivateSystemsRequest request,
          IMinionsFacade facade,
          IAmqpServiceCommunicator communicator,
          ITraceLogger TraceLogger)
        {
            // An empty id list is rejected before any license or facade call, and it is the only
            // case that is also written to the trace log.
            if (request.RequestData.Ids.Count == 0)
            {
                TraceLogger.Error(SaltServiceErrorCodes.InvalidArgument.Message);
                return new SaltActivateSystemsResponse(
                  (IRoutingSource)request,
                  ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument), (string)null, (string)null));
            }

            try
            {
                string pkgRevision = LicenseManager.ValidateServerLicenseVersion(communicator);
                string minionEntryEtag = facade.UpdateMinionsLicensesStatus(pkgRevision);
                // The Force flag is passed through unchanged, and the handler does not interpret
                // it.
                facade.ActivateMinions(minionEntryEtag, request.RequestData.Ids, request.RequestData.Force);
                return new SaltActivateSystemsResponse((IRoutingSource)request, (ErrorEntry)null);
            }
            catch (SkylinePartialSuccessException<ActivateMinionsResult> ex)
            {
                // Only the first result in the exception is read, so ids in any later results are
                // not reported.
                ActivateMinionsResult activateMinionsResult = ex.ErrorEntries.First<ActivateMinionsResult>();
                ErrorEntry parentErrorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred), (string)null, (string)null);
                // Not-found ids are listed before failed ids, each as an inner error whose
                // resource type is "Minion" and whose resource id is the minion id. For example,
                // NotFoundIds ["a"] and FailedIds ["b"] yield two inner errors in that order.
                foreach (string id in activateMinionsResult.NotFoundIds)
                    parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemNotFound, id), "Minion", id));
                foreach (string id in activateMinionsResult.FailedIds)
                    parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemActivationFailed, id), "Minion", id));
                return new SaltActivateSystemsResponse((IRoutingSource)request, parentErrorEntry);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from any of the three calls is reported as
                // ServerNotActivated.
                return new SaltActivateSystemsResponse((IRoutingSource)request, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.ServerNotActivated), (string)null, (string)null));
            }
            catch (InvalidArgumentException)
            {
                return new SaltActivateSystemsResponse((IRoutingSource)request, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument), (string)null, (string)null));
            }
        }
    }
}
