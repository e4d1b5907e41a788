using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Config.cDAQSync;
using NationalInstruments.Config.DAQAsync;
using NationalInstruments.Config.MAX;
using Xunit;

namespace NationalInstruments.Config.cDAQSync.Tests
{
    /// <summary>
    /// The jobs the page runs through the host's script object: the host starts a job and later calls back with
    /// its result set (quoted tag='base64 UTF-16 value' lines).
    /// </summary>
    public class HostJobTests
    {
        const string NullGuid = "{00000000-0000-0000-0000-000000000000}";
        const string NoValue = "{86EC60B0-51D7-4AAA-A49E-8121AE20D992}";

        [Fact]
        public void VerifyJob_StartsThroughTheHostAndCompletesWithTheDisconnectedConnections()
        {
            var host = new Host { Key = "{6B1E3C1A-0000-4000-8000-000000000001}" };
            ExternalHostApp.Current.StartExternalCommunication(host);
            var job = new cDAQSyncVerifyJobEventArgs();
            DAQAsyncJobEventArgs completed = null;
            job.Complete += (sender, e) => completed = e;

            DAQAsyncJobManager.Instance.StartJob(job);
            Assert.Equal(new[] { "cDAQSyncVerify " }, host.Started);

            // A value the sender marks as missing is dropped.
            string results = Line("tXAPAsyncJobKey", host.Key) + Line("DisconnectedConnectionArray", "Mod2/port1, Mod1/port0")
                + "'DAQmxErrorCode'='" + NoValue + "'\n";
            DAQAsyncJobManager.Instance.ProviderAsyncJobComplete(results);

            Assert.Same(job, completed);
            Connection disconnected = Assert.Single(job.DisconnectedConnections);
            Assert.Equal("Mod1/port0", disconnected.InputConnection);
            Assert.Throws<KeyNotFoundException>(() => job.Results.getIntForKey(DAQResultSet.DAQKey.DAQmxErrorCode));

            host.Key = NullGuid;
            Assert.Throws<InvalidOperationException>(() => DAQAsyncJobManager.Instance.StartJob(new cDAQSyncDiscoverJobEventArgs()));
        }

        [Fact]
        public void DAQmxError_ReadsCodeDescriptionAndReportItemsOfAResultSet()
        {
            var error = new DAQmxError(Line("DAQmxErrorCode", "-201003") + "\n" + Line("DAQmxErrorCodeDescription", "Device cannot be accessed.")
                + Line("DAQmxErrorCodeReportItems", "Device: cDAQ1Mod1") + "'Unknown'='" + Base64("x") + "'\n");

            Assert.Equal(-201003, error.Code);
            Assert.Equal("Device cannot be accessed.", error.Description);
            Assert.Equal("Device: cDAQ1Mod1", error.ReportItems);
        }

        /// <summary>'=' separates tag and value, so the sender leaves the base64 padding off.</summary>
        static string Line(string tag, string value)
        {
            return "'" + tag + "'='" + Base64(value).TrimEnd('=') + "'\n";
        }

        static string Base64(string value)
        {
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>The host page's script object: its methods are called by name.</summary>
        public class Host
        {
            public string Key;
            public readonly List<string> Started = new List<string>();

            public object BeginAsyncJob(DAQAsyncJobType jobType, string arguments)
            {
                Started.Add(jobType + " " + arguments);
                return Key;
            }
        }
    }
}
