/*
 * Builds a jobs summary of active, failed and succeeded counts from three separate count queries
 * on the jobs facade, with no error handling.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using JobState = NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetJobsSummaryRequestHandler.
    /// </summary>
    internal static class GetJobsSummaryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="jobsFacade">The jobs facade.</param>
        /// <returns>SaltGetJobsSummaryResponse.</returns>
        internal static SaltGetJobsSummaryResponse Handle(SaltGetJobsSummaryRequest request, IJobsFacade jobsFacade)
        {
            // Active jobs cover both the in-progress and in-queue states, counted in one call.
            // Each facade count is cast to int. No exception is caught, so a failing count leaves
            // the handler without a response.
            return new SaltGetJobsSummaryResponse(
                request,
                new GetJobsSummaryResponseData
                {
                     ActiveCount = (int)jobsFacade.GetJobsCount(new List<JobState> { JobState.INPROGRESS, JobState.INQUEUE }),
                     FailedCount = (int)jobsFacade.GetJobsCount(new List<JobState> { JobState.FAILED }),
                     SucceededCount = (int)jobsFacade.GetJobsCount(new List<JobState> { JobState.SUCCEEDED })
                },
                 null);
        }
    }
}
