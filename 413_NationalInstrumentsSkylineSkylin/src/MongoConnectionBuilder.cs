/*
 * Builds a MongoDB connection string from a configuration section and records the database and
 * user it settled on. A non-empty Mongo.CustomConnectionString is returned unchanged, with only
 * its user name parsed out. Otherwise host, port, user, password, database and a TLS flag are
 * read, each with a fallback, and assembled into a URI. When any required part is empty, an error
 * is logged and null is returned.
 */
using MongoDB.Driver.Core.Configuration;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.Net;
using System.Security;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    public class MongoConnectionBuilder
    {
        public string Database { get; private set; }
        public string User { get; private set; }

        public string BuildMongoConnectionString(Dictionary<string, string> section, string defaultUser, string defaultPassword, string defaultDatabase, ITraceLogger traceLogger)
        {
            Database = ConfigurationManagerService.GetValue(section, "Mongo.Database", defaultDatabase);
            var customConnectionString = ConfigurationManagerService.GetValue(section, "Mongo.CustomConnectionString", string.Empty);
            if (!string.IsNullOrEmpty(customConnectionString))
            {
                // The driver's parser reads the user name and can throw on a malformed custom
                // string.
                var mongoConnectionString = new ConnectionString(customConnectionString);
                User = mongoConnectionString.Username;
                return customConnectionString;
            }

            User = ConfigurationManagerService.GetValue(section, "Mongo.User", defaultUser);
            var host = ConfigurationManagerService.GetValue(section, "Mongo.Host", "localhost");
            var port = ConfigurationManagerService.GetValue(section, "Mongo.Port", "27018");
            // A configured port of "0" becomes 27018, the same as the fallback.
            port = port != "0" ? port : "27018";
            // An empty or unparsable value leaves useTls false, giving ssl=false.
            bool.TryParse(ConfigurationManagerService.GetValue(section, "Mongo.UseTls", string.Empty), out var useTls);
            var password = ConfigurationManagerService.GetValue(section, "Mongo.Password", defaultPassword);

            if (!string.IsNullOrEmpty(host) &&
                !string.IsNullOrEmpty(port) &&
                !string.IsNullOrEmpty(User) &&
                !string.IsNullOrEmpty(password) &&
                !string.IsNullOrEmpty(Database))
            {
                // User and password are URL-encoded so characters such as '@' or ':' cannot break
                // the URI.
                return $"mongodb://{WebUtility.UrlEncode(User)}:{WebUtility.UrlEncode(password)}@{host}:{port}/{Database}?ssl={useTls.ToString().ToLower()}";
            }

            traceLogger?.Error("Invalid database configuration.");
            return null;
        }
    }
}
