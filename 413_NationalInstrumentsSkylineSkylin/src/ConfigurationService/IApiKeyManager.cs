/*
 * Declares one cancellable asynchronous method that returns the system API key as a string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    public interface IApiKeyManager
    {
        Task<string> GetOrCreateSystemApiKeyAsync(CancellationToken cancellationToken);
    }
}
