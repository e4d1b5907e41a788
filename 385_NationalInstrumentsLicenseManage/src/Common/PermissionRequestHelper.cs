using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Provides functionality for working with permission requests.
    /// </summary>
    public static class PermissionRequestHelper
    {
        /// <summary>
        /// Sends requests for permission to the given server.
        /// </summary>
        /// <param name="server">The server to which requests are sent</param>
        /// <param name="userInfo">The user-specific info sent with the request</param>
        /// <param name="computerInfo">The computer-specific info sent with the request</param>
        /// <param name="groupInfo">Group information is only used to enumerate all groups to which the user
        /// is requesting permission</param>
        /// <returns>Returns true if a request for permission is made, false if the same information is
        /// sent to the server as already exists on the server, and null if no permission is granted</returns>
        public static bool? SubmitPermissionRequestsToServer(IServer server, IEnumerable<ICustomField> userInfo,
            IEnumerable<ICustomField> computerInfo, IEnumerable<DisplayGroup> groupInfo)
        {
            // Stays null when neither the user nor the computer request is sent.
            bool? outcome = null;
            // The result is lazy; Any and SendRequestToServer each enumerate it, reading
            // MembershipStatus each time.
            var selectedUserGroups = GetSelectedGroupIds(groupInfo, GroupType.User);
            // A user request goes out when a user group is selected or any user field the server
            // already has was edited.
            if (selectedUserGroups.Any() || HasInfoChanged(server.UserInfo, userInfo))
            {
                outcome = server.SendRequestToServer(selectedUserGroups, userInfo, GroupType.User);
            }

            var selectedComputerGroups = GetSelectedGroupIds(groupInfo, GroupType.Computer);
            if (selectedComputerGroups.Any() || HasInfoChanged(server.ComputerInfo, computerInfo))
            {
                // If the user request returned false, the && short-circuits, so the computer
                // request is not sent and the result stays false. If no user request was made,
                // outcome is null, null != false is true, and the computer result alone decides.
                outcome = outcome != false &&
                          server.SendRequestToServer(selectedComputerGroups, computerInfo, GroupType.Computer);
            }

            return outcome;
        }

        /// <summary>
        /// Asynchronously sends requests for permission to the given server.
        /// </summary>
        /// <param name="server">The server to which requests are sent</param>
        /// <param name="userInfo">The user-specific info sent with the request</param>
        /// <param name="computerInfo">The computer-specific info sent with the request</param>
        /// <param name="groupInfo">Group information is only used to enumerate all groups to which the user
        /// is requesting permission</param>
        /// <returns>Returns true if a request for permission is made, false if the same information is
        /// sent to the server as already exists on the server, and null if no permission is granted</returns>
        public static Task<bool?> SubmitPermissionRequestsToServerAsync(IServer server, IEnumerable<ICustomField> userInfo,
            IEnumerable<ICustomField> computerInfo, IEnumerable<DisplayGroup> groupInfo)
        {
            // Runs the synchronous path on a thread-pool thread, so the groups are read from
            // there, not from the calling thread.
            return Task.Run(() => SubmitPermissionRequestsToServer(server, userInfo, computerInfo, groupInfo));
        }

        /// <summary>
        /// Determines whether any of the new field info data changed from the actual field info data.
        /// </summary>
        /// <param name="actualClientInfo">The actual field info data</param>
        /// <param name="newClientInfo">The new field info data</param>
        /// <returns>True if field info data has changed</returns>
        private static bool HasInfoChanged(IEnumerable<ICustomField> actualClientInfo, IEnumerable<ICustomField> newClientInfo)
        {
            foreach (var actualFieldInfo in actualClientInfo)
            {
                // Fields are matched by Id. Fields missing from the new list, and new fields the
                // server lacks, do not count as changes.
                var newFieldInfo = newClientInfo.FirstOrDefault(info => info.Id == actualFieldInfo.Id);

                if (newFieldInfo is not null && newFieldInfo.Value != actualFieldInfo.Value)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the list of group IDs for groups of a given type that have been selected in the group selector.
        /// </summary>
        /// <param name="groupInfo">The list of groups from the group selector</param>
        /// <param name="type">the type of group (user or site)</param>
        /// <returns>the list of group IDs</returns>
        private static IEnumerable<string> GetSelectedGroupIds(IEnumerable<DisplayGroup> groupInfo, GroupType type)
        {
            // Only groups marked RemoteAssetMember count as selected.
            var selectedGroups = groupInfo.Where(group => group.MembershipStatus == GroupMembershipStatus.RemoteAssetMember &&
                                                          group.GroupType == type);
            return selectedGroups.Select(group => group.GroupId);
        }
    }
}
