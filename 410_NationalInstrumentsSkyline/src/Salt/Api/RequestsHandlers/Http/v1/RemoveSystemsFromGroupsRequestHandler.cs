/*
 * Removes systems from groups over HTTP, one system and group pair at a time. A failure on one
 * pair is recorded as an inner error and does not stop the loop. At the end the method chooses a
 * response from the number of failures: none sends NoContent, all sends InvalidArgument, and some
 * returns a PartialSuccessResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class RemoveSystemsFromGroupsRequestHandler
    {
        //Handles Patch request for the /v1/systems/groups url
        internal static PartialSuccessResponse Handle(IHttpRequest request, List<SystemGroupPair> systemGroupPairs,
            IGroupsFacade groupsFacade)
        {
            // Collects one inner error per failed pair and is returned only in the partial case.
            HttpError partialSuccessError = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
            foreach (var systemGroupPair in systemGroupPairs)
                /* Skyline specific errors will be caught here and will be logged as inner errors */
                try
                {
                    // Exceptions other than the three caught below are not handled, so they end
                    // the loop and leave this method.
                    groupsFacade.RemoveMinionFromGroup(systemGroupPair.Id, systemGroupPair.Gid);
                }
                catch (GroupNotFoundException)
                {
                    partialSuccessError.AddInnerError(
                        new Error(SaltServiceErrorCodes.GroupNotFound, systemGroupPair.Gid),
                        "Group", systemGroupPair.Gid);
                }
                catch (MinionNotFoundException)
                {
                    partialSuccessError.AddInnerError(new Error(SaltServiceErrorCodes.SystemNotFound, systemGroupPair.Id),
                        "Minion", systemGroupPair.Id);
                }
                catch (InvalidArgumentException)
                {
                    partialSuccessError.AddInnerError(new Error(SaltServiceErrorCodes.InvalidArgument, systemGroupPair.ToString()),
                        "Group", systemGroupPair.Id);
                }

            // An empty pair list also lands here and gets NoContent.
            if (!partialSuccessError.InnerErrors.Any())
            {
                request.SendResponse(HttpResponse.NoContent);
                return null;
            }
            // Each pair adds at most one inner error, so equal counts mean every pair failed.
            // Example: 3 pairs with 3 failures send InvalidArgument, while 3 pairs with 1 failure
            // give a partial response.
            if (partialSuccessError.InnerErrors.Count == systemGroupPairs.Count)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                return null;
            }
            // The partial response lists only the failed pairs; the pairs that succeeded are not
            // listed.
            return new PartialSuccessResponse {Error = partialSuccessError};
        }
    }
}
