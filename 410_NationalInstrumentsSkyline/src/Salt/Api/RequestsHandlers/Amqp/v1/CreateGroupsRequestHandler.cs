/*
 * Creates each requested group through the groups facade and builds one create-groups response
 * listing the groups made and any per-item failures. A failed item does not stop the loop. Its
 * errors are gathered as inner errors under a single "one or more errors occurred" entry, which is
 * attached only when it holds any. An invalid-argument exception anywhere in the work replaces the
 * whole result with an invalid-argument error and no data.
 */
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class CreateGroupsRequestHandler.
    /// </summary>
    internal static class CreateGroupsRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="groupsFacade">The groups facade.</param>
        /// <returns>SaltCreateGroupsResponse.</returns>
        internal static SaltCreateGroupsResponse Handle(SaltCreateGroupsRequest request, IGroupsFacade groupsFacade)
        {
            try
            {
                // The umbrella entry is made up front so the loop can append to its InnerErrors.
                // It is dropped at the end if nothing was added.
                var res = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                var groupEntries = new List<GroupEntry>();

                foreach (var reqData in request.RequestData)
                {
                    try
                    {
                        var groupEntry = groupsFacade.CreateGroup(reqData.Name, reqData.Systems);
                        groupEntries.Add(groupEntry);
                    }
                    catch (GroupAlreadyExistException)
                    {
                        // A duplicate name skips that group and records a group-already-exists
                        // error tagged with the group's name.
                        res.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.GroupAlreadyExist, reqData.Name), "Group", reqData.Name));
                    }
                    catch (SkylinePartialSuccessException<string, GroupEntry> partialSuccessException)
                    {
                        // On partial success the group was still created, so its entry (the first
                        // success entry) is kept, and each system name in the error entries
                        // becomes a system-not-found error under that group.
                        groupEntries.Add(partialSuccessException.SuccessEntries.First());
                        foreach (string systemName in partialSuccessException.ErrorEntries)
                        {
                            res.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemNotFound, systemName), "Group", reqData.Name));
                        }
                    }
                }

                // Example: two requests whose names both already exist give two inner errors, all
                // group-already-exists, so the reply is a bare invalid-argument error with no
                // data. If any error is of another kind, the normal response with its errors is
                // sent instead.
                if (res.InnerErrors.Count == request.RequestData.Count)
                {
                    if (res.InnerErrors.All(err => err.StatusCode == SaltServiceErrorCodes.GroupAlreadyExist.NumericCode))
                    {
                        return new SaltCreateGroupsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
                    }
                }

                return new SaltCreateGroupsResponse(
                    request,
                    new CreateGroupsResponseData { Groups = groupEntries.ConvertAll(AmqpConversionHelper.ToGroupInfo) },
                    res.InnerErrors.Any() ? res : null);
            }
            catch (InvalidArgumentException)
            {
                return new SaltCreateGroupsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
        }
    }
}
