/*
 * Turns an AMQP create-job request into a job entry, posts it through the jobs facade, and echoes
 * the request's function, arguments, metadata and target back together with the new entry's Jid.
 * An InvalidOperationException raised anywhere in the try block is reported as an
 * invalid-job-metadata error instead of propagating.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class CreateJobRequestsHandler
    {
        internal static SaltCreateJobResponse Handle(SaltCreateJobRequest request, IJobsFacade facade)
        {
            try
            {
                // Arguments and Metadata are cast to concrete list and dictionary types here and
                // again for the response; a failed cast throws InvalidCastException, which the
                // catch below does not handle.
                var newJob = JobFactory.CreateJobEntry(request.RequestData.UserName,
                    request.RequestData.Target,
                    request.RequestData.Function,
                    (List<List<object>>)request.RequestData.Arguments,
                    (Dictionary<string, object>)request.RequestData.Metadata);
                facade.PostJob(newJob);
                var createJobResponse = new CreateJobResponseData
                {
                    Function = request.RequestData.Function,
                    Arguments = (List<List<object>>)request.RequestData.Arguments,
                    Metadata = (Dictionary<string, object>)request.RequestData.Metadata,
                    Target = request.RequestData.Target,
                    Jid = newJob.Jid
                };

                // On success the data is filled and the error entry is null; the catch path
                // returns null data with an error entry instead.
                return new SaltCreateJobResponse(request, createJobResponse, null);
            }
            catch (InvalidOperationException)
            {
                return new SaltCreateJobResponse(request,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidJobMetadata)));
            }
        }
    }
}
