/*
 * Runs a jobs query built from the HTTP request body and returns the matching jobs with their
 * count. Any exception while building or running the query is reported as InvalidQuerySyntax with
 * the exception message, and the method then returns null.
 */
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetJobsByQueryRequestHandler
    {
        internal static QueryJobsResponse Handle(IHttpRequest request, QueryJobsRequest queryRequest, IJobsFacade jobsFacade)
        {
            try
            {
                Query salTQuery = null;
                // A null request leaves the query null, and it is passed to the facade as it is.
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
                    // Take defaults to 1000 when absent and is capped at 1000: a Take of 5000
                    // becomes 1000, and a Take of 20 stays 20.
                    salTQuery.Take = Math.Min(salTQuery.Take.Value, 1000);
                }

                var queryResult = jobsFacade.QueryJobs(salTQuery).ToList<object>();

                return new QueryJobsResponse()
                {
                    Count = queryResult.Count,
                    Data = queryResult,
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
