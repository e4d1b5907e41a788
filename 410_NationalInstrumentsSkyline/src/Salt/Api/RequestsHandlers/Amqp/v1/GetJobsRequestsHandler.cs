/*
 * Looks up jobs through the jobs facade using the request's jid, state, function and id filters,
 * converts each stored entry into an API Job, and wraps the list in a response. Any exception
 * becomes a generic error response with no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class GetJobsRequestsHandler
    {
        internal static SaltGetJobsResponse Handle(SaltGetJobsRequest request, IJobsFacade facade)
        {
            try
            {
                // The API state is mapped to the model job-state type with ToModelJobState before
                // it is used as a filter.
                var result = facade.GetJobs(request.RequestData.Jid, request.RequestData.State.ToModelJobState(), request.RequestData.Function, request.RequestData.Id);
                List<Job> jobs = result.ToList().ConvertAll(JobFactory.CreateJobFromJobEntry);
                return new SaltGetJobsResponse(request, new GetJobsResponseData { Jobs = jobs }, null);
            }
            catch (Exception)
            {
                return new SaltGetJobsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.GenericError)));
            }
        }
    }
}
