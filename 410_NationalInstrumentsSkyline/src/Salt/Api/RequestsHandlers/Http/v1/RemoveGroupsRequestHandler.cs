/*
 * Deletes a list of groups over HTTP. Full success sends NoContent, and an invalid argument or an
 * unknown entry point sends an error directly. In each of those cases the method returns null. If
 * only some groups fail, it returns a PartialSuccessResponse with one inner error per failed group
 * name.
 */
using System;
using System.Collections.Generic;
using System.Net;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class RemoveGroupsRequestHandler
    {
        //Handles Delete method for the /v1/groups url
        internal static PartialSuccessResponse Handle(IHttpRequest request, List<string> groups, IGroupsFacade groupsFacade)
        {
            try
            {
                // All the groups are removed in a single facade call; failures come back as
                // exceptions rather than as a return value.
                groupsFacade.RemoveGroups(groups);
                request.SendResponse(HttpResponse.NoContent);
            }
            /* Skyline specific errors will be caught here and will be translated into error code and message according to
             * specified additional information about each individual error */
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylinePartialSuccessException<string> e)
            {
                // Each string in ErrorEntries is taken as a group that could not be deleted and
                // becomes an inner error tagged "Group".
                HttpError httpError = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                foreach (string entry in e.ErrorEntries)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.GroupDeleteFailed, entry), "Group", entry);
                return new PartialSuccessResponse {Error = httpError};
            }
            /*URL NOT FOUND 404*/
            catch (EntryPointNotFoundException)
            {
                // Unlike the other errors here, the 404 status is given explicitly on the
                // response.
                request.SendResponse(new HttpResponse(HttpStatusCode.NotFound, new Error(SkylineErrorCodes.NotFound)));
            }
            // Reached only after a response has been sent on the request.
            return null;
        }
    }
}
