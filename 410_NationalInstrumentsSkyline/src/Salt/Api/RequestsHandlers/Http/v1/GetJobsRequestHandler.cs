/*
 * Lists jobs over HTTP. The optional jid, state, fun and systemId filters go to the jobs facade,
 * with the state string first converted into the facade's job state. Each job returned is
 * converted into its HTTP form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetJobsRequestHandler
    {
        //Handles Get Request for the /v1/jobs url
        internal static List<Job> Handle(IJobsFacade jobsFacade, String jid = null, String state = null, String fun = null, String systemId = null)
        {
            // Each filter is passed through as given; a null state is handed to FromHttpJobState
            // like any other value.
            return jobsFacade.GetJobs(jid, JobsConvertionHelpers.FromHttpJobState(state), fun, systemId)
                .ToList().ConvertAll(JobsConvertionHelpers.ToHttpJob);
        }
    }
}
