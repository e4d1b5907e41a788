/*
 * Builds a jobs summary from three separate count queries on the jobs facade, one per group of
 * states, with each count cast to int.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using JobState = NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetJobsSummaryRequestHandler
    {
        internal static JobsSummary Handle(IJobsFacade jobsFacade)
        {
            return new JobsSummary()
            {
                ActiveCount = (int)jobsFacade.GetJobsCount(new List<JobState>{ JobState.INPROGRESS, JobState.INQUEUE }),
                FailedCount = (int)jobsFacade.GetJobsCount(new List<JobState>{ JobState.FAILED }),
                SucceededCount = (int)jobsFacade.GetJobsCount(new List<JobState>{ JobState.SUCCEEDED })
            };
        }
    }
}
