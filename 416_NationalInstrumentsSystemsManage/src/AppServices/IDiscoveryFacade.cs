/*
 * Declares the contract for fetching discovered systems asynchronously, given an API key.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Discovery;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public interface IDiscoveryFacade
    {
        Task<DiscoveredSystemsResult> GetDiscoveredSystems(string apiKey);
    }
}
