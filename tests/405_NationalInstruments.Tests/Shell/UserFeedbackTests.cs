/*
 * Checks that UserFeedbackViewModel stores sent feedback and the user's address as preferences,
 * which are held in memory and cleared before and after each test.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.UserFeedback;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The feedback dialog's model: sent feedback is committed, and the user's address is offered again (the preferences
    /// are kept in memory here).</summary>
    [Collection("Preferences")]
    public sealed class UserFeedbackTests : System.IDisposable
    {
        public UserFeedbackTests()
        {
            X3PreferencesHelper.InMemoryOnly = true;
            // Calling Dispose here clears any preference left by another test in the same
            // collection before this one starts.
            Dispose();
        }

        public void Dispose()
        {
            PreferencesHelper.ClearPreference(typeof(UserFeedbackViewModel), "FeedbackSent");
            PreferencesHelper.ClearPreference(typeof(UserFeedbackViewModel), "EmailId");
        }

        [Fact]
        public void AfterTheFirstFeedbackIsSentTheDialogOffersTheUsersAddressAgain()
        {
            var first = new UserFeedbackViewModel(null);
            Assert.True(first.IsFirstLaunchOfFeedback);
            Assert.Equal(string.Empty, first.EmailId);
            first.EmailId = "user@example.com";
            // CommitResult stays false until CommitChanges runs, and a fresh model afterwards
            // reads back the stored address.
            Assert.False(first.CommitResult);

            first.CommitChanges();

            Assert.True(first.CommitResult);
            var next = new UserFeedbackViewModel(null);
            Assert.False(next.IsFirstLaunchOfFeedback);
            Assert.Equal("user@example.com", next.EmailId);
            Assert.False(next.CommitResult);
        }
    }
}
