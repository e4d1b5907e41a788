/*
 * Cancels the jobs named in a cancel-jobs request with a single facade call, after converting each
 * request entry to a job resource id. Success returns a null error entry. A partial success
 * becomes a parent error entry with one inner error per job that could not be cancelled, and other
 * exceptions are not caught here.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    [ExcludeFromCodeCoverage]
    internal static class CancelJobsRequestHandler
    {
        internal static SaltCancelJobResponse Handle(
          SaltCancelJobRequest request,
          IJobsFacade facade)
        {
            try
            {
                // ConvertAll keeps request order and produces one SaltJobResourceId per entry
                // through ToSaltJobResourceId.
                facade.CancelJobs(request.RequestData.ConvertAll<SaltJobResourceId>(new System.Converter<SaltObjects.CancelJobRequestData, SaltJobResourceId>(AmqpConversionHelper.ToSaltJobResourceId)));
                return new SaltCancelJobResponse((IRoutingSource)request, (SaltObjects.ErrorEntry)null);
            }
            catch (SkylinePartialSuccessException<SaltJobResourceId> ex)
            {
                var parentErrorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred), (string)null, (string)null);
                // Each failed job yields a CancelJobFailed error that carries its job id and
                // minion id. Its resource type is "Job" and its resource id comes from the
                // resource id's ToString.
                foreach (SaltJobResourceId errorEntry in ex.ErrorEntries)
                    parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.CancelJobFailed, errorEntry.JobId, errorEntry.MinionId), "Job", errorEntry.ToString()));
                return new SaltCancelJobResponse((IRoutingSource)request, parentErrorEntry);
            }
        }
    }
}
