/*
 * Checks the state module's JSON forms without a bus. ApplyStateStringFunctionRequest writes the
 * state and the queue flag into an argument array, and ApplyStateStringFunctionArgs reads them
 * back through the private Arguments wrapper. ApplyStateStringFunctionResult makes the round trip
 * through FunctionResult. The tests pin the exact serialized text and which malformed inputs raise
 * FormatException.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.SystemsManagement.State.Tests
{
    /// <summary>The state module's request, arguments and result through their JSON forms, and the rules they read by.</summary>
    public class StateJsonFormTests
    {
        /// <summary>
        /// A minimal IFunctionArgs around raw text, so the parser can be fed any string, including
        /// malformed ones.
        /// </summary>
        private sealed class Arguments : IFunctionArgs
        {
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }

        private static ApplyStateStringFunctionArgs Read(string serializedArgs) =>
            ApplyStateStringFunctionArgs.GetSpecificFunctionArgs(new Arguments(serializedArgs));

        [Fact]
        public void ArgumentsRoundTripThroughTheirJsonForm()
        {
            var queued = new ApplyStateStringFunctionRequest("{\"a\":[1,\"b\"]}", true);
            Assert.Equal("state.high", queued.Name);
            // With queue set, a kwarg object follows the state. Without it, the array holds the
            // state alone, as the next request shows.
            Assert.Equal("[{\"a\":[1,\"b\"]}, {\"__kwarg__\": true, \"queue\": true}]", queued.Arguments.SerializedArgs);
            var read = ApplyStateStringFunctionArgs.GetSpecificFunctionArgs(queued.Arguments);
            Assert.Equal(("{\"a\":[1,\"b\"]}", true), (read.JsonStateString, read.Queue));

            var immediate = new ApplyStateStringFunctionRequest("{}", false);
            Assert.Equal("[{}]", immediate.Arguments.SerializedArgs);
            Assert.False(ApplyStateStringFunctionArgs.GetSpecificFunctionArgs(immediate.Arguments).Queue);
        }

        [Fact]
        public void QueueIsTheFirstBooleanQueueAndOtherFormsAreFormatErrors()
        {
            // A string "true" is not a boolean, so it does not count as queue.
            Assert.False(Read("[{}, {\"queue\": \"true\"}]").Queue);
            // The first object with a boolean queue decides: the earlier false wins over the later
            // true, and the non-object 7 is passed over without error.
            Assert.False(Read("[{}, 7, {\"queue\": false}, {\"queue\": true}]").Queue);
            Assert.True(Read("[{}, {\"x\": 1}, {\"queue\": true}]").Queue);

            // Empty text, truncated JSON, a bare object instead of an array, and a bare string all
            // fail to read as the argument array.
            foreach (var serializedArgs in new[] { "", "[{", "{\"queue\": true}", "\"state\"" })
            {
                Assert.Throws<FormatException>(() => Read(serializedArgs));
            }
        }

        [Fact]
        public void ResultsRoundTripThroughTheirJsonForm()
        {
            var returned = new Dictionary<string, object> { ["cmd_|-a_|-echo a_|-run"] = new Dictionary<string, object> { ["result"] = true, ["changes"] = new Dictionary<string, object> { ["retcode"] = 3 } } };
            var sent = new ApplyStateStringFunctionResult(ErrorCode.Fail, false, 3, returned);
            var read = ApplyStateStringFunctionResult.GetSpecificResult(new FunctionResult(sent));
            Assert.Equal((ErrorCode.Fail, false, (int?)3), (read.StatusCode, read.Success, read.ReturnCode));
            var state = (Dictionary<string, object>)read.ReturnedData["cmd_|-a_|-echo a_|-run"];
            Assert.Equal((true, 3), ((bool)state["result"], (int)((Dictionary<string, object>)state["changes"])["retcode"]));

            // A null serialized result reads as empty ReturnedData. A JSON string that is not an
            // object is a format error wrapping FormatNotRecognized.
            Assert.Empty(ApplyStateStringFunctionResult.GetSpecificResult(new FunctionResult(null, ErrorCode.Success, true, 0)).ReturnedData);
            var error = Assert.Throws<FormatException>(() => ApplyStateStringFunctionResult.GetSpecificResult(new FunctionResult("\"done\"", ErrorCode.Success, true, 0)));
            Assert.Equal(ErrorCode.FormatNotRecognized, ((SystemsManagementException)error.InnerException).ErrorCode);
        }
    }
}
