/*
 * Tests the native usage logger end to end. Each scenario is a static method that RunIsolated runs
 * in a new application domain, because RunIsolated takes a CrossAppDomainDelegate. Inputs reach a
 * scenario as AppDomain data, and it hands values back through Result. The test then asserts on
 * those values and on the uploads that the fixture's loopback server stored. The constructor
 * resets the shared fixture before every test, so each test starts with a fresh settings folder
 * and no uploads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.UsageDataLogging;
using Xunit;

namespace NationalInstruments.UsageDataLogging.Tests
{
    /// <summary>
    /// The usage logger: what a session records, its opt-in rules, and that it sends its records once, when it stops.
    /// </summary>
    [Collection(UsageDataCollectionGroup.Name)]
    public class NativeUsageDataLoggingTests
    {
        /// <summary>
        /// One client id serves for the opt-in, for the settings, and for the X-Client-Id header
        /// the upload is checked by.
        /// </summary>
        private const string Client = "TestClient";
        private readonly UsageDataCollectionFixture _collection;

        /// <summary>
        /// xUnit builds a new instance for each test while the collection fixture is shared, so
        /// this Reset gives every test its own settings folder and clears the previous test's
        /// uploads.
        /// </summary>
        public NativeUsageDataLoggingTests(UsageDataCollectionFixture collection)
        {
            _collection = collection;
            _collection.Reset();
        }

        [Fact]
        public void OptedInSession_RecordsStartupLoggedUsageAndCounters_AndUploadsThemOnceOnStop()
        {
            // The results hold only the names the scenario passed to Result, so indexing a name it
            // never set throws KeyNotFoundException.
            var results = _collection.RunIsolated(OptedInSession);

            Assert.True((bool)results["enabled"]);
            Assert.True((bool)results["initialized"]);
            // The scenario calls StopDataLogging twice and then disposes, yet exactly one upload
            // must arrive.
            var upload = Assert.Single(_collection.Uploads);
            Assert.Equal("/udc/usage", upload.Path);
            Assert.Equal(Client, upload.ClientId);
            // Records keys each line by its first field, so two records with the same name would
            // make ToDictionary throw.
            var records = Records(upload);
            Assert.Equal("JSON.V1::\"1.0.0\"", records["LV_ASSEMBLY_VERSION"].Value);
            Assert.Equal("JSON.V1::\"9.11.0f353\"", records["NXG_READABLE_FILE_VERSION"].Value);
            // The two language arguments differ ("en" then "de"), so these asserts show which
            // Initialize argument lands in which record.
            Assert.Equal("JSON.V1::\"en\"", records["LV_IDE_LANGUAGE"].Value);
            Assert.Equal("JSON.V1::\"de\"", records["LANGUAGE_USED"].Value);
            // A logged object is serialized once, by the logger, and keeps its identifier.
            Assert.Equal("JSON.V1::{\"Items\":3}", records["NG_TEST_EVENT"].Value);
            Assert.Equal("uid-1", records["NG_TEST_EVENT"].UniqueIdentifier);
            // The counters go out as one session-level record; counts after the stop are not sent.
            Assert.Equal("JSON.V1::{\"Open\":2,\"Save\":1}", records["NG_COUNTER_USAGE"].Value);
            // The frequency field is compared with the enum member's name.
            Assert.Equal(nameof(LogMessageFrequency.OncePerSession), records["NG_COUNTER_USAGE"].Frequency);
        }

        private static void OptedInSession()
        {
            // The user's choice in the delivery channel's settings.
            NativeMethods.EnableUDCForClient(Client, 1);
            // Dispose runs only after both stops, so even disposal must not produce a second
            // upload.
            using (var logger = new NativeUsageDataLogging())
            {
                logger.Initialize(Client, "Test Client", "1.0.0", "en", "de", UsageDataLoggingMechanism.UserOptInPerProduct);
                UsageDataCollectionFixture.Result("enabled", logger.IsEnabled);
                UsageDataCollectionFixture.Result("initialized", logger.IsInitialized());
                CoreEventSource.Log.LogUsage("NG_TEST_EVENT", new Dictionary<string, int> { { "Items", 3 } }, "uid-1");
                logger.CountUsage("Open");
                logger.CountUsage("Open");
                logger.CountUsage("Save");
                // Once this stop has run, the "Late" count below must be missing from
                // NG_COUNTER_USAGE, and the second stop must not upload again.
                logger.StopDataLogging();
                logger.CountUsage("Late");
                logger.StopDataLogging();
            }
        }

        [Fact]
        public void ClientThatHasNotOptedIn_IsNotStarted_AndNothingIsRecordedOrUploaded()
        {
            // This scenario never calls EnableUDCForClient, so the fresh settings folder holds no
            // opt-in for the client.
            var results = _collection.RunIsolated(NotOptedInSession);

            Assert.False((bool)results["enabled"]);
            Assert.False((bool)results["initialized"]);
            Assert.Empty(_collection.Uploads);
        }

        private static void NotOptedInSession()
        {
            using (var logger = new NativeUsageDataLogging())
            {
                logger.Initialize(Client, "Test Client", "1.0.0", "en", "en", UsageDataLoggingMechanism.UserOptInPerProduct);
                UsageDataCollectionFixture.Result("enabled", logger.IsEnabled);
                UsageDataCollectionFixture.Result("initialized", logger.IsInitialized());
                // A plain string is logged here where the opted-in scenario logs a dictionary;
                // neither may reach an upload.
                CoreEventSource.Log.LogUsage("NG_TEST_EVENT", "value", "uid-1");
                logger.CountUsage("Open");
            }
        }

        [Theory]
        // The CEIP mechanism follows the global opt-in.
        [InlineData(UsageDataLoggingMechanism.Ceip, true, "1.0.0", CodeReadiness.Release, true, UsageDataLoggingMechanism.Ceip)]
        [InlineData(UsageDataLoggingMechanism.Ceip, false, "1.0.0", CodeReadiness.Release, false, UsageDataLoggingMechanism.Ceip)]
        // A prerelease version, or a readiness level short of release, turns CEIP on for the client by force.
        [InlineData(UsageDataLoggingMechanism.Ceip, false, "2024 Beta", CodeReadiness.Release, true, UsageDataLoggingMechanism.ForceEnabledCeipForClient)]
        [InlineData(UsageDataLoggingMechanism.Ceip, false, "1.0.0", CodeReadiness.Explore, true, UsageDataLoggingMechanism.ForceEnabledCeipForClient)]
        // Every other mechanism asks for the client's own opt-in; the global one doesn't count.
        [InlineData(UsageDataLoggingMechanism.UserOptInPerProduct, true, "1.0.0", CodeReadiness.Release, false, UsageDataLoggingMechanism.UserOptInPerProduct)]
        public void OptIn_FollowsTheMechanism(UsageDataLoggingMechanism mechanism, bool globalOptIn, string version, CodeReadiness readiness,
            bool expectedEnabled, UsageDataLoggingMechanism expectedMechanism)
        {
            // These keys must match the GetData names in OptInScenario, where each value is cast
            // back to its type.
            var results = _collection.RunIsolated(OptInScenario, new Dictionary<string, object>
            {
                ["mechanism"] = mechanism, ["globalOptIn"] = globalOptIn, ["version"] = version, ["readiness"] = readiness,
            });

            Assert.Equal(expectedEnabled, (bool)results["enabled"]);
            Assert.Equal(expectedMechanism, (UsageDataLoggingMechanism)results["mechanism"]);
            // Forcing is written into the client's own opt-in, so it holds for later sessions too.
            Assert.Equal(expectedMechanism == UsageDataLoggingMechanism.ForceEnabledCeipForClient, (bool)results["clientOptedIn"]);
            // OptInScenario never calls StopDataLogging, so an enabled logger's upload here comes
            // from its disposal.
            Assert.Equal(expectedEnabled, _collection.Uploads.Any());
        }

        private static void OptInScenario()
        {
            var domain = AppDomain.CurrentDomain;
            // Only the rows with globalOptIn true write this setting; the other rows leave the
            // fresh folder without it.
            if ((bool)domain.GetData("globalOptIn"))
            {
                NativeMethods.UDCWriteSetting(string.Empty, "OptIn", "1");
            }
            // The readiness level is set before Initialize because the Explore row expects forcing
            // from it alone.
            CodeReadinessSupport.ReadinessLevel = (CodeReadiness)domain.GetData("readiness");
            using (var logger = new NativeUsageDataLogging())
            {
                logger.Initialize(Client, "Test Client", (string)domain.GetData("version"), null, null, (UsageDataLoggingMechanism)domain.GetData("mechanism"));
                UsageDataCollectionFixture.Result("enabled", logger.IsEnabled);
                UsageDataCollectionFixture.Result("mechanism", logger.UsageDataLoggingMechanism);
                // Read after Initialize, so a forced opt-in is already written to the client's
                // setting.
                UsageDataCollectionFixture.Result("clientOptedIn", NativeMethods.IsUDCEnabledForClient(Client) == 1);
            }
        }

        [Theory]
        [InlineData("12", 12)]
        [InlineData("many", 5)]
        public void MaxSelectionItemsToLog_IsReadFromTheClientSetting_WithFiveWhenItIsNoNumber(string setting, int expected)
        {
            // Traced: the setting "12" gives 12, while "many" is not a number and gives 5.
            var results = _collection.RunIsolated(MaxSelectionScenario, new Dictionary<string, object> { ["setting"] = setting });

            Assert.Equal(expected, (int)results["max"]);
        }

        private static void MaxSelectionScenario()
        {
            NativeMethods.EnableUDCForClient(Client, 1);
            using (var logger = new NativeUsageDataLogging())
            {
                // The setting is written before Initialize, since the test expects Initialize to
                // be where the value is read.
                logger.WriteSetting(Client, "MaxNoOfSelectedItems", (string)AppDomain.CurrentDomain.GetData("setting"));
                logger.Initialize(Client, "Test Client", "1.0.0", null, null, UsageDataLoggingMechanism.UserOptInPerProduct);
                UsageDataCollectionFixture.Result("max", (int)logger.GetPropertyValue(UsageDataLoggingExtensions.MaxNumberOfSelectionItemsToLogSymbol));
            }
        }

        private sealed class Record
        {
            public string UniqueIdentifier;
            public string Frequency;
            public string Value;
        }

        /// <summary>
        /// Each line is split on tabs: field 0 is the record name, 1 the identifier, 2 the
        /// frequency and 4 the URL-escaped value, while field 3 is not read; a value sent as
        /// JSON.V1::%22en%22 reads back as JSON.V1::"en".
        /// </summary>
        private static Dictionary<string, Record> Records(Upload upload) =>
            upload.Text.Split('\n').Select(line => line.Split('\t')).ToDictionary(
                fields => fields[0],
                fields => new Record { UniqueIdentifier = fields[1], Frequency = fields[2], Value = Uri.UnescapeDataString(fields[4]) });
    }
}
