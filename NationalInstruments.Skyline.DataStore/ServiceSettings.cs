/*
 * Keeps a service's named settings in memory and builds the MongoDB connection provider from them;
 * the provider reads its setting as soon as it is built, so the setting has to be added first.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;

namespace NationalInstruments.Skyline.DataStore
{
    /// <summary>
    /// Named settings of a service, such as "Mongo.CustomConnectionString".
    /// </summary>
    public interface IServiceSettings
    {
        string GetSetting(string name);
    }

    public class ServiceSettings : IServiceSettings
    {
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        /// <summary>
        /// A later value for the same name replaces the earlier one; names are compared
        /// case-sensitively.
        /// </summary>
        public void AddSetting(string name, string value) => _settings[name] = value;

        /// <summary>
        /// An absent name gives null, which the Mongo connection provider treats as a missing
        /// setting.
        /// </summary>
        public string GetSetting(string name) => _settings.TryGetValue(name, out var value) ? value : null;
    }

    /// <summary>
    /// Where a data store is reached.
    /// </summary>
    public interface IDataStoreConnectionProvider
    {
        ConnectionSettings GetDataStoreConnectionSettings();
    }

    public class DataStoreConnectionProviderFactory
    {
        /// <summary>
        /// Each call builds a new provider, which throws at once when the connection string setting
        /// is absent or empty.
        /// </summary>
        public IDataStoreConnectionProvider CreateMongoDataStoreConnectionProvider(IServiceSettings settings)
            => new MongoDataStoreConnectionProvider(settings);
    }
}
