using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Shared.Service;
using Xunit;

namespace NationalInstruments.Skyline.Salt.Tests
{
    /// <summary>
    /// The settings the salt service is started with: both of its sections are required, and its database is reached
    /// as the settings say.
    /// </summary>
    public class ConfigurationTests : IClassFixture<SaltWorld>
    {
        private readonly SaltWorld _world;

        public ConfigurationTests(SaltWorld world)
        {
            _world = world;
        }

        [Fact]
        public void WithoutTheOldSectionTheServiceIsNotConfigured()
        {
            var refused = Assert.Throws<InvalidOperationException>(() => _world.StartHost(settings => ((Newtonsoft.Json.Linq.JObject)settings["Configuration"]).Remove("Sms")));
            Assert.Contains("could not be configured", refused.Message);
        }

        [Fact]
        public void TheDatabaseIsReachedWithTheCustomConnectionOrOneBuiltFromItsParts()
        {
            var custom = ConfigurationParser.GetDatabaseConnectionSettings(new ServiceSettings(new Dictionary<string, string>
            {
                ["Mongo.Database"] = "salt",
                ["Mongo.CustomConnectionString"] = "mongodb://db:1/salt",
                ["Mongo.User"] = "ignored",
            }));
            Assert.Equal("mongodb://db:1/salt", custom.ConnectionString);

            var built = ConfigurationParser.GetDatabaseConnectionSettings(new ServiceSettings(new Dictionary<string, string>
            {
                ["Mongo.Database"] = "salt",
                ["Mongo.User"] = "a@b",
                ["Mongo.Password"] = "p:w",
                ["Mongo.UseTls"] = "true",
            }));
            Assert.Equal("mongodb://a%40b:p%3Aw@localhost:27018/salt?ssl=true", built.ConnectionString);
            Assert.Equal("salt", built.Database);

            Assert.Throws<KeyNotFoundException>(() => ConfigurationParser.GetDatabaseConnectionSettings(new ServiceSettings(new Dictionary<string, string> { ["Mongo.Database"] = "salt" })));
        }
    }
}
