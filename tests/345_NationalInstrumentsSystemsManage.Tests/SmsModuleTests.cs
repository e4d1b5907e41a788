/*
 * Drives the SMS module's resource jobs end to end over the bus. A Connection fixture shared by
 * the whole class seeds SmsMinionServer with three minions holding the same resources, plus one
 * null minion, and only then obtains the client. Dispose releases both. Because the fixture is
 * shared, each test must change only the minion named in its own constant. ReadAsync and Alias are
 * the common read helpers, and every call passes the same Options with a Timeout of 30.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.SystemsManagement.Sms.Tests
{
    /// <summary>
    /// The SMS module's jobs through the client as the program gets it (<see cref="SystemsManager.InitializeLocalServerInstance"/>),
    /// over the bus to the systems-management service the tests play. Each test works on a minion of its own.
    /// </summary>
    public class SmsModuleTests : IClassFixture<SmsModuleTests.Connection>
    {
        /// <summary>
        /// A single static instance is shared by every call; the tests only read it.
        /// </summary>
        private static readonly JobOptions Options = new JobOptions { Timeout = 30 };
        private readonly SystemsManager _client;

        public SmsModuleTests(Connection connection) => _client = connection.Client;

        public sealed class Connection : IDisposable
        {
            public Connection()
            {
                Server = new SmsMinionServer();
                foreach (var minion in new[] { "minion-saved", "minion-created", "minion-reset" })
                {
                    // Resources() parses a new JArray on each call, so the three minions start
                    // with equal but separate arrays.
                    Server.Minions[minion] = Resources();
                }

                // A null entry is the minion without the module. FailuresComeBackWithTheirCodes
                // expects return code 254 and a FormatException from it.
                Server.Minions["minion-old"] = null;
                Client = SystemsManager.InitializeLocalServerInstance();
            }

            public SmsMinionServer Server { get; }

            public SystemsManager Client { get; }

            public void Dispose()
            {
                Server.Dispose();
                SystemsManager.ReleaseLocalServerInstance();
            }

            /// <summary>A system with its serial number and alias, a device and a module that depends on it.</summary>
            private static JArray Resources() => JArray.Parse($@"[
                {{ resource_uri: 'system//rio-1', properties: [ {Property(AttributeTag.SerialNumber, "01ABCDEF")}, {Property(AttributeTag.DriverUserAlias0, "rio")} ] }},
                {{ resource_uri: 'daq//Dev1', properties: [ {Property(AttributeTag.DriverUserAlias0, "Dev1")} ] }},
                {{ resource_uri: 'daq//Dev1/Mod1', properties: [ {Property(AttributeTag.DriverUserAlias0, "Mod1")} ] }} ]");

            /// <summary>
            /// Builds one property as lenient JSON text that JArray.Parse accepts, with the tag as
            /// its integer value. For example, the value "rio" gives { tag: &lt;int&gt;, type:
            /// 'string', value: 'rio', persist: false }. The value is inserted as it stands, so it
            /// must not contain a single quote.
            /// </summary>
            private static string Property(AttributeTag tag, string value) => $"{{ tag: {(int)tag}, type: 'string', value: '{value}', persist: false }}";
        }

        /// <summary>
        /// Runs the get-resources job and copies the resources into an array, so callers can use
        /// Single and indexes on one snapshot.
        /// </summary>
        private async Task<PropertyBagWithResourceUri[]> ReadAsync(string minionId) =>
            (await _client.GetSystemApiResourcesAsync(minionId, Options)).Resources.ToArray();

        /// <summary>
        /// The cast to string throws if the alias property holds a value of another type.
        /// </summary>
        private static string Alias(PropertyBagWithResourceUri resource) => (string)resource.Bag.GetProperty(AttributeTag.DriverUserAlias0).Value;

        [Fact]
        public async Task ReadsSavesAndPopulatesTheResourcesOfAMinion()
        {
            const string minion = "minion-saved";
            // Single throws unless exactly one resource has this URI.
            var system = (await ReadAsync(minion)).Single(each => each.ResourceUri == "system//rio-1");
            Assert.Equal("01ABCDEF", system.Bag.GetProperty(AttributeTag.SerialNumber).Value);

            // What was changed is saved; a resource the minion lacks comes back with its own status.
            system.Bag.SetProperty(AttributeTag.DriverUserAlias0, new SysProperty("bench"));
            // The seed has only Dev1 and Mod1 under daq, so this empty bag takes the per-resource
            // failure path inside a save that still succeeds overall.
            var unknown = new PropertyBagWithResourceUri(new PropertyBag(), "daq//Dev9");
            var saved = await _client.SaveSystemApiResourcesAsync(minion, new[] { system, unknown }, Options);
            Assert.True(saved.Success);
            Assert.True(saved.RequiresRestart);
            var details = saved.ResourceDetails.ToArray();
            // Details come back in the order the resources were sent: index 0 is the system and
            // index 1 is the unknown device.
            Assert.Equal((ErrorCode.Success, "system//rio-1"), (details[0].Status, details[0].UpdatedResourceUri));
            Assert.Equal("bench", details[0].Properties.GetProperty(AttributeTag.DriverUserAlias0).Value);
            Assert.Equal((ErrorCode.ItemDoesNotExist, "No such resource."), (details[1].Status, details[1].DetailedResult));
            // Reading again shows that the alias was stored on the minion and not only echoed in
            // the save's reply.
            Assert.Equal("bench", Alias((await ReadAsync(minion)).Single(each => each.ResourceUri == "system//rio-1")));

            // Only the serial-number tag is asked for, so the returned bag holds that tag and not
            // the alias the system also carries.
            var populated = await _client.PopulateOrRefreshAsync(minion, new[] { new ResourceTags("system//rio-1", new[] { AttributeTag.SerialNumber }) }, Options);
            var only = Assert.Single(populated.Resources);
            Assert.Equal(new[] { AttributeTag.SerialNumber }, only.Bag.AttributeTags);
        }

        [Fact]
        public async Task CreatesAndDeletesResources()
        {
            const string minion = "minion-created";
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.DriverUserAlias0, new SysProperty("Dev2"));
            var device = new PropertyBagWithResourceUri(bag, "daq//Dev2");

            // Passing true only validates: the reply carries the resource, but the next read shows
            // nothing was created.
            var validated = await _client.CreateResourceAsync(minion, device, true, Options);
            Assert.Equal((true, "Valid.", "Dev2"), (validated.Success, validated.DetailedResult, Alias(validated.Resources.Single())));
            Assert.DoesNotContain(await ReadAsync(minion), each => each.ResourceUri == "daq//Dev2");
            Assert.Equal("Created.", (await _client.CreateResourceAsync(minion, device, false, Options)).DetailedResult);
            Assert.Equal("Dev2", Alias((await ReadAsync(minion)).Single(each => each.ResourceUri == "daq//Dev2")));
            // A second creation of the same URI is expected to fail with ErrorCode.Fail rather
            // than replace the first.
            var again = await _client.CreateResourceAsync(minion, device, false, Options);
            Assert.Equal((false, ErrorCode.Fail), (again.Success, again.StatusCode));

            // Deleting with the dependents takes the module on the device along.
            Assert.True((await _client.DeleteResourceAsync(minion, "daq//Dev1", DeleteMode.DeleteDependents, Options)).DependentResourcesDeleted);
            // Dev2 was created without any module, so nothing depends on it and
            // DependentResourcesDeleted stays false.
            Assert.False((await _client.DeleteResourceAsync(minion, "daq//Dev2", DeleteMode.DeleteDependencies, Options)).DependentResourcesDeleted);
            // After both deletions only the seeded system is left: Dev1, its module Mod1 and Dev2
            // are all gone.
            Assert.Equal(new[] { "system//rio-1" }, (await ReadAsync(minion)).Select(each => each.ResourceUri));
        }

        [Fact]
        public async Task ResetsCalibratesTestsAndRestarts()
        {
            const string minion = "minion-reset";
            // ReinitializeHardware keeps the device's settings, so the alias still reads back.
            // ClearSoftwareSettings below empties the bag.
            Assert.Equal("ReinitializeHardware", (await _client.ResetResourceAsync(minion, "daq//Dev1", ResetMode.ReinitializeHardware, Options)).DetailedResult);
            Assert.Equal("Dev1", Alias((await ReadAsync(minion)).Single(each => each.ResourceUri == "daq//Dev1")));
            Assert.True((await _client.ResetResourceAsync(minion, "daq//Dev1", ResetMode.ClearSoftwareSettings, Options)).Success);
            Assert.Empty((await ReadAsync(minion)).Single(each => each.ResourceUri == "daq//Dev1").Bag.AttributeTags);

            Assert.Equal("Calibrated daq//Dev1", (await _client.SelfCalibrateResourceAsync(minion, "daq//Dev1", Options)).DetailedResult);
            Assert.Equal("Full self test passed", (await _client.SelfTestResourceAsync(minion, "daq//Dev1", SelfTestMode.Full, Options)).DetailedResult);
            var restart = await _client.RestartSystemAsync(minion, Options);
            // The restart's return data is the JSON boolean true in serialized form.
            Assert.Equal((true, "true"), (restart.Success, restart.SerializedReturnData));
        }

        [Fact]
        public async Task FailuresComeBackWithTheirCodes()
        {
            // The minion runs the job and its result tells.
            var missing = await _client.SelfTestResourceAsync("minion-reset", "daq//Dev9", SelfTestMode.Basic, Options);
            Assert.Equal((false, ErrorCode.ItemDoesNotExist, "No such resource."), (missing.Success, missing.StatusCode, missing.DetailedResult));

            // A minion without the module answers no resources.
            Assert.Equal(254, (await _client.ExecuteJobAsync("minion-old", new GetResourcesFunctionRequest(), Options)).Result.ReturnCode);
            await Assert.ThrowsAsync<FormatException>(() => _client.GetSystemApiResourcesAsync("minion-old", Options));

            // An id the server does not know fails the call as a whole, so it surfaces as a
            // SystemsManagementException with SystemNotFound instead of as a job result.
            var unknown = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.DeleteResourceAsync("minion-nowhere", "daq//Dev1", DeleteMode.DeleteDependents, Options));
            Assert.Equal(ErrorCode.SystemNotFound, unknown.ErrorCode);
        }
    }
}
