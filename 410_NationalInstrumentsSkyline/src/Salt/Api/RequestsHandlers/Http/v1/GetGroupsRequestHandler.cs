/*
 * Returns group entries from the groups facade, optionally narrowed by gid, converted to
 * GroupInfo. An unknown group is reported to the HTTP request as GroupNotFound with the group
 * name, and the method then returns null.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetGroupsRequestHandler
    {
        internal static List<GroupInfo> Handle(IHttpRequest request,
            IGroupsFacade groupsFacade, string gid = null)
        {
            try
            {
                // gid is passed through unchanged, including the default null.
                return groupsFacade.GetGroups(gid).ToList()
                    .ConvertAll(group => group.FromGroupEntry());
            }
            catch (GroupNotFoundException ex)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.GroupNotFound, ex.GroupName)));
            }
            return null;
        }
    }
}
