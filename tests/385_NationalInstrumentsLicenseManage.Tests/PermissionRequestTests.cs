/*
 * Tests PermissionRequestHelper and the groups page of the permission-request wizard with
 * hand-written fakes. Field and Group supply fixed custom fields and groups. Server records each
 * request as a group type with its group ids and answers with Accepts; Request hands the page a
 * group list. Groups names display groups g0, g1 and so on, with even indexes as user groups and
 * odd ones as computer groups, so one list of statuses sets up both kinds. The submit tests read
 * the order and content of Server.Requests to see which requests went out and which were skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.UI.ViewModels;
using Xunit;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;

namespace NationalInstruments.LicenseManagement.UI.Tests
{
    /// <summary>
    /// Asking a volume licence server for permission: which requests go out, and the selection on the groups page.
    /// The server here records what it is sent and answers as told.
    /// </summary>
    [Collection("Wizard")]
    public class PermissionRequestTests
    {
        /// <summary>
        /// A custom field whose name is its id; Clone copies the id and value into a new Field, so
        /// the copy's Value can change without touching the original.
        /// </summary>
        private sealed class Field : ICustomField
        {
            public Field(string id, string value)
            {
                Id = id;
                Value = value;
            }

            public string Id { get; }

            public string Name => Id;

            public string Value { get; set; }

            public bool IsOptional => false;

            public CustomFieldType Type => CustomFieldType.String;

            public IEnumerable<string> Options => Enumerable.Empty<string>();

            public object Clone() => new Field(Id, Value);
        }

        /// <summary>
        /// A group whose name is its id, with an empty description; only its type and membership
        /// status vary between tests.
        /// </summary>
        private sealed class Group : IGroup
        {
            public Group(string id, GroupType type, GroupMembershipStatus status)
            {
                GroupId = id;
                GroupType = type;
                MembershipStatus = status;
            }

            public string GroupId { get; }

            public string GroupName => GroupId;

            public string Description => string.Empty;

            public GroupType GroupType { get; }

            public GroupMembershipStatus MembershipStatus { get; }
        }

        private sealed class Server : IServer
        {
            /// <summary>
            /// One entry per SendRequestToServer call, in call order; the ids are copied into an
            /// array when recorded.
            /// </summary>
            public readonly List<Tuple<GroupType, string[]>> Requests = new List<Tuple<GroupType, string[]>>();

            /// <summary>
            /// Starts true; a test sets it false to make every request refused.
            /// </summary>
            public bool Accepts { get; set; } = true;

            public string DisplayName => "licenses.example";

            public IEnumerable<IGroup> Groups => Enumerable.Empty<IGroup>();

            /// <summary>
            /// The stored user and computer fields. Tests pass them back as the submitted values,
            /// so they count as unchanged unless a test supplies different ones.
            /// </summary>
            public IEnumerable<ICustomField> UserInfo { get; set; } = new[] { new Field("email", "a@example.com") };

            public IEnumerable<ICustomField> ComputerInfo { get; set; } = new[] { new Field("room", "1") };

            public IAdminInfo AdminInfo => null;

            /// <summary>
            /// Records the call before answering, so a refused request still appears in Requests.
            /// </summary>
            public bool SendRequestToServer(IEnumerable<string> groupIds, IEnumerable<ICustomField> customFields, GroupType groupType)
            {
                Requests.Add(Tuple.Create(groupType, groupIds.ToArray()));
                return Accepts;
            }

            public void BlockPackage(string packageName)
            {
            }

            public void UnblockPackage(string packageName)
            {
            }
        }

        /// <summary>
        /// GroupInfo is the part these tests set; the other members return fixed empty or false
        /// values, and submitting completes at once without doing anything.
        /// </summary>
        private sealed class Request : IPermissionRequestModel
        {
            public string ServerDisplayName => "licenses.example";

            public IEnumerable<DisplayGroup> GroupInfo { get; set; }

            public IEnumerable<ICustomField> UserInfo => Enumerable.Empty<ICustomField>();

            public IEnumerable<ICustomField> ComputerInfo => Enumerable.Empty<ICustomField>();

            public bool RequestSubmitted => false;

            public bool RequestSubmissionFailed => false;

            public bool UseSameInformationForComputerAndUser { get; set; }

            public Task TrySubmitPermissionRequestsAsync() => Task.CompletedTask;

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Example: three statuses give g0 as User, g1 as Computer and g2 as User.
        /// </summary>
        private static DisplayGroup[] Groups(params GroupMembershipStatus[] statuses)
        {
            return statuses.Select((status, i) => new DisplayGroup(new Group("g" + i, i % 2 == 0 ? GroupType.User : GroupType.Computer, status))).ToArray();
        }

        [Fact]
        public void Submitting_SendsTheSelectedGroupsOfEachKind()
        {
            var server = new Server();
            // g0 (user) and g1 (computer) are RemoteAssetMember and so are sent; g2 is NotAMember
            // and is left out.
            DisplayGroup[] groups = Groups(GroupMembershipStatus.RemoteAssetMember, GroupMembershipStatus.RemoteAssetMember, GroupMembershipStatus.NotAMember);

            // A true result with two requests: user first, then computer, each carrying only the
            // chosen group of its kind.
            Assert.True(PermissionRequestHelper.SubmitPermissionRequestsToServer(server, server.UserInfo, server.ComputerInfo, groups));

            Assert.Equal(new[] { GroupType.User, GroupType.Computer }, server.Requests.Select(x => x.Item1).ToArray());
            Assert.Equal(new[] { "g0" }, server.Requests[0].Item2);
            Assert.Equal(new[] { "g1" }, server.Requests[1].Item2);
        }

        [Fact]
        public void Submitting_NothingSelectedOrChanged_SendsNothing_AndAChangedFieldIsSent()
        {
            var server = new Server();
            // One unchosen user group, and fields equal to the server's own: there is nothing to
            // send, and the helper returns null rather than false.
            DisplayGroup[] groups = Groups(GroupMembershipStatus.NotAMember);

            Assert.Null(PermissionRequestHelper.SubmitPermissionRequestsToServer(server, server.UserInfo, server.ComputerInfo, groups));
            Assert.Empty(server.Requests);

            // Only the computer field differs, so a single computer request goes out even though
            // no group is chosen, and no user request is sent.
            Assert.True(PermissionRequestHelper.SubmitPermissionRequestsToServer(server, server.UserInfo, new[] { new Field("room", "2") }, groups));
            Assert.Equal(GroupType.Computer, server.Requests.Single().Item1);
        }

        [Fact]
        public void Submitting_AfterTheUserRequestWasRefused_SendsNoComputerRequest()
        {
            // The server refuses, so the user request is sent first and fails; the helper returns
            // false without sending the computer request.
            var server = new Server { Accepts = false };
            DisplayGroup[] groups = Groups(GroupMembershipStatus.RemoteAssetMember, GroupMembershipStatus.RemoteAssetMember);

            Assert.False(PermissionRequestHelper.SubmitPermissionRequestsToServer(server, server.UserInfo, server.ComputerInfo, groups));
            Assert.Equal(GroupType.User, server.Requests.Single().Item1);
        }

        [Fact]
        public void SelectAll_IsSetClearedOrMixed_OverTheGroupsThatCanBeChosen()
        {
            // The model is needed only to build the page; it holds no checkout requests and an
            // empty product name.
            using (var model = new WizardModel(new CheckoutRequest[0], new CustomWizardInfo(WizardMode.ActivateAll, string.Empty, default(Version), DemoStartMode.BrowseAll), new WizardClient(CultureInfo.InvariantCulture), SourceOfActivation.Application))
            {
                // g0 and g2 are user groups AvailableOnServer and g1 is Joined; the two available
                // groups count as selected.
                var request = new Request { GroupInfo = Groups(GroupMembershipStatus.AvailableOnServer, GroupMembershipStatus.Joined, GroupMembershipStatus.AvailableOnServer) };
                using (var page = new PermissionRequestGroupsPageViewModel(model, UserAccountServiceProvider.CreateUserAccountService(), request))
                {
                    var changed = new List<string>();
                    // Records every property name the page raises, so the test can check that the
                    // select-all state announced its change.
                    page.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

                    // Joined groups can't be chosen and don't count.
                    Assert.True(page.AreAllSelectableDisplayGroupsSelected);

                    // Setting the last group to RequestMembership makes it count as not selected;
                    // with one of the two choosable groups selected, the state becomes null,
                    // meaning mixed.
                    page.GroupInfo.Last().MembershipStatus = GroupMembershipStatus.RequestMembership;
                    Assert.Null(page.AreAllSelectableDisplayGroupsSelected);
                    Assert.Contains(nameof(page.AreAllSelectableDisplayGroupsSelected), changed);

                    // With both choosable groups set to RequestMembership, none counts as selected
                    // and the state becomes false.
                    page.GroupInfo.First().MembershipStatus = GroupMembershipStatus.RequestMembership;
                    Assert.False(page.AreAllSelectableDisplayGroupsSelected);
                }
            }
        }
    }
}
