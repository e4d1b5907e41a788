/*
 * Fetches the groups for the requested group ID from the groups facade and returns them converted
 * to group info.
 */
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetGroupsRequestHandler.
    /// </summary>
    internal static class GetGroupsRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="groupsFacade">The groups facade.</param>
        /// <returns>SaltGetGroupsResponse.</returns>
        internal static SaltGetGroupsResponse Handle(SaltGetGroupsRequest request, IGroupsFacade groupsFacade)
        {
            try
            {
                // Conversion also runs inside the try, but only GroupNotFoundException is caught,
                // so any other exception from the facade or the conversion leaves the handler.
                var groupInfo = groupsFacade.GetGroups(request.RequestData.GroupId).ToList().ConvertAll(AmqpConversionHelper.ToGroupInfo);
                return new SaltGetGroupsResponse(
                    request,
                    new GetGroupsResponseData { GroupInfo = groupInfo },
                    null);
            }
            catch (GroupNotFoundException groupNotFoundException)
            {
                // The missing group's name goes both into the group-not-found error and into the
                // entry's "Group" tag, so the caller can see which name failed.
                return new SaltGetGroupsResponse(
                        request,
                        null,
                        ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.GroupNotFound, groupNotFoundException.GroupName), "Group", groupNotFoundException.GroupName));
            }
        }
    }
}
