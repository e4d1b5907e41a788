/*
 * Drives a task proxy the way the engine exchange uses it. Channels are created on it, and its
 * configuration is saved as JSON and parsed with JObject. The queued read-backs are taken from
 * QueryString, and a reply in the same JSON shape is parsed before the range is read. The reply
 * must be parsed before GetMinMax answers. ClearConfiguration drops the staged channels, the queue
 * and the parsed answers.
 */
using System;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.DAQmx.Internal;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The task proxy the processing element hands to the engine: a created channel is staged in the task's JSON
    /// configuration under its task-qualified name with its range, its read-backs are queued, and the range is read
    /// from the engine's answer by the channel's type; clearing the configuration starts a new task.
    /// </summary>
    public class TaskProxyTests
    {
        [Fact]
        public void CreatedChannelIsConfiguredQueriedAndReadBackByItsType()
        {
            var task = new LumberjackTaskProxy("T");
            // The name argument is empty, so the channel is keyed by its source in the saved
            // configuration.
            task.CreateAIVoltageChan("Dev1/ai0", "", DaqTaskProxy.DefaultTerminalConfig, -10.0, 10.0, VoltageUnits2.Volts, null);

            task.InternalSaveTaskToString(string.Empty, TaskStringFormat.JSON, out var json);
            var configuration = JObject.Parse(json);
            // ToDictionary throws on a repeated attribute number, so each attribute may appear
            // only once per channel.
            var channel = configuration["channel"]["Dev1/ai0"].ToDictionary(a => (long)a["attribute"], a => a["value"]);
            Assert.Equal("Dev1/ai0", (string)channel[6389]);
            // The task name T is put in front of the source under attribute 8977.
            Assert.Equal("T/Dev1/ai0", (string)channel[8977]);
            // The bounds passed to the create call, 10 and -10, come back under 6109 and 6110.
            Assert.Equal(10.0, (double)channel[6109]);
            Assert.Equal(-10.0, (double)channel[6110]);
            // The device list is taken from the source's leading device name.
            task.GetTaskDevices(out var devices);
            Assert.Equal("Dev1", devices);
            // Only JSON output is produced; asking for INI throws.
            Assert.Throws<NotImplementedException>(() => task.InternalSaveTaskToString(string.Empty, TaskStringFormat.INI, out _));

            // Each queued entry is flattened to "attribute channel" so that the Contains checks
            // can match it.
            var queued = JArray.Parse(task.QueryString).Select(q => $"{q["attribute"]} {q["channel"]}").ToList();
            Assert.Contains("6271 Dev1/ai0", queued);
            Assert.Contains("6109 Dev1/ai0", queued);
            // An empty reply is refused, while a reply carrying the queued attributes is accepted.
            Assert.False(task.TryParseQueryResponseString("[]"));
            Assert.True(task.TryParseQueryResponseString(
                "[{\"attribute\":6271,\"channel\":\"Dev1/ai0\",\"value\":10100},{\"attribute\":6109,\"channel\":\"Dev1/ai0\",\"value\":9.5},{\"attribute\":6110,\"channel\":\"Dev1/ai0\",\"value\":-9.5}]"));
            // The range comes from the parsed reply, ±9.5, not from the ±10 that was configured.
            task.GetMinMax("Dev1/ai0", out var min, out var max);
            Assert.Equal(-9.5, min);
            Assert.Equal(9.5, max);

            task.ClearConfiguration("U");
            Assert.Equal("U", task.TaskName);
            Assert.False(task.ContainsChannel("Dev1/ai0"));
            // The query queue is emptied along with the channels.
            Assert.Equal("[]", task.QueryString);
            // The earlier answers are gone after clearing, so the range lookup throws instead of
            // returning old values.
            Assert.Throws<JsonTaskQueryManager.AttributeNotRetrievedException>(() => task.GetMinMax("Dev1/ai0", out _, out _));
        }

        [Fact]
        public void RangeOfAChannelTypeWithoutOneIsRefused()
        {
            var task = new LumberjackTaskProxy("T");
            // A digital-input line is created with one channel per line.
            task.CreateDIChan("Dev1/port0/line0", "", LineGrouping.ChanPerLine);
            // The reply has the same format as before but a different value under 6271, and it
            // parses.
            Assert.True(task.TryParseQueryResponseString("[{\"attribute\":6271,\"channel\":\"Dev1/port0/line0\",\"value\":10151}]"));
            // GetMinMax throws NotImplementedException for this channel even though its reply was
            // accepted.
            Assert.Throws<NotImplementedException>(() => task.GetMinMax("Dev1/port0/line0", out _, out _));
        }
    }
}
