/*
 * Turns the request data into a query, runs it against the minions facade and returns the matching
 * systems together with their count.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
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
    /// Class GetSystemsByQueryRequestHandler.
    /// </summary>
    internal static class GetSystemsByQueryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="minionsFacade">The minions facade.</param>
        /// <returns>SaltGetSystemsByQueryResponse.</returns>
        internal static SaltGetSystemsByQueryResponse Handle(SaltGetSystemsByQueryRequest request, IMinionsFacade minionsFacade)
        {
            try
            {
                // Parsing and running the query share one catch of Exception. Any failure in
                // either step, or while listing the results, is therefore reported as invalid
                // query syntax carrying the exception message.
                var query = request.RequestData.ToQuery();
                var responseResult = minionsFacade.QueryMinions(query).ToList<object>();

                // Count is taken from the materialized list, so it always equals the number of
                // objects returned.
                return new SaltGetSystemsByQueryResponse(
                    request,
                    new QueryResponseData { Count = responseResult.Count, ObjectData = responseResult },
                    null);
            }
            catch (Exception e)
            {
                return new SaltGetSystemsByQueryResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, e.Message)));
            }
        }
    }
}
