using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Conversion.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v0;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using RepositoryModel = NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0
{
    /// <summary>
    /// Class for handling messages of type <see cref="SystemsManagementGetJobsRequest"/>
    /// </summary>
    internal static class GetJobsRequestHandler
    {
        /// <summary>
        /// Handle method for the handler message type <see cref="SystemsManagementGetJobsRequest"/>
        /// </summary>
        /// <param name="request">The handling message received by Salt</param>
        /// <param name="facade">The jobs facade</param>
        /// <returns>The response message to be returned to salt-plugin-dev</returns>
        internal static SystemsManagementGetJobsResponse Handle(SystemsManagementGetJobsRequest request, IJobsFacade facade)
        {
            var data = facade.GetJobs(request.Jid, GetStateFromStringState(request.State), request.Fun, request.Id).Select(j => j.ToJobEntryV0());
            MethodResult result = new MethodResult
            {
                Result = data,
                StatusCode = 0
            };
            return new SystemsManagementGetJobsResponse(request, 0, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result)));
        }

        /// <summary>
        /// Method for converting a string job state to a valid <see cref="RepositoryModel.JobState"/>, throwing a <see cref="InvalidArgumentException"/> in case of failure.
        /// </summary>
        /// <param name="stringJobState">The string to convert to a JobState.</param>
        /// <returns>Returns the Job State</returns>
        private static RepositoryModel.JobState? GetStateFromStringState(string stringJobState)
        {
            if (string.IsNullOrEmpty(stringJobState))
            {
                return null;
            }

            if (!Enum.TryParse(stringJobState, out RepositoryModel.JobState jobState))
            {
                throw new InvalidArgumentException();
            }

            return jobState;
        }
    }
}
