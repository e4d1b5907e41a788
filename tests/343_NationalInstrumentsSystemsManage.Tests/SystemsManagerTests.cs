/*
 * Exercises SystemsManager against the fake server over the bus. The Connection fixture builds the
 * server with three systems, then gets the client, and both are shared by every test in the class.
 * Minions, jobs and recorded job requests therefore accumulate across tests. Events raised by
 * broadcasts are caught in a TaskCompletionSource and awaited through Within, which bounds the
 * wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.MessageObjects;
using Xunit;

namespace NationalInstruments.SystemsManagement.Tests
{
    /// <summary>
    /// The client as the program gets it (<see cref="SystemsManager.InitializeLocalServerInstance"/>), over the
    /// bus to the systems-management service the tests play.
    /// </summary>
    public class SystemsManagerTests : IClassFixture<SystemsManagerTests.Connection>
    {
        private readonly SystemsManager _client;
        private readonly SystemsManagementServer _server;

        public SystemsManagerTests(Connection connection)
        {
            _client = connection.Client;
            _server = connection.Server;
        }

        public sealed class Connection : IDisposable
        {
            public Connection()
            {
                // The model numbers are a hex string, a non-number and null, which the client
                // reads as 0x7744, 0 and 0.
                Server = new SystemsManagementServer(System("rio-1", "0x7744"), System("rio-2", "N/A"), System("rio-3", null));
                // The server, with its bindings registered, is built before the client is
                // obtained.
                Client = SystemsManager.InitializeLocalServerInstance();
            }

            public SystemsManagementServer Server { get; }

            public SystemsManager Client { get; }

            public void Dispose()
            {
                Server.Dispose();
                // Releases the instance obtained from InitializeLocalServerInstance in the
                // constructor.
                SystemsManager.ReleaseLocalServerInstance();
            }

            /// <summary>
            /// IpAddress holds two comma-separated addresses, which the client splits into
            /// IPAddresses.
            /// </summary>
            private static SystemData System(string hostname, string modelNumber) => new SystemData
            {
                Hostname = hostname, IpAddress = "192.0.2.10,2001:db8::10", MinionId = "minion-" + hostname, ModelNumber = modelNumber,
                SerialNumber = "SN-" + hostname, OsFamily = "NILinuxRT", Version = "2019.2",
            };
        }

        /// <summary>
        /// Defaults to the one password the server accepts.
        /// </summary>
        private static SystemCredentials Login(string hostname, string password = SystemsManagementServer.Password) =>
            new SystemCredentials(hostname, "192.0.2.10", "admin", password);

        /// <summary>
        /// Fails the test if the task is not done within 10 seconds instead of hanging; once the
        /// task has won, Result does not block.
        /// </summary>
        private static async Task<T> Within<T>(TaskCompletionSource<T> source)
        {
            Assert.Same(source.Task, await Task.WhenAny(source.Task, Task.Delay(10000)));
            return source.Task.Result;
        }

        [Fact]
        public async Task DiscoversSystemsAndAsksOneForItsInformation()
        {
            var systems = (await _client.GetDiscoveredSystemsAsync()).ToDictionary(system => system.Hostname);
            Assert.Equal(new[] { "192.0.2.10", "2001:db8::10" }, systems["rio-1"].IPAddresses);
            Assert.Equal("minion-rio-1", systems["rio-1"].MinionId);
            Assert.Equal(0x7744, systems["rio-1"].ModelNumber);
            Assert.Equal(0, systems["rio-2"].ModelNumber);
            Assert.Equal(0, systems["rio-3"].ModelNumber);

            Assert.Equal("SN-rio-2", (await _client.GetSystemInformationAsync(Login("rio-2"))).SerialNumber);
            // The server answers an unknown host with SystemNotFound in that system's entry, and
            // the client turns it into an exception.
            var missing = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.GetSystemInformationAsync(Login("nowhere")));
            Assert.Equal(ErrorCode.SystemNotFound, missing.ErrorCode);
        }

        [Fact]
        public async Task RegistersAMinionAndReadsIt()
        {
            // The register response carries only a request id, so this id comes from the
            // broadcasts the server sends afterwards.
            var id = await _client.RegisterMinionAsync(Login("rio-1"));
            Assert.Equal("minion-rio-1", id);

            var minion = await _client.GetMinionAsync(id);
            Assert.Equal("rio-1", minion.Grains["host"]);
            Assert.Equal("2019.2", minion.Packages["ni-sysapi"]["version"]);
            Assert.Equal(ConnectionState.ConnectedUpdateSuccessful, minion.ConnectionInformation.State);
            var bag = minion.BagsWithResourceUris.Single();
            Assert.Equal("system//rio-1", bag.ResourceUri);
            Assert.Equal("SN-rio-1", (string)bag.Bag.GetProperty(AttributeTag.SerialNumber));
            Assert.Contains(await _client.GetMinionsAsync(), each => each.Id == id);
            // An unknown minion id yields null, not an exception.
            Assert.Null(await _client.GetMinionAsync("minion-nowhere"));
        }

        [Fact]
        public async Task RunsJobsOnAMinionAndListsThem()
        {
            var id = await _client.RegisterMinionAsync(Login("rio-2"));
            var updated = new TaskCompletionSource<MinionUpdatedEventArgs>();
            // TrySetResult keeps a second update event from throwing.
            EventHandler<MinionUpdatedEventArgs> onUpdated = (sender, e) => updated.TrySetResult(e);
            _client.MinionUpdated += onUpdated;
            try
            {
                // These options travel in the job's metadata: timeout 30, with grains set and all
                // cleared in refresh_minion_cache, as checked below.
                var options = new JobOptions { Timeout = 30, RefreshProperties = RefreshableMinionProperties.Grains };
                var functions = (await _client.ExecuteJobAsync(id, new[] { new Call("test.echo", "[\"hello\"]"), new Call("test.sum", "[1,2,3]") }, options)).ToList();
                Assert.Equal(new[] { "test.echo", "test.sum" }, functions.Select(function => function.Name));
                // Return data comes back serialized, so a string keeps its quotes and the sum is
                // its plain number.
                Assert.Equal(new[] { "\"hello\"", "6" }, functions.Select(function => function.Result.SerializedReturnData));
                Assert.Equal("[1,2,3]", functions[1].Arguments.SerializedArgs);
                Assert.All(functions, function => Assert.True(function.Result.Success && function.Result.StatusCode == ErrorCode.Success));

                // The job as the service read it: one argument array per function, the options in its metadata.
                var sent = _server.JobRequests.Last();
                Assert.Equal("[[\"hello\"],[1,2,3]]", sent["arg"].ToString(Newtonsoft.Json.Formatting.None));
                Assert.Equal(30, (int)sent["metadata"]["timeout"]);
                Assert.True((bool)sent["metadata"]["refresh_minion_cache"]["grains"]);
                Assert.False((bool)sent["metadata"]["refresh_minion_cache"]["all"]);
                // The grains flag makes the server broadcast a minion update naming only grains.
                Assert.Equal(UpdatableMinionProperty.Grains, Assert.Single((await Within(updated)).PropertiesUpdated));

                // A single function with no options returns one result rather than a list.
                var single = await _client.ExecuteJobAsync(id, new Call("test.echo", "[\"once\"]"), null);
                Assert.Equal("\"once\"", single.Result.SerializedReturnData);

                // Only the two-function job matches: its fun text contains test.sum and it
                // succeeded, while the echo-only job and the failing test.missing job do not.
                var listed = (await _client.GetJobsAsync(id, null, JobState.Succeeded, "test.sum")).Single();
                Assert.Equal(30, listed.Options.Timeout);
                Assert.Equal(RefreshableMinionProperties.Grains, listed.Options.RefreshProperties);
                // The user is the value the server writes into the job's conf.
                Assert.Equal("admin", listed.User);
            }
            finally
            {
                _client.MinionUpdated -= onUpdated;
            }
        }

        [Fact]
        public async Task UnregistersAMinion()
        {
            var id = await _client.RegisterMinionAsync(Login("rio-3"));
            var completed = new TaskCompletionSource<UnregistrationEventArgs>();
            EventHandler<UnregistrationEventArgs> onCompleted = (sender, e) => completed.TrySetResult(e);
            _client.UnregistrationCompleted += onCompleted;
            try
            {
                await _client.UnregisterMinionAsync(id, false);
                // The completion lists the ids the server actually removed.
                Assert.Equal(new[] { id }, (await Within(completed)).MinionIds);
                Assert.Null(await _client.GetMinionAsync(id));
            }
            finally
            {
                _client.UnregistrationCompleted -= onCompleted;
            }
        }

        [Fact]
        public async Task FailuresComeBackWithTheirCodes()
        {
            var refused = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.RegisterMinionAsync(Login("rio-1", "wrong")));
            Assert.Equal(ErrorCode.ERR_InvalidLogin, refused.ErrorCode);

            // The server refuses a job for an unknown minion with SystemNotFound as the response
            // status.
            var unknown = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.ExecuteJobAsync("minion-nowhere", new Call("test.echo", "[1]"), null));
            Assert.Equal(ErrorCode.SystemNotFound, unknown.ErrorCode);

            // A function the minion lacks: the job completes and the function's result tells.
            var id = await _client.RegisterMinionAsync(Login("rio-2"));
            // null arguments make Call.Arguments null.
            var missing = (await _client.ExecuteJobAsync(id, new Call("test.missing", null), null)).Result;
            Assert.False(missing.Success);
            Assert.Equal(ErrorCode.Fail, missing.StatusCode);
            Assert.Equal(254, missing.ReturnCode);
            // An empty function list is refused before anything is sent.
            await Assert.ThrowsAsync<ArgumentException>(() => _client.ExecuteJobAsync(id, new IFunctionRequest[0], null));

            _server.Silent = true;
            // With the server silent, the short timeout makes the request fail with Timeout; the
            // finally block restores the previous timeout, since the client is shared with the
            // other tests.
            _client.AmqpMessageTimeout = 500;
            try
            {
                var silence = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.GetMinionsAsync());
                Assert.Equal(ErrorCode.Timeout, silence.ErrorCode);
            }
            finally
            {
                _server.Silent = false;
                _client.AmqpMessageTimeout = 180000;
            }
        }

        /// <summary>A function for a job, as the IP, SMS and state modules make theirs.</summary>
        private sealed class Call : IFunctionRequest, IFunctionArgs
        {
            public Call(string name, string serializedArgs)
            {
                Name = name;
                SerializedArgs = serializedArgs;
            }

            public string Name { get; }

            /// <summary>
            /// Call serves as its own IFunctionArgs, and reports none when it has no serialized
            /// arguments.
            /// </summary>
            public IFunctionArgs Arguments => SerializedArgs == null ? null : this;

            public string SerializedArgs { get; }
        }
    }
}
