/*
 * Checks the browser when the engine's native library is missing. Synchronous browsing throws
 * DllNotFoundException, and an asynchronous browse passes that error and its user state to the
 * completed event. A location that does not start with a machine, and a variable type asked of the
 * remote root, are refused with InvalidOperationException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.NetworkVariable.Tests
{
    /// <summary>
    /// Browsing goes to the native library of the network variable engine, which is not installed here.
    /// </summary>
    public class BrowserTests
    {
        [Fact]
        public void BrowsingWithoutTheEngineReportsTheMissingLibrary()
        {
            using (var browser = new Browser())
            {
                // The remote root and a path below a machine both reach the native call.
                Assert.Throws<DllNotFoundException>(() => browser.GetSubitems(Browser.RemoteRoot));
                Assert.Throws<DllNotFoundException>(() => browser.GetSubitems(@"\\localhost\system"));
            }
        }

        [Fact]
        public async Task AnAsynchronousBrowseHandsItsErrorAndStateToTheCompletedEvent()
        {
            // Run where no synchronization context is current, so the completion is raised on a pool thread.
            await Task.Run(() =>
            {
                using (var browser = new Browser())
                using (var completed = new ManualResetEvent(false))
                {
                    GetSubitemsCompletedEventArgs result = null;
                    browser.GetSubitemsCompleted += (sender, e) => { result = e; completed.Set(); };

                    // "state" is the user state that the completed event's arguments must return.
                    browser.GetSubitemsAsync(@"\\localhost", "state");

                    // The wait is capped at 10 seconds, so a missing completion fails the test
                    // instead of hanging it.
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(10)));
                    Assert.IsType<DllNotFoundException>(result.Error);
                    Assert.Equal("state", result.UserState);
                    // Because Error is set, reading Items throws TargetInvocationException, as
                    // AsyncCompletedEventArgs does for failed operations.
                    Assert.Throws<System.Reflection.TargetInvocationException>(() => result.Items);
                }
            });
        }

        [Fact]
        public void ALocationMustStartAtAMachine()
        {
            using (var browser = new Browser())
            {
                // Without a leading "\\" the path is refused with InvalidOperationException, and
                // no DllNotFoundException is raised.
                Assert.Throws<InvalidOperationException>(() => browser.GetSubitems(@"localhost\system"));
            }
        }

        [Fact]
        public void TheRemoteRootIsNoVariable()
        {
            Assert.Equal(BrowserItemType.Root, Browser.RemoteRoot.ItemType);
            Assert.Throws<InvalidOperationException>(() => Browser.RemoteRoot.GetVariableType());
        }
    }
}
