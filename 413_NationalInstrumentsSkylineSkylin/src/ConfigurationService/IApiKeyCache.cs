/*
 * Declares storing an API key and reading the cached key back.
 */
namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal interface IApiKeyCache
    {
        string ApiKey { get; }
        void CacheApiKey(string apiKey);
    }
}
