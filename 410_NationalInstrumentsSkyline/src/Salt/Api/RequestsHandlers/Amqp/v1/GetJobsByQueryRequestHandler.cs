using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using System;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetJobsByQueryRequestHandler.
    /// </summary>
    internal static class GetJobsByQueryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="jobsFacade">The jobs facade.</param>
        /// <returns>SaltGetJobsByQueryResponse.</returns>
        internal static SaltGetJobsByQueryResponse Handle(SaltGetJobsByQueryRequest request, IJobsFacade jobsFacade)
        {
            try
            {
                // Parsing and running the query share one catch, so every failure, not only bad
                // syntax, is reported as invalid query syntax with the exception message.
                var query = request.RequestData.ToQuery();
                var responseResult = jobsFacade.QueryJobs(query).ToList<object>();

                // Success carries an empty error entry rather than null, unlike the systems query
                // handler.
                return new SaltGetJobsByQueryResponse(
                    request,
                    new QueryResponseData { Count = responseResult.Count, ObjectData = responseResult },
                    new ErrorEntry());
            }
            catch (Exception e)
            {
                return new SaltGetJobsByQueryResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, e.Message)));
            }
        }
    }
}
