/*
 * Handles a create-job request by reading the UTF-8 JSON body into the request data model, turning
 * a zero timeout into -1, building a job entry from user, target, functions and arguments, and
 * posting it through the jobs facade. The reply is a serialized MethodResult that echoes the
 * request data along with the new job id.
 */
using NationalInstruments.Skyline.Salt.Repository.Model.v0;
using NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0.AmqpDataModel;
using System;
using System.Text;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using NationalInstruments.Skyline.Salt.Core;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.Repository.Conversion.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.Core.Jobs;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0
{
    /// <summary>
    /// Class for handling messages of type <see cref="SystemsManagementCreateJobRequest"/>
    /// </summary>
    internal static class CreateJobRequestHandler
    {
        /// <summary>
        /// Handle method for the handler message type <see cref="SystemsManagementCreateJobRequest"/>
        /// </summary>
        /// <param name="request">The handling message received by Salt</param>
        /// <param name="factory">A Facade Factory to provide access to facades</param>
        /// <returns>The response message to be returned to salt-plugin-dev</returns>
        internal static SystemsManagementCreateJobResponse Handle(SystemsManagementCreateJobRequest request, IFacadeFactory factory)
        {
            JsonConverter[] converters = { new JsonObjectConverter() };
            SystemsManagementJobRequestData dataMessage =
                JsonConvert.DeserializeObject<SystemsManagementJobRequestData>(Encoding.UTF8.GetString(request.Body), converters);
            // A missing Metadata dictionary, a missing "timeout" key or a null value all skip the
            // rewrite. Convert.ToInt64 accepts the value whether it was read as a number or a
            // numeric string. For example, {"timeout": 0} becomes -1.
            if (dataMessage?.Metadata?.ContainsKey("timeout") == true && dataMessage.Metadata["timeout"] != null
                && Convert.ToInt64(dataMessage.Metadata["timeout"]) == 0)
            {
                dataMessage.Metadata["timeout"] = -1L;
            }
            // When the body has no user, the context's Salt user is used instead. Functions may be
            // a single string or a list, and is flattened here into string items.
            JobEntry jobEntry = JobFactory.CreateJobEntry(dataMessage.UserName ?? factory.Context.SaltUser,
               dataMessage.Target, dataMessage.Functions.GetItemsFromObject<string>(), dataMessage.Arguments.GetArgumentsFromObject(dataMessage.Functions), dataMessage.Metadata);
            // The job is posted before the response is built, and the response takes its job id
            // from this entry.
            factory.JobsFacade.PostJob(jobEntry);
            // The response echoes the original Functions and Arguments objects rather than the
            // flattened lists, along with the possibly rewritten Metadata.
            var messageData = new SystemsManagementJobResponseData
            {
                Functions = dataMessage.Functions,
                Arguments = dataMessage.Arguments,
                Metadata = dataMessage.Metadata,
                Target = dataMessage.Target,
                TargetType = dataMessage.TargetType,
                JobId = jobEntry.Jid
            };
            MethodResult result = new MethodResult()
            {
                Result = messageData,
                StatusCode = 0
            };
            // Both the MethodResult and the response carry status 0.
            return new SystemsManagementCreateJobResponse(request, 0, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result)));
        }
    }
}
