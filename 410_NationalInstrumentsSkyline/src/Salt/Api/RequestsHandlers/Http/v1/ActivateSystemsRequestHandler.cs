/*
 * Activates a list of systems over HTTP. The steps run in a fixed order: check the licensing
 * server version, start a license-status update that returns a job ID, then activate the minions
 * under that job. Full success and complete failures are sent on the request directly, and the
 * method returns null. A partial failure is not sent here; it comes back as a
 * PartialSuccessResponse listing each not-found or failed system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class ActivateSystemsRequestHandler
    {
        //Handles Patch request for the /v1/systems/activate url
        internal static PartialSuccessResponse Handle(IHttpRequest request, List<string> systems,
            IMinionsFacade facade, IAmqpServiceCommunicator communicator)
        {
            /* empty list activation is not supported */
            if (systems.Count == 0)
            {
                // The error response is sent directly and null is returned, so no facade is called
                // for an empty list.
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                return null;
            }
            /* Skyline specific errors will be caught here and will be translated into error code and message according to
             * specified additional information about each individual error */
            try
            {
                // Runs first, so that a licensing problem stops the call before any minion state
                // changes.
                var licensingServerVersion = LicenseManager.ValidateServerLicenseVersion(communicator);
                // The job ID from the license-status update is what ties the activation step below
                // to that job.
                var jobId = facade.UpdateMinionsLicensesStatus(licensingServerVersion);
                facade.ActivateMinions(jobId, systems, false);
                request.SendResponse(HttpResponse.NoContent);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from these steps is reported as the server not
                // being activated.
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.ServerNotActivated)));
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylinePartialSuccessException<ActivateMinionsResult> e)
            {
                // Only the first ActivateMinionsResult is read; IDs in any later entries are not
                // reported.
                ActivateMinionsResult error = e.ErrorEntries.First();
                HttpError httpError = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                foreach (var id in error.NotFoundIds)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.SystemNotFound, id), "Minion", id);
                foreach (var id in error.FailedIds)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.SystemActivationFailed, id), "Minion", id);
                // Each not-found ID and each failed ID becomes one inner error tagged "Minion". A
                // system in both lists therefore appears twice.
                return new PartialSuccessResponse { Error = httpError };
            }
            // Reached after a response has already been sent, either the NoContent or one of the
            // errors.
            return null;
        }
    }
}
