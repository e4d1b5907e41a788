/*
 * AmqpConfigurationManager keeps what it has loaded between calls, so every test starts and ends
 * by clearing the SYSTEMLINK_AMQP variables and calling Reset. Dispose also deletes the
 * configurations directory that WriteFile creates. The tests cover a configuration taken from the
 * environment, configuration files looked up by id with a fallback, duplicate ids, Save writing
 * changes back to a file, and SystemControl counting its users. BrokerTests reuses SetEnvironment
 * to point its connection at a broker.
 */
using System;
using System.IO;
using NationalInstruments.Skyline.MessageBus.Errors;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    /// <summary>
    /// Configurations come from the SYSTEMLINK_AMQP_* variables and from the JSON files beside the
    /// assembly; each test sets both up and takes them down again.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// Configuration files live in a fixed-named directory under the application directory.
        /// </summary>
        private readonly string _directory = Path.Combine(SkylinePathConstants.ApplicationDirectory, AmqpConfigurationManager.SkylineConfigurationsDirectoryName);

        public ConfigurationTests()
        {
            SetEnvironment(null);
            AmqpConfigurationManager.Reset();
        }

        public void Dispose()
        {
            SetEnvironment(null);
            if (Directory.Exists(_directory))
            {
                Directory.Delete(_directory, true);
            }

            AmqpConfigurationManager.Reset();
        }

        /// <summary>
        /// A null host clears all five variables; otherwise the port defaults to 5672, the exchange
        /// is "SkylineTests" and the credentials are guest/guest.
        /// </summary>
        internal static void SetEnvironment(string host, string port = "5672")
        {
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, host);
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, host == null ? null : port);
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, host == null ? null : "SkylineTests");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, host == null ? null : "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, host == null ? null : "guest");
        }

        private void WriteFile(string name, string id, string host)
        {
            Directory.CreateDirectory(_directory);
            // Every file written here uses exchange "Ex" and port 5671, so only the id and host
            // differ between files.
            File.WriteAllText(Path.Combine(_directory, name), "{\"Id\":\"" + id + "\",\"Host\":\"" + host + "\",\"ExchangeName\":\"Ex\",\"Port\":5671}");
        }

        [Fact]
        public void TheEnvironmentSuppliesTheLocalConfiguration()
        {
            SetEnvironment("broker.example", "5673");
            var configuration = AmqpConfigurationManager.GetConfiguration();
            Assert.Equal("broker.example", configuration.Host);
            Assert.Equal(5673, configuration.Port);
            Assert.Equal("SkylineTests", configuration.ExchangeName);
            Assert.False(configuration.UseTls);
            // A configuration from the environment has no file name, so Save has nothing to write
            // and returns false.
            Assert.Null(configuration.FileName);
            Assert.False(AmqpConfigurationManager.Save());

            AmqpConfigurationManager.Reset();
            // A port that is not a number fails with FailedToParse; Reset comes first, otherwise
            // the cached configuration would be returned.
            SetEnvironment("broker.example", "port");
            var badPort = Assert.Throws<SkylineException>(() => AmqpConfigurationManager.GetConfiguration());
            Assert.Same(SkylineErrorCodes.FailedToParse, badPort.Error.Code);

            AmqpConfigurationManager.Reset();
            SetEnvironment(null);
            // With no variables and no configurations directory, lookup fails with
            // ConfigDirectoryNotFound.
            var none = Assert.Throws<SkylineException>(() => AmqpConfigurationManager.GetConfiguration());
            Assert.Same(SkylineErrorCodes.ConfigDirectoryNotFound, none.Error.Code);
        }

        [Fact]
        public void FilesAreFoundByIdWithFallbackToTheWellKnownIds()
        {
            WriteFile("master.json", "Skyline_Master", "master-host");
            WriteFile("other.json", "Other", "other-host");
            // "OTHER" still finds the file whose id is "Other", so ids are matched regardless of
            // case.
            AmqpConfigurationManager.Initialize("OTHER", false);

            Assert.Equal("other-host", AmqpConfigurationManager.GetConfiguration().Host);
            // With fallback allowed, an unknown id resolves to the "Skyline_Master" file; without
            // it, the lookup throws NoSkylineConfigurations.
            Assert.Equal("master-host", AmqpConfigurationManager.GetConfiguration("missing", true).Host);
            var strict = Assert.Throws<SkylineException>(() => AmqpConfigurationManager.GetConfiguration("missing", false));
            Assert.Same(SkylineErrorCodes.NoSkylineConfigurations, strict.Error.Code);
            // A second Initialize without a Reset is refused.
            var twice = Assert.Throws<SkylineException>(() => AmqpConfigurationManager.Initialize("master", true));
            Assert.Same(SkylineErrorCodes.MultipleInitializations, twice.Error.Code);

            AmqpConfigurationManager.Reset();
            // "other" clashes with the existing "Other" when case is ignored, so loading fails
            // with FailedToParse.
            WriteFile("copy.json", "other", "copy-host");
            var duplicate = Assert.Throws<SkylineException>(() => AmqpConfigurationManager.GetConfiguration());
            Assert.Same(SkylineErrorCodes.FailedToParse, duplicate.Error.Code);
        }

        [Fact]
        public void SaveWritesEachConfigurationBackToItsFile()
        {
            WriteFile("master.json", "skyline_master", "old-host");
            var configuration = AmqpConfigurationManager.GetConfiguration();
            configuration.Host = "new-host";
            // Save returns true because this configuration came from a file, and it rewrites that
            // file.
            Assert.True(AmqpConfigurationManager.Save());

            var saved = JObject.Parse(File.ReadAllText(Path.Combine(_directory, "master.json")));
            Assert.Equal("new-host", (string)saved["Host"]);
            // The id is written back with its original case.
            Assert.Equal("skyline_master", (string)saved["Id"]);
            AmqpConfigurationManager.Reset();
            // After Reset the value is read again from disk, which shows the saved change was
            // persisted.
            Assert.Equal("new-host", AmqpConfigurationManager.GetConfiguration().Host);
        }

        [Fact]
        public void SystemControlSetsUpOnceAndShutsDownWithTheLastUser()
        {
            SetEnvironment("localhost");
            // An unknown id with no fallback makes SystemControl.Initialize fail, just as a direct
            // configuration lookup does.
            var strict = Assert.Throws<SkylineException>(() => SystemControl.Initialize("elsewhere", false));
            Assert.Same(SkylineErrorCodes.NoSkylineConfigurations, strict.Error.Code);
            AmqpConfigurationManager.Reset();
            // Reset and this Shutdown clear what the failed Initialize left behind; this Shutdown
            // is expected not to throw.
            SystemControl.Shutdown();

            SystemControl.Initialize();
            // Two Initialize calls mean two users, and the first Shutdown must not run the
            // shutdown actions.
            SystemControl.Initialize();
            var runs = 0;
            SystemControl.RegisterShutdownAction(() => runs++);
            SystemControl.Shutdown();
            Assert.Equal(0, runs);
            SystemControl.Shutdown();
            // The last Shutdown runs the registered action exactly once.
            Assert.Equal(1, runs);
            // One Shutdown more than Initialize calls fails with UnexpectedException.
            var tooMany = Assert.Throws<SkylineException>(() => SystemControl.Shutdown());
            Assert.Same(SkylineErrorCodes.UnexpectedException, tooMany.Error.Code);
        }
    }
}
