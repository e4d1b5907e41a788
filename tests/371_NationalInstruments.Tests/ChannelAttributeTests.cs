/*
 * Drives channel and timing attribute setters against a JsonTaskConfigurationBuilder and a
 * JsonTaskQueryManager, then parses their compiled JSON to see what was staged and queued. The
 * create-task string has a "task" array and a "channel" object keyed by channel name. Each entry
 * holds attribute and value pairs. The query string is an array of attribute and channel pairs,
 * and answers come back through TryParseQueryResponseString.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.DAQmx.Internal;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The DAQmx provider's channel attribute rules as its task proxy runs them: a set stages the value in the task's
    /// configuration and (for the AI limits, not for the channel's enable) queues its read-back; the read-back is read
    /// only once the engine has answered; a reset takes only that channel's entry out.
    /// </summary>
    public class ChannelAttributeTests
    {
        [Fact]
        public void ChannelSetsStageTheValueAndQueueTheirReadBack()
        {
            var configuration = new JsonTaskConfigurationBuilder();
            var queries = new JsonTaskQueryManager(null);
            var channel = new LumberjackAttributes.ChannelAttributes(configuration, queries);

            channel.SetAIMax("Dev1/ai0", 10.0);
            channel.SetAIMax("Dev1/ai1", 5.0);
            channel.SetChanEnable("Dev1/ai0", 1);

            var channels = JObject.Parse(configuration.CompileCreateTaskString())["channel"];
            // A channel's entries keep the order they were set: the AIMax code first, then the
            // enable's.
            Assert.Equal(new[] { 6109L, 6482L }, channels["Dev1/ai0"].Select(a => (long)a["attribute"]));
            Assert.Equal(10.0, (double)channels["Dev1/ai0"][0]["value"]);
            var queued = JArray.Parse(queries.CompileQueryString());
            // Only the two AIMax sets are queued; the enable set staged its value but queued no
            // query.
            Assert.Equal(new[] { "6109 Dev1/ai0", "6109 Dev1/ai1" }, queued.Select(q => $"{q["attribute"]} {q["channel"]}"));

            // The read-back is queued but not yet answered, so the get throws instead of returning
            // a default.
            Assert.Throws<JsonTaskQueryManager.AttributeNotRetrievedException>(() => channel.GetAIMax("Dev1/ai0", out _));
            // The answer, 9.5, differs from the staged 10.0, which shows the get returns the
            // read-back and not the staged value.
            Assert.True(queries.TryParseQueryResponseString("[{\"attribute\":6109,\"channel\":\"Dev1/ai0\",\"value\":9.5}]"));
            channel.GetAIMax("Dev1/ai0", out var max);
            Assert.Equal(9.5, max);
            // Only channels whose read-back was answered appear; Dev1/ai1 was queued but never
            // answered.
            Assert.Equal(new[] { "Dev1/ai0" }, channel.GetAllAIMax().Keys);

            channel.ResetAIMax("Dev1/ai0");
            channels = JObject.Parse(configuration.CompileCreateTaskString())["channel"];
            // The reset removes only the AIMax entry of Dev1/ai0; its enable entry stays, and
            // Dev1/ai1's value is untouched.
            Assert.Equal(new[] { 6482L }, channels["Dev1/ai0"].Select(a => (long)a["attribute"]));
            Assert.Equal(5.0, (double)channels["Dev1/ai1"][0]["value"]);
        }

        [Fact]
        public void TaskAndChannelAttributesStageInOneConfiguration()
        {
            var configuration = new JsonTaskConfigurationBuilder();
            var attributes = new LumberjackAttributes(configuration, new JsonTaskQueryManager(null));

            attributes.Timing.SetSampQuantSampPerChan(1000.0);
            attributes.Channel.SetCICountEdgesGateTerm("Dev1/ctr0", "/Dev1/PFI0");

            var task = JObject.Parse(configuration.CompileCreateTaskString());
            // Task-level attributes go in the "task" array, and channel-level ones go under the
            // channel name in the same configuration.
            Assert.Equal(0x1310L, (long)task["task"][0]["attribute"]);
            Assert.Equal(0x30EEL, (long)task["channel"]["Dev1/ctr0"][0]["attribute"]);
            Assert.Equal("/Dev1/PFI0", (string)task["channel"]["Dev1/ctr0"][0]["value"]);

            attributes.Timing.ResetSampQuantSampPerChan();
            // The reset leaves an empty "task" array rather than removing the key.
            Assert.Empty(JObject.Parse(configuration.CompileCreateTaskString())["task"]);
        }
    }
}
