/*
 * Tests that run three dialog view models against a recording TargetSession double: feed
 * management, add or edit feed, and disk format. HResult stays null until an operation runs,
 * becomes 0 on success and takes the error code on failure. Disposing a view model disposes its
 * session.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Tests;
using NationalInstruments.RemoteConfiguration.Wpf.Feeds;
using NationalInstruments.RemoteConfiguration.Wpf.Format;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Wpf.Tests
{
    public class FeedsAndFormatTests
    {
        [Fact]
        public async Task TheFeedDialogsModelListsAndChangesTheTargetsFeedsAndKeepsTheLastFailure()
        {
            // Added as feed10 then feed9, yet the query lists feed9 first, so the listing does not
            // follow insertion order.
            var target = new TargetSession();
            target.Feeds.Add(new SoftwareFeed("feed10", "http://feeds/10", true, false));
            target.Feeds.Add(new SoftwareFeed("feed9", "http://feeds/9", true, false));
            using (var model = new FeedManagementViewModel(target))
            {
                await model.QueryFeedsAsync();
                Assert.Equal(new[] { "feed9", "feed10" }, model.Feeds.Select(f => f.Name).ToArray());
                // No operation has run yet, so HResult is still null.
                Assert.Null(model.HResult);

                await model.AddFeedAsync(new SoftwareFeed("extra", "http://feeds/extra", true, true));
                Assert.Equal(0, model.HResult);
                // A second feed named "extra" throws; HResult keeps FeedAlreadyExists and the list
                // stays at three feeds.
                var e = await Assert.ThrowsAsync<SystemConfigurationException>(() => model.AddFeedAsync(new SoftwareFeed("extra", "http://elsewhere", true, true)));
                Assert.Equal((int)ErrorCode.FeedAlreadyExists, model.HResult);
                Assert.Equal(3, model.Feeds.Count);

                var nine = model.Feeds.First();
                // Takes the listed item, its old name and the new feed; the same item object is
                // renamed, and the target holds the new URI under the new name.
                await model.ModifyFeedAsync(nine, "feed9", new SoftwareFeed("feed9b", "http://feeds/9b", false, false));
                Assert.Equal("feed9b", nine.Name);
                Assert.Equal("http://feeds/9b", target.Feeds.Single(f => f.Name == "feed9b").Uri);

                await model.RemoveFeedAsync(nine);
                // The target keeps its insertion order minus the removed feed.
                Assert.Equal(new[] { "feed10", "extra" }, target.Feeds.Select(f => f.Name).ToArray());
                Assert.Equal(0, model.HResult);
            }
            Assert.True(target.IsDisposed);
        }

        [Fact]
        public void AFeedEntryIsValidOnlyWithANameAndLocationAndIsComparedWithTheSavedFeed()
        {
            // Two nulls mean add mode: no feed to edit and no saved feed to compare against.
            var add = new AddEditSoftwareFeedViewModel(null, null);
            Assert.True(add.IsAdd);
            Assert.False(add.FieldsAreValid);
            // A whitespace-only name is invalid; " local " passes and is trimmed to "local", and a
            // new feed defaults to enabled and not trusted.
            add.Name = "  ";
            add.Uri = "http://feeds/a";
            Assert.False(add.FieldsAreValid);
            add.Name = " local ";
            Assert.True(add.FieldsAreValid && add.FieldsHaveChanged);
            var feed = add.ToSoftwareFeed();
            Assert.Equal("local", feed.Name);
            Assert.True(feed.IsEnabled);
            Assert.False(feed.IsTrusted);

            var saved = new SoftwareFeed("local", "http://feeds/a", true, false);
            // Edit mode: the first feed fills the fields and the second is the saved one; the URI
            // differs (b against a), so changes show until it is set back to a.
            var edit = new AddEditSoftwareFeedViewModel(new SoftwareFeed("local", "http://feeds/b", true, false), saved);
            Assert.False(edit.IsAdd);
            Assert.Equal("http://feeds/b", edit.Uri);
            Assert.True(edit.FieldsHaveChanged);
            edit.Uri = "http://feeds/a";
            Assert.False(edit.FieldsHaveChanged);
        }

        [Fact]
        public async Task FormattingFollowsTheTargetsStepsAndRecordsTheOutcome()
        {
            var target = new TargetSession();
            var model = new FormatDiskViewModel(target);
            // The network setting defaults to ResetPrimaryResetOthers.
            Assert.Equal(NetworkInterfaceSettings.ResetPrimaryResetOthers, model.NetworkInterfaceSettings);
            Assert.Null(model.HResult);

            await model.FormatAsync();
            Assert.Equal(OperationState.Succeeded, model.FormatStepState);
            Assert.Equal(OperationState.Succeeded, model.RestartStepState);
            Assert.Equal(OperationState.Succeeded, model.DialogState);
            Assert.Equal(0, model.HResult);
            // A successful format marks all three states Succeeded and records one Format call
            // carrying the chosen setting.
            Assert.Equal("Format ResetPrimaryResetOthers", target.Calls.Single());

            // FailWith makes the session throw: the format step fails, the restart step never runs
            // and stays Pending, and the error code shows in HResult and DetailText.
            var failing = new TargetSession { FailWith = new SystemConfigurationException(string.Empty, ErrorCode.HDFormatFailed) };
            var failed = new FormatDiskViewModel(failing);
            await failed.FormatAsync();
            Assert.Equal(OperationState.Failed, failed.FormatStepState);
            Assert.Equal(OperationState.Pending, failed.RestartStepState);
            Assert.Equal(OperationState.Failed, failed.DialogState);
            Assert.Equal((int)ErrorCode.HDFormatFailed, failed.HResult);
            Assert.Contains(((int)ErrorCode.HDFormatFailed).ToString(), failed.DetailText);

            // Disposing the failed model also disposes its session.
            failed.Dispose();
            Assert.True(failing.IsDisposed);
        }
    }
}
