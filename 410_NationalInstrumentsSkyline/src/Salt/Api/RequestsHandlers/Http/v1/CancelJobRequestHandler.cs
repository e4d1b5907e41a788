/*
 * Cancels a batch of jobs, each named by a job id and a system id, in one facade call. Full
 * success sends 204 No Content, and a null list or a null-argument failure sends InvalidArgument.
 * A partial failure returns a body listing each job that could not be cancelled. Null returns mean
 * the response was already sent.
 */
namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    using System.Collections.Generic;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Errors;
    using NationalInstruments.Skyline.Salt.Core;
    using NationalInstruments.Skyline.Salt.Core.Jobs;
    using NationalInstruments.Skyline.Salt.Errors;
    using NationalInstruments.Skyline.SkylineUtilities.WebServices;
    using NationalInstruments.Skyline.Sysmgmt.Http;

    internal static class CancelJobRequestHandler
    {
        internal static PartialSuccessResponse Handle(IHttpRequest request, List<CancelJobRequest> cancelJobRequests, IJobsFacade facade)
        {
            if (cancelJobRequests == null)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                return null;
            }

            try
            {
                // Maps each request to a job resource id keyed by both job and minion, the same
                // shape the facade reports back in its partial-success entries.
                var jobResources = cancelJobRequests.ConvertAll(id => new SaltJobResourceId { JobId = id.Jid, MinionId = id.SystemId });
                facade.CancelJobs(jobResources);
                request.SendResponse(HttpResponse.NoContent);
                return null;
            }
            catch (System.ArgumentNullException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylinePartialSuccessException<SaltJobResourceId> e)
            {
                HttpError error = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));

                // Each failed entry becomes one inner error, identified by the entry's string form
                // so the job and minion pair stays together.
                foreach (SaltJobResourceId failedEntry in e.ErrorEntries)
                {
                    error.AddInnerError(
                        new Error(SaltServiceErrorCodes.CancelJobFailed, failedEntry.JobId, failedEntry.MinionId),
                        nameof(Job),
                        failedEntry.ToString());
                }

                return new PartialSuccessResponse
                {
                    Error = error,
                };
            }

            return null;
        }
    }
}
