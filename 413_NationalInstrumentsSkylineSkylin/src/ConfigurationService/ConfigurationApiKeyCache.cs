/*
 * Keeps the system API key in memory, backed by one value of a configuration section. The
 * constructor reads the stored key, and CacheApiKey writes a new one into the section, saves it
 * through the serializer and only then replaces the in-memory copy.
 */
using NationalInstruments.Skyline.MessageBus;
using System;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    /// <summary>
    /// Class to cache and persist the system api key.
    /// </summary>
    internal sealed class ConfigurationApiKeyCache : IApiKeyCache
    {
        private const string ApiKeyValueName = "LocalhostApiKey";

        private readonly ConfigurationSectionInfo _configuration;
        private readonly IConfigurationSerializer _serializer;

        public ConfigurationApiKeyCache(ConfigurationSectionInfo configuration, IConfigurationSerializer serializer)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
            // A missing value leaves apiKey null, so ApiKey stays null until CacheApiKey runs.
            _configuration.Values.TryGetValue(ApiKeyValueName, out var apiKey);
            ApiKey = apiKey;
        }

        /// <inheritdoc/>
        public string ApiKey { get; private set; }

        /// <inheritdoc/>
        public void CacheApiKey(string apiKey)
        {
            _configuration.UpdateValue(ApiKeyValueName, apiKey);
            _serializer.SaveSection(_configuration);
            // If SaveSection throws, ApiKey keeps the old key even though the section already
            // holds the new one.
            ApiKey = apiKey;
        }
    }
}
