/*
 * Removes systems from groups one pair at a time, so a known failure for one pair does not stop
 * the rest. Each such failure becomes an inner error of an aggregate entry. The response is then
 * chosen from how many pairs failed: none, all, or some.
 */
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class RemoveSystemsFromGroupsRequestHandler
    {
        internal static SaltRemoveSystemsFromGroupsResponse Handle(SaltRemoveSystemsFromGroupsRequest request, IGroupsFacade groupsFacade)
        {
            var errorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
            foreach (var systemGroupPair in request.RequestData.GroupPair)
            {
                try
                {
                    // Only group-not-found, minion-not-found and invalid-argument exceptions
                    // become inner errors; any other exception leaves both the loop and the
                    // handler.
                    groupsFacade.RemoveMinionFromGroup(systemGroupPair.Id, systemGroupPair.GroupId);
                }
                catch (GroupNotFoundException)
                {
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.GroupNotFound, new[] { systemGroupPair.GroupId }),
                    "Group", systemGroupPair.GroupId));
                }
                catch (MinionNotFoundException)
                {
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemNotFound, new[] { systemGroupPair.Id }),
                    "Minion", systemGroupPair.Id));
                }
                catch (InvalidArgumentException)
                {
                    // This inner error uses the pair's ToString text as its message argument.
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument, new[] { systemGroupPair.ToString() }),
                    "Group", systemGroupPair.Id));
                }
            }
            // No inner errors means every pair succeeded; an empty pair list also ends here.
            if (!errorEntry.InnerErrors.Any())
            {
                return new SaltRemoveSystemsFromGroupsResponse(request, (ErrorEntry)null);
            }
            // When every pair failed, the per-pair details are dropped and one InvalidArgument
            // error is returned. With 3 pairs and 3 inner errors this branch runs; with 3 pairs
            // and 1 inner error the aggregate entry is returned below.
            if (errorEntry.InnerErrors.Count == request.RequestData.GroupPair.Count)
            {
                return new SaltRemoveSystemsFromGroupsResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            return new SaltRemoveSystemsFromGroupsResponse(request, errorEntry);
        }
    }   
}
