/*
 * Creates a job from an HTTP request and posts it to the jobs facade. The acting user is read from
 * request variables, with USER_NAME preferred and REMOTE_USER used when it is empty. Both names
 * are stored in the job metadata under ws_userid and ws_user. The created job's ID and inputs are
 * returned, and invalid input is answered directly with an error and a null return.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class CreateJobRequestHandler
    {
        internal static CreateJobResponse Handle(IHttpRequest request, CreateJobRequest createJobRequest, IFacadeFactory factory)
        {
            try
            {
                string restUser;
                // REMOTE_USER is stored as ws_userid and also serves as the fallback display name.
                request.Data.Variables.TryGetValue("REMOTE_USER", out restUser);

                string displayedUser;
                request.Data.Variables.TryGetValue("USER_NAME", out displayedUser);

                // Example: if USER_NAME is missing or empty and REMOTE_USER is set, that value is
                // used for both keys.
                if (String.IsNullOrEmpty(displayedUser))
                {
                    displayedUser = restUser;
                }

                // When the request has metadata, this is the same dictionary object, so the Adds
                // below also change the request's Metadata.
                var internalMetadata = createJobRequest.Metadata ?? new Dictionary<string, object>();
                // Dictionary.Add throws ArgumentException if the key already exists, so metadata
                // that already holds one of the user keys is rejected before the keys are added.
                if (internalMetadata.ContainsKey("ws_userid") || internalMetadata.ContainsKey("ws_user"))
                {
                    request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidJobMetadata)));
                    return null;
                }
                // The metadata sent with the job and returned in the response always holds both
                // user keys after this point.
                internalMetadata.Add("ws_userid", restUser);
                internalMetadata.Add("ws_user", displayedUser);

                // The job entry, including its Jid, is built here before posting, so the Jid in
                // the response is the one created here.
                var jobEntry = JobFactory.CreateJobEntry(displayedUser, createJobRequest.Tgt, createJobRequest.Fun, createJobRequest.Arg, internalMetadata);
                factory.JobsFacade.PostJob(jobEntry);

                return new CreateJobResponse { Jid = jobEntry.Jid, Tgt = createJobRequest.Tgt, Fun = createJobRequest.Fun, Arg = createJobRequest.Arg, Metadata = internalMetadata };
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from job creation or posting is reported as invalid
                // job metadata.
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidJobMetadata)));
                return null;
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                return null;
            }
        }
    }
}
