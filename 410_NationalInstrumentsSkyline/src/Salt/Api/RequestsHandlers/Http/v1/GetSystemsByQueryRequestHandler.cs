/*
 * Runs a systems query against the minions facade using the filter, ordering, projection and
 * paging from the request, and returns the minions found and their count. Any exception, whatever
 * its cause, becomes an InvalidQuerySyntax error with the exception message, sent on the HTTP
 * request, followed by a null return.
 */
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsByQueryRequestHandler
    {
        internal static QuerySystemsResponse Handle(IHttpRequest request, QuerySystemsRequest queryRequest, IMinionsFacade minionsFacade)
        {
            try
            {
                Query salTQuery = null;
                // Without a request body the facade receives a null query.
                if (queryRequest != null)
                {
                    salTQuery = new Query()
                    {
                        Filter = queryRequest.Filter,
                        OrderBy = queryRequest.OrderBy,
                        Projection = queryRequest.Projection,
                        Skip = (int) queryRequest.Skip,
                        Take = (int) (queryRequest.Take ?? 1000),
                    };
                    // Take falls back to 1000 and is clamped to that maximum, so a request for
                    // 2500 systems is sent with a Take of 1000.
                    salTQuery.Take = Math.Min(salTQuery.Take.Value, 1000);
                }

                var queryResult = minionsFacade.QueryMinions(salTQuery).ToList<object>();

                return new QuerySystemsResponse()
                {
                    Count = queryResult.Count,
                    Data = queryResult
                };
            }
            catch (Exception ex)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, ex.Message)));
                return null;
            }
        }
    }
}
