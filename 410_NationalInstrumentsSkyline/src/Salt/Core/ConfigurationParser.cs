/*
 * Maps keys of an IServiceSettings section to the values the Salt service needs: a MongoDB
 * connection string and database, collection names, the scheduler polling interval and the Salt
 * user. Every method is static and keeps no state, reading only the section passed in, so callers
 * may call them in any order. Most methods fall back to a default from the constants below when a
 * key is absent. The database connection method can also build a connection string from separate
 * host, port and credential keys.
 */
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.Shared.Service;
using System;
using System.Net;

namespace NationalInstruments.Skyline.Salt.Core
{
    public static class ConfigurationParser
    {
        /// <summary>
        /// Each key constant is paired with the default that the matching getter returns when the
        /// section lacks that key.
        /// </summary>
        private const string SchedulerPollingInterval = "Scheduler.PollingInterval";
        /// <summary>
        /// This is in milliseconds, so GetSchedulerPollingInterval turns 5000 into a 5-second
        /// TimeSpan.
        /// </summary>
        private const int DefaultSchedulerPollingIntervalMs = 5000;
        private const string MongoJobsCollectionName = "Mongo.JobsCollection";
        private const string DefaultMongoJobsCollectionName = "jobs";
        private const string MongoMinionsCollectionName = "Mongo.MinionsCollection";
        private const string DefaultMongoMinionsCollectionName = "minions";
        private const string MongoGroupsCollectionName = "Mongo.GroupsCollection";
        private const string DefaultMongoGroupsCollectionName = "groups";
        private const string MongoFeedsCollectionName = "Mongo.FeedsCollection";
        private const string DefaultMongoFeedsCollectionName = "feeds";
        private const string MongoFeedLastUpdatedTimestampCollectionName = "Mongo.FeedLastUpdatedTimestampCollection";
        private const string DefaultMongoFeedLastUpdatedTimestampCollectionName = "lastUpdatedTimestamp";
        private const string DbVersionCollectionName = "Mongo.VersionCollection";
        private const string DefaultDbVersionCollectionName = "version";
        private const string DefaultSaltApiUser = "System";

        public static ConnectionSettings GetDatabaseConnectionSettings(IServiceSettings section)
        {
            // The database name is read with no default, and it is passed to ConnectionSettings
            // even when a custom connection string is used.
            var database = section.GetSetting<string>("Mongo.Database");
            var connectionString = section.GetSettingOrDefault<string>("Mongo.CustomConnectionString", string.Empty);
            // A non-empty custom string is used as given, and none of the host, port, credential
            // or TLS keys is read.
            if (string.IsNullOrEmpty(connectionString))
            {
                var host = section.GetSettingOrDefault<string>("Mongo.Host", "localhost");
                // The default port is parsed from text and equals 27018.
                var port = section.GetSettingOrDefault<int>("Mongo.Port", int.Parse("27018"));
                var login = section.GetSetting<string>("Mongo.User");
                var password = section.GetSetting<string>("Mongo.Password");
                var useTls = section.GetSettingOrDefault<bool>("Mongo.UseTls", false);

                connectionString = "mongodb://" + WebUtility.UrlEncode(login) + ":" + WebUtility.UrlEncode(password) + "@" + host + ":" + port + "/" + database;
                if (useTls)
                {
                    // The composed string has no query part before this point, so ssl=true starts
                    // one with '?'.
                    connectionString += "?ssl=true";
                }
            }

            return new ConnectionSettings(connectionString, database);
        }

        public static string GetJobsCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(MongoJobsCollectionName, DefaultMongoJobsCollectionName);
        }

        public static string GetMinionsCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(MongoMinionsCollectionName, DefaultMongoMinionsCollectionName);
        }

        public static string GetGroupsCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(MongoGroupsCollectionName, DefaultMongoGroupsCollectionName);
        }
        public static string GetFeedsCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(MongoFeedsCollectionName, DefaultMongoFeedsCollectionName);
        }

        public static string GetFeedLastUpdatedTimestampCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(MongoFeedLastUpdatedTimestampCollectionName, DefaultMongoFeedLastUpdatedTimestampCollectionName);
        }

        public static TimeSpan GetSchedulerPollingInterval(IServiceSettings section)
        {
            return TimeSpan.FromMilliseconds(section.GetSettingOrDefault<int>(SchedulerPollingInterval, DefaultSchedulerPollingIntervalMs));
        }

        public static string GetSaltUser(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>("Salt.User", DefaultSaltApiUser);
        }

        public static string GetDbVersionCollectionName(IServiceSettings section)
        {
            return section.GetSettingOrDefault<string>(DbVersionCollectionName, DefaultDbVersionCollectionName);
        }
    }
}
