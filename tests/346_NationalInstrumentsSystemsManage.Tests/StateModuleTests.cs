/*
 * Runs state.high jobs through the client against StateMinionServer with one shared fixture. Its
 * three minions cover the idle, busy and module-less cases. ApplyAsync always sends EchoHello with
 * the same JobOptions, so each test varies only the minion and the queue flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.SystemsManagement.State.Tests
{
    /// <summary>
    /// The state module's job through the client as the program gets it (<see cref="SystemsManager.InitializeLocalServerInstance"/>),
    /// over the bus to the systems-management service the tests play.
    /// </summary>
    public class StateModuleTests : IClassFixture<StateModuleTests.Connection>
    {
        /// <summary>
        /// One cmd.run state named hello. The server passes over its __sls__ key, and a command
        /// starting with "echo " is the only kind the server reports as succeeding.
        /// </summary>
        private const string EchoHello = "{\"hello\":{\"__sls__\":\"ipk\",\"cmd\":[\"run\",{\"name\":\"echo hello\"}]}}";
        private readonly SystemsManager _client;

        public StateModuleTests(Connection connection) => _client = connection.Client;

        public sealed class Connection : IDisposable
        {
            public Connection()
            {
                Server = new StateMinionServer();
                Server.Minions["minion-rio"] = false;
                Server.Minions["minion-busy"] = true;
                Server.Minions["minion-old"] = null;
                Client = SystemsManager.InitializeLocalServerInstance();
            }

            public StateMinionServer Server { get; }

            public SystemsManager Client { get; }

            public void Dispose()
            {
                Server.Dispose();
                SystemsManager.ReleaseLocalServerInstance();
            }
        }

        private Task<ApplyStateStringFunctionResult> ApplyAsync(string minionId, bool queue) =>
            _client.ApplyStateStringAsync(minionId, EchoHello, queue, new JobOptions { UseQueue = true, Timeout = 30 });

        [Fact]
        public async Task AppliesAStateOnAMinion()
        {
            var result = await ApplyAsync("minion-rio", true);
            Assert.Equal((true, ErrorCode.Success, 0), (result.Success, result.StatusCode, result.ReturnCode));

            // Read as the remote-target package manager reads a cmd.run result: the one state's changes.
            var state = Assert.Single(result.ReturnedData);
            Assert.Equal("cmd_|-hello_|-echo hello_|-run", state.Key);
            var changes = (Dictionary<string, object>)((Dictionary<string, object>)state.Value)["changes"];
            Assert.Equal(("hello", 0), ((string)changes["stdout"], (int)changes["retcode"]));
        }

        [Fact]
        public async Task ABusyMinionTakesOnlyAQueuedState()
        {
            // When queued, the busy minion runs the state as an idle one would.
            Assert.True((await ApplyAsync("minion-busy", true)).Success);

            // Salt's refusal is a list of messages, not the states' results.
            await Assert.ThrowsAsync<FormatException>(() => ApplyAsync("minion-busy", false));
        }

        [Fact]
        public async Task AMinionWithoutTheStateModuleAnswersNoStates()
        {
            // The server answers an unavailable function with a plain string, which cannot be read
            // as states. The result is a FormatException wrapping FormatNotRecognized.
            var error = await Assert.ThrowsAsync<FormatException>(() => ApplyAsync("minion-old", true));
            Assert.Equal(ErrorCode.FormatNotRecognized, ((SystemsManagementException)error.InnerException).ErrorCode);
        }
    }
}
