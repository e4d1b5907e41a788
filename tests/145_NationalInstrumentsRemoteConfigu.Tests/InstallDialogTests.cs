/*
 * Drives the install dialog's view model through its pages against a Rig whose Shell, Target,
 * Feeds, Host and Server each test sets up. A test fills in the target's system image, its
 * installed and available components, and its feeds. It then opens the dialog with Open, awaits
 * InitializeAsync and checks which page view model is active, stepping on with the pages'
 * NavigateNextCommand. Message boxes go into a list instead of being shown, so a test can assert
 * that none appeared. Shell answers, feeds and target data are all set before InitializeAsync,
 * because the first page is checked right after it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Tests;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.RemoteConfiguration.Wpf.Software;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Wpf.Tests
{
    /// <summary>
    /// The install dialog's model over the software model as its factory builds it, with the target the tests play
    /// and its feeds on a loopback feed server.
    /// </summary>
    public class InstallDialogTests
    {
        /// <summary>
        /// Passes the id again as the third constructor argument and null as the last; the type
        /// defaults to Standard.
        /// </summary>
        private static SoftwareComponent Component(string id, string version, ComponentType type = ComponentType.Standard) =>
            new SoftwareComponent(id, version, id, type, null);

        /// <summary>
        /// The help file name is passed as it is. MessageBoxFunction records each message and
        /// answers MessageBoxResult.None, so no box blocks the test and a test can check afterwards
        /// that nothing was reported.
        /// </summary>
        private static InstallViewModel Open(Rig rig, List<string> messages)
        {
            return new InstallViewModel(rig.Model, "help.chm")
            {
                MessageBoxFunction = (message, button) =>
                {
                    messages.Add(message);
                    return MessageBoxResult.None;
                },
            };
        }

        [Fact]
        public async Task ATargetThatReachesItsFeedsGetsItsSoftwareListedAndInstalled()
        {
            using (var rig = new Rig())
            {
                // The answer that FetchingOverHttp installs is kept before Answer is replaced, so
                // the new answer can hand every other command on to it.
                var fetch = rig.Shell.FetchingOverHttp().Answer;
                // A command starting with "opkg info" gets exit code 0 and a Recommends line
                // naming ni-visa; anything else falls through to the fetching answer.
                rig.Shell.Answer = command => command.StartsWith("opkg info")
                    ? new SshCommandResult(0, "Recommends: ni-visa\n", string.Empty)
                    : fetch(command);
                rig.AddFeed("main");
                rig.Target.SystemImage = Component("base", "2024.1", ComponentType.BaseSystemImage);
                rig.Target.Installed.Add(Component("ni-daqmx", "20.0"));
                // ni-daqmx 20.0 is installed and 21.0.1 is newer, so it becomes the single update.
                // ni-visa is not installed, so its two versions form the single addable entry,
                // listed newest first.
                rig.Target.Available.AddRange(new[] { Component("ni-daqmx", "20.0"), Component("ni-daqmx", "21.0.1"), Component("ni-visa", "3.0"), Component("ni-visa", "3.1") });
                // The preview always succeeds, reports the requested installs as its installs, and
                // has no removals and no broken dependencies.
                rig.Target.Preview = (install, remove) => new SoftwareOperationResult(true, install.ToList(), new SoftwareComponent[0], new Dependency[0]);
                var messages = new List<string>();
                var dialog = Open(rig, messages);

                await dialog.InitializeAsync();

                var selection = Assert.IsType<PackageSelectionPageViewModel>(dialog.ActiveViewModel);
                Assert.Contains("/feeds/main/Packages", rig.Server.Requests);
                // With an update available, the selection page opens on the Update tab.
                Assert.Equal(PackageSelectionTab.Update, selection.SelectedTab);
                var update = Assert.Single(selection.UpdatableSoftware);
                Assert.Equal("21.0.1", update.FullVersion);
                var add = Assert.Single(selection.AddableSoftware);
                Assert.Equal(new[] { "3.1", "3.0" }, add.AllVersionComponents.Select(v => v.FullVersion).ToArray());
                // ni-visa starts selected, matching the Recommends line in the opkg info answer,
                // and NumberOfComponentsToAdd counts it.
                Assert.True(add.IsSelected);
                Assert.Equal(1, selection.NumberOfComponentsToAdd);
                Assert.True(selection.NavigateNextCommand.CanExecute);

                // Selecting the update as well makes two changes; the review lists ni-daqmx first,
                // while the target's install call names ni-visa first.
                update.IsSelected = true;
                await selection.NavigateNextCommand.ExecuteAsync();
                var review = Assert.IsType<InstallReviewPageViewModel>(dialog.ActiveViewModel);
                Assert.Equal(new[] { "ni-daqmx", "ni-visa" }, review.ChangesToReview.Select(c => c.PackageName).ToArray());

                await review.NavigateNextCommand.ExecuteAsync();
                Assert.IsType<InstallSucceededPageViewModel>(dialog.ActiveViewModel);
                // A successful install leaves HResult at 0, and the last recorded target call
                // names both packages after the plus and none after the minus.
                Assert.Equal(0, dialog.HResult);
                Assert.Equal("Install +ni-visa,ni-daqmx -", rig.Target.Calls.Last());
                Assert.Empty(messages);
            }
        }

        [Fact]
        public async Task AnOfflineTargetIsSentToTroubleshootingOrShownTheFeedsNothingReaches()
        {
            using (var rig = new Rig())
            {
                rig.AddFeed("missing", onServer: false);
                rig.Target.SystemImage = Component("base", "2024.1", ComponentType.BaseSystemImage);
                var dialog = Open(rig, new List<string>());
                await dialog.InitializeAsync();
                // Neither the target nor the host reaches the feed.
                Assert.IsType<OfflineTroubleshootingPageViewModel>(dialog.ActiveViewModel);
            }

            using (var rig = new Rig())
            {
                rig.AddFeed("main");
                var missing = rig.AddFeed("missing", onServer: false);
                rig.Target.SystemImage = Component("base", "2024.1", ComponentType.BaseSystemImage);
                var dialog = Open(rig, new List<string>());
                await dialog.InitializeAsync();
                // The host could serve one feed, but not both: the one nothing reaches is shown.
                var page = Assert.IsType<InvalidFeedsPageViewModel>(dialog.ActiveViewModel);
                // Only the value AddFeed returned for the unreachable feed is listed; the feed the
                // server holds is not.
                Assert.Equal(new[] { missing }, page.InaccessibleFeedMessages);
                Assert.True(page.CloseCommand.CanExecute);
            }
        }

        [Fact]
        public async Task TheProxyPromptChecksThePortBeforeHostingAndReportsABusyOneInline()
        {
            using (var rig = new Rig())
            {
                // Unlike the tests that call FetchingOverHttp, this shell doesn't fetch for the
                // target, so the prompt offers only the host proxy and preselects it.
                rig.AddFeed("main");
                rig.Target.SystemImage = Component("base", "2024.1", ComponentType.BaseSystemImage);
                var messages = new List<string>();
                var dialog = Open(rig, messages);
                await dialog.InitializeAsync();

                var prompt = Assert.IsType<OfflineFeedPromptPageViewModel>(dialog.ActiveViewModel);
                Assert.True(prompt.ShouldShowProxyOption);
                Assert.False(prompt.ShouldShowTargetOption);
                Assert.Equal(FeedConnectionSources.HostProxy, prompt.SelectedInstallOption);
                Assert.Equal(LocalizedResources.InstallDialog_AllowProxyPrompt, prompt.DetailsMessage);

                // Port 80 is reported as out of range when Next runs, and Host.Started stays
                // empty, so nothing is hosted on a rejected port.
                prompt.ProxyOptionSelectedPort = "80";
                await prompt.NavigateNextCommand.ExecuteAsync();
                Assert.Equal(LocalizedResources.InstallDialog_PortOutOfRangeWarning, prompt.ProxyOptionSelectedPortErrorMessage);
                Assert.Empty(rig.Host.Started);

                // The loopback server's own port is in range, so the error clears at once. On Next
                // that port is found taken, and the prompt stays active without hosting feeds.
                prompt.ProxyOptionSelectedPort = rig.Server.Port.ToString();
                Assert.False(prompt.ProxyOptionSelectedPortHasError);
                await prompt.NavigateNextCommand.ExecuteAsync();
                Assert.Equal(LocalizedResources.InstallDialog_PortInUseWarning, prompt.ProxyOptionSelectedPortErrorMessage);
                Assert.Same(prompt, dialog.ActiveViewModel);
                Assert.False(rig.Feeds.IsHostingFeeds);
                // Both port errors are shown on the page itself, never as message boxes.
                Assert.Empty(messages);
            }
        }

        [Fact]
        public async Task ABrokenDependencyBlocksTheChangeAndAFailedInstallEndsOnTheFailurePage()
        {
            using (var rig = new Rig())
            {
                rig.Shell.FetchingOverHttp();
                rig.AddFeed("main");
                rig.Target.SystemImage = Component("base", "2024.1", ComponentType.BaseSystemImage);
                // app is Essential, so as the single removable entry it cannot be selected.
                var app = Component("app", "1.0", ComponentType.Essential);
                rig.Target.Installed.Add(app);
                rig.Target.Available.Add(Component("lib", "2.0"));
                // The broken dependency pairs the installed app with lib 1.0 while only lib 2.0 is
                // available. The preview reports failure with that dependency whatever is
                // requested.
                var broken = new Dependency(app, Component("lib", "1.0"));
                rig.Target.Preview = (install, remove) => new SoftwareOperationResult(false, install.ToList(), new SoftwareComponent[0], new[] { broken });
                var dialog = Open(rig, new List<string>());
                // Stays null until CloseRequested fires, then holds the event's Result.
                bool? closed = null;
                dialog.CloseRequested += (sender, e) => closed = e.Result;
                await dialog.InitializeAsync();

                var selection = Assert.IsType<PackageSelectionPageViewModel>(dialog.ActiveViewModel);
                Assert.False(selection.RemovableSoftware.Single().CanSelect);
                selection.AddableSoftware.Single().IsSelected = true;
                await selection.NavigateNextCommand.ExecuteAsync();
                var review = Assert.IsType<InstallReviewPageViewModel>(dialog.ActiveViewModel);
                var row = review.ChangesToReview.Last();
                // The broken dependency is the last review row, in the BrokenDependency group with
                // an empty version, and it disables Next.
                Assert.Same(ReviewComponentGroup.BrokenDependency, row.Group);
                Assert.Equal(string.Empty, row.FullVersion);
                Assert.False(review.NavigateNextCommand.CanExecute);

                // Were it installed anyway, the target's refusal ends on the failure page with its code.
                review.NavigateNextCommand.CanExecute = true;
                // FailWith makes the target throw with ErrorCode.InstallFailed; the failure page
                // shows the exception message as Details, and the dialog takes the code as its
                // HResult.
                rig.Target.FailWith = new SystemConfigurationException("refused", ErrorCode.InstallFailed);
                await review.NavigateNextCommand.ExecuteAsync();
                var failed = Assert.IsType<InstallFailedPageViewModel>(dialog.ActiveViewModel);
                Assert.Equal("refused", failed.Details);
                Assert.Equal((int)ErrorCode.InstallFailed, dialog.HResult);
                // Closing from the failure page raises CloseRequested with Result false.
                failed.CloseCommand.Execute();
                Assert.False(closed);
            }
        }
    }
}
