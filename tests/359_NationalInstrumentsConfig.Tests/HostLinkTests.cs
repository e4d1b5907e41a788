/*
 * Tests the host link held by ExternalHostApp.Current. Notices from the page should reach the
 * script object registered with StartExternalCommunication. Target state passed to
 * UpdateTargetState should reach the System API framework, with change events raised only for
 * flags whose value changes. Both tests share the one host object, so each restores it in finally:
 * the first unlinks the script, and the second sets the target state back to all true.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Config.MAX;
using Xunit;

namespace NationalInstruments.Config.NetworkConfig.Tests
{
    /// <summary>
    /// The pages' link to their host (ExternalHostApp): the target's state the host passes in, and the page's
    /// notices that go out to the host's script object.
    /// </summary>
    public class HostLinkTests
    {
        /// <summary>A host script object that records the calls it receives.</summary>
        public class RecordingHost
        {
            /// <summary>
            /// Each call appends one line with its name and arguments, so the test can compare
            /// exact order and values.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void NotifyApplyComplete(int code, string message)
            {
                Calls.Add("NotifyApplyComplete " + code + " " + message);
            }

            public void SetIsDirty(bool isDirty)
            {
                Calls.Add("SetIsDirty " + isDirty);
            }

            public void RebootTarget()
            {
                Calls.Add("RebootTarget");
            }
        }

        [Fact]
        public void Notices_GoToTheLinkedHostAndAreDroppedWithoutOne()
        {
            ExternalHostApp host = ExternalHostApp.Current;
            var script = new RecordingHost();
            host.StartExternalCommunication(script);
            try
            {
                host.NotifyApplyComplete(-5, "refused");
                host.IsDirty = true;
                // Invoke by name reaches RebootTarget on the script object. "PowerOff" below has
                // no matching method on RecordingHost and is expected to throw
                // InvalidOperationException.
                host.External.Invoke("RebootTarget");
                Assert.Equal(new[] { "NotifyApplyComplete -5 refused", "SetIsDirty True", "RebootTarget" }, script.Calls);
                Assert.Throws<InvalidOperationException>(() => host.External.Invoke("PowerOff"));
            }
            finally
            {
                // Passing null unlinks the script. This runs even if an assertion failed, so later
                // tests never see a linked host.
                host.StartExternalCommunication(null);
            }

            // With no host linked, these notices are expected to be dropped without throwing, so
            // the count stays at the three recorded above.
            host.NotifyApplyComplete(0, null);
            host.IsDirty = false;
            Assert.Equal(3, script.Calls.Count);
            // Without a linked host, even a method the script had is expected to throw.
            Assert.Throws<InvalidOperationException>(() => host.External.Invoke("RebootTarget"));
        }

        [Fact]
        public void TargetState_IsPassedToTheFrameworkAndOnlyItsChangesAreRaised()
        {
            ExternalHostApp host = ExternalHostApp.Current;
            // Starting from all true makes each of the two updates below change exactly one flag.
            host.UpdateTargetState(true, true, true);
            var raised = new List<string>();
            EventHandler connected = (sender, e) => raised.Add("connected");
            EventHandler known = (sender, e) => raised.Add("known");
            EventHandler running = (sender, e) => raised.Add("running");
            host.IsConnectedChanged += connected;
            host.IsSysWebServerKnownChanged += known;
            host.IsSysWebServerRunningChanged += running;
            try
            {
                // The arguments are connected, known, running. The first update flips only running
                // and the second only connected, while known stays true, so the expected events
                // are running then connected and never known.
                host.UpdateTargetState(true, true, false);
                host.UpdateTargetState(false, true, false);

                Assert.Equal(new[] { "running", "connected" }, raised);
                Assert.False(host.SysApiFramework.IsTargetConnected);
                Assert.False(host.SysApiFramework.IsWebServerRunning);
                Assert.True(host.SysApiFramework.IsWebServerKnown);
            }
            finally
            {
                host.IsConnectedChanged -= connected;
                host.IsSysWebServerKnownChanged -= known;
                host.IsSysWebServerRunningChanged -= running;
                // All true is restored because the host is shared with the other tests.
                host.UpdateTargetState(true, true, true);
            }
        }
    }
}
