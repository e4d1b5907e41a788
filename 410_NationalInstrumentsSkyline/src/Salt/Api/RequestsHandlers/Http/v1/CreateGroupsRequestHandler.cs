/*
 * Creates groups from a batch of requests, each with a name and its systems, collecting the
 * created groups and the per-request failures. A duplicate name adds one inner error. A group
 * created with some unknown systems is still kept and adds one inner error per missing system. If
 * every request was a duplicate, a single InvalidArgument is sent; otherwise the created groups
 * are returned, with the error attached only when something failed.
 */
namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Errors;
    using NationalInstruments.Skyline.Salt.Core.Groups;
    using NationalInstruments.Skyline.Salt.Errors;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;
    using NationalInstruments.Skyline.SkylineUtilities.WebServices;
    using NationalInstruments.Skyline.Sysmgmt.Http;

    internal static class CreateGroupsRequestHandler
    {
        internal static CreateGroupsPartialSuccessResponse Handle(
            IHttpRequest request,
            List<CreateGroupRequest> createGroupRequests,
            IGroupsFacade groupsFacade)
        {
            try
            {
                HttpError error = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                List<GroupEntry> newGroups = new List<GroupEntry>();

                foreach (var createGroupRequest in createGroupRequests)
                {
                    try
                    {
                        var newGroup = groupsFacade.CreateGroup(createGroupRequest.Name, createGroupRequest.Systems);

                        newGroups.Add(newGroup);
                    }
                    catch (GroupAlreadyExistException)
                    {
                        error.AddInnerError(
                            new Error(SaltServiceErrorCodes.GroupAlreadyExist, createGroupRequest.Name),
                            Core.SaltGroupResourceType.Type,
                            createGroupRequest.Name);
                    }
                    catch (SkylinePartialSuccessException<string, GroupEntry> e)
                    {
                        // The partial-success exception carries the group that was created, so it
                        // is kept in the result even though some of its systems were not found.
                        newGroups.Add(e.SuccessEntries.First());
                        foreach (var failedEntry in e.ErrorEntries)
                        {
                            error.AddInnerError(
                                new Error(SaltServiceErrorCodes.SystemNotFound, failedEntry),
                                Core.SaltGroupResourceType.Type,
                                createGroupRequest.Name);
                        }
                    }
                }

                // Both checks are needed because one request can add several inner errors. Equal
                // counts with every error a duplicate means each request was a duplicate, e.g. 2
                // requests both naming existing groups. An empty request list also passes (0
                // equals 0, and All is true on no items) and gets InvalidArgument.
                if (error.InnerErrors.Count == createGroupRequests.Count && error.InnerErrors.All(
                        err => err.Code == SaltServiceErrorCodes.GroupAlreadyExist.NumericCode))
                {
                    request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
                    return null;
                }

                return new CreateGroupsPartialSuccessResponse
                {
                    Groups = newGroups.ConvertAll(group => GroupsConversionHelper.FromGroupEntry(group)),
                    Error = error.InnerErrors.Any() ? error : null,
                };
            }
            catch (InvalidArgumentException)
            {
                // An invalid argument from any request aborts the whole batch, and the response
                // lists none of the groups created before it.
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }

            return null;
        }
    }
}
