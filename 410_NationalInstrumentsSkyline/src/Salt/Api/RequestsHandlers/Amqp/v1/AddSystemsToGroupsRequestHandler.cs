/*
 * Adds each system in the request to its group one pair at a time and collects per-pair failures
 * as inner errors of a single parent entry, rather than stopping at the first one. The response
 * carries the parent entry only when at least one pair failed; otherwise it carries a null error
 * entry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    [ExcludeFromCodeCoverage]
    internal static class AddSystemsToGroupsRequestHandler
    {
        internal static SaltAddSystemsToGroupsResponse Handle(
          SaltAddSystemsToGroupsRequest request,
          IGroupsFacade groupsFacade)
        {
            try
            {
                // The parent is built up front so each failing pair can append to it, and it is
                // discarded when nothing fails.
                var parentErrorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred), (string)null, (string)null);
                foreach (var systemGroup in request.RequestData.SystemGroups)
                {
                    // The per-pair try keeps one bad pair from aborting the rest, so pairs after a
                    // failure are still attempted.
                    try
                    {
                        groupsFacade.AddMinionToGroup(systemGroup.Id, systemGroup.GroupId);
                    }
                    catch (GroupNotFoundException)
                    {
                        // A missing group is keyed by the group id, while the two following cases
                        // key the entry by the system id.
                        parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.GroupNotFound, systemGroup.GroupId), "Group", systemGroup.GroupId));
                    }
                    catch (MinionNotFoundException)
                    {
                        parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemNotFound, systemGroup.Id), "Group", systemGroup.Id));
                    }
                    catch (InvalidArgumentException)
                    {
                        parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument, systemGroup.Id), "Group", systemGroup.Id));
                    }
                }
                // For example, three pairs where the second names an unknown group return a parent
                // with one inner error, and three successful pairs return null.
                return new SaltAddSystemsToGroupsResponse((IRoutingSource)request, parentErrorEntry.InnerErrors.Any<SaltObjects.ErrorEntry>() ? parentErrorEntry : null);
            }
            catch (InvalidArgumentException)
            {
                // Reached only by an InvalidArgumentException raised outside the per-pair try,
                // because those thrown by AddMinionToGroup are absorbed above. It replaces any
                // inner errors collected so far with a single InvalidArgument entry.
                return new SaltAddSystemsToGroupsResponse((IRoutingSource)request, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument), (string)null, (string)null));
            }
        }
    }
}
