/*
 * Applies a batch of system-to-group assignments one pair at a time through the groups facade,
 * turning each expected failure into an inner error instead of stopping the batch. After the loop,
 * the collected errors pick the outcome: none sends 204 No Content, a failure for every pair sends
 * a single InvalidArgument error, and a mix returns a partial-success body. A null return means a
 * response was already sent on the request.
 */
namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Errors;
    using NationalInstruments.Skyline.Salt.Core.Groups;
    using NationalInstruments.Skyline.Salt.Errors;
    using NationalInstruments.Skyline.SkylineUtilities.WebServices;
    using NationalInstruments.Skyline.Sysmgmt.Http;

    internal static class AddSystemsToGroupsRequestHandler
    {
        internal static PartialSuccessResponse Handle(
            IHttpRequest request,
            List<SystemGroupPair> systemGroupPairs,
            IGroupsFacade groupsFacade)
        {
            // Parent error that gathers one inner error per failed pair; it reaches the caller
            // only in the partial-success case.
            HttpError error = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));

            // Exceptions other than the three caught below escape the loop and abandon the
            // remaining pairs.
            foreach (SystemGroupPair systemGroupPair in systemGroupPairs)
            {
                try
                {
                    groupsFacade.AddMinionToGroup(systemGroupPair.Id, systemGroupPair.Gid);
                }
                catch (GroupNotFoundException)
                {
                    error.AddInnerError(
                        new Error(SaltServiceErrorCodes.GroupNotFound, systemGroupPair.Gid),
                        Core.SaltGroupResourceType.Type,
                        systemGroupPair.Gid);
                }
                catch (MinionNotFoundException)
                {
                    error.AddInnerError(
                        new Error(SaltServiceErrorCodes.SystemNotFound, systemGroupPair.Id),
                        Core.SaltMinionResourceType.Type,
                        systemGroupPair.Id);
                }
                catch (InvalidArgumentException)
                {
                    error.AddInnerError(
                        new Error(SaltServiceErrorCodes.InvalidArgument, systemGroupPair.ToString()),
                        Core.SaltGroupResourceType.Type,
                        systemGroupPair.Id);
                }
            }

            // An empty input list also lands here and gets No Content.
            if (!error.InnerErrors.Any())
            {
                request.SendResponse(HttpResponse.NoContent);
                return null;
            }

            // Each pair adds at most one inner error, so equal counts mean every pair failed. For
            // example, 3 pairs with 3 errors sends InvalidArgument, while 3 pairs with 1 error
            // falls through to partial success.
            if (error.InnerErrors.Count == systemGroupPairs.Count)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                return null;
            }

            return new PartialSuccessResponse
            {
                Error = error,
            };
        }
    }
}
