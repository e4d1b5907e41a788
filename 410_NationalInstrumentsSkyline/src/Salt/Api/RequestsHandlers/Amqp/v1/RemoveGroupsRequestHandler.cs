/*
 * Removes groups by id through the groups facade and turns its outcomes into a response error
 * entry. Full success returns a null entry. A partial success lists each failed group as a
 * GroupDeleteFailed inner error under an aggregate entry. EntryPointNotFoundException maps to
 * NotFound and InvalidArgumentException to InvalidArgument; other exceptions propagate.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class RemoveGroupsRequestHandler
    {
        internal static SaltRemoveGroupsResponse Handle(SaltRemoveGroupsRequest request, IGroupsFacade groupsFacade)
        {
            try
            {
                groupsFacade.RemoveGroups(request.RequestData.GroupId);
                return new SaltRemoveGroupsResponse(request, (ErrorEntry)null);
            }
            catch (SkylinePartialSuccessException<string> e)
            {
                var errorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                // Each error entry of the exception is a group id string, used both as the message
                // argument and as the Group resource id.
                foreach (var group in e.ErrorEntries)
                {
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.GroupDeleteFailed, new[] { group }),
                        "Group", group));
                }
                return new SaltRemoveGroupsResponse(request, errorEntry);
            }
            catch (EntryPointNotFoundException)
            {
                return new SaltRemoveGroupsResponse(request,
                   ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.NotFound)));
            }   
            catch (InvalidArgumentException)
            {
                return new SaltRemoveGroupsResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
        }
    }
}
