/*
 * Serves two GET endpoints under the nisysmgmt route that report systems found by discovery, each
 * calling the discovery facade with the caller's API key. Any facade error becomes a generic error
 * response. The first endpoint maps each discovered minion into a SystemInfo. The second counts
 * the discovered minions that the minions facade does not already know as managed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Infrastructure.Discovery;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Controllers
{
    /// <summary>
    /// Every route below is relative to this prefix, so the full paths are nisysmgmt/v1/....
    /// </summary>
    [ApiController, Route("nisysmgmt")]
    public class DiscoveryController : BaseController
    {
        private readonly IDiscoveryFacade _discoveryFacade;
        private readonly IMinionsFacade _minionsFacade;

        public DiscoveryController(IDiscoveryFacade discoveryFacade, IMinionsFacade minionsFacade)
        {
            // Both facades are required, and a null one fails at construction rather than on the
            // first request.
            _discoveryFacade = discoveryFacade ?? throw new ArgumentNullException(nameof(discoveryFacade));
            _minionsFacade = minionsFacade ?? throw new ArgumentNullException(nameof(minionsFacade));
        }

        /// <summary>
        /// Return a list of discovered systems.
        /// GET /nisysmgmt/v1/get-discovered-systems
        /// </summary>
        /// <param name="apiKey">API Key to access user permissions list</param>
        [HttpGet, Route("v1/get-discovered-systems"), NIApiKeyAuthorize("system-unmanaged:Read")]
        public async Task<IActionResult> GetDiscoveredSystems([FromHeader(Name = "x-ni-api-key")] string apiKey)
        {
            // The API key from the x-ni-api-key header is passed to the facade as is, after the
            // attribute has already checked the system-unmanaged:Read permission.
            var result = await _discoveryFacade.GetDiscoveredSystems(apiKey).ConfigureAwait(false);
            if (result.HasError)
            {
                // The facade's error details are not passed on; every failure becomes the same
                // generic error code.
                return CreateResponse(SkylineErrorCodes.GenericError);
            }

            // The projection is deferred, so each ToSystemInfo call runs when the response body is
            // serialized.
            var response = result.DiscoveredSystems
                .Select(minionInfo => ToSystemInfo(minionInfo));
            return Ok(response);
        }

        /// <summary>
        /// A null entry yields null, so a null in the discovered list appears as a null element in
        /// the response instead of throwing; otherwise each listed field is copied one to one.
        /// </summary>
        public static SystemInfo ToSystemInfo(MinionInfoModel minionInfo)
        {
            return minionInfo == null ? null : new SystemInfo
            {
                Comments = minionInfo.Comments,
                CpuArch = minionInfo.CpuArch,
                DeviceClass = minionInfo.DeviceClass,
                Hostname = minionInfo.Hostname,
                IpAddress = minionInfo.IpAddress,
                LastUpdatedTimestamp = minionInfo.LastUpdatedTimestamp,
                Master = minionInfo.Master,
                MinionId = minionInfo.MinionId,
                ModelName = minionInfo.ModelName,
                ModelNumber = minionInfo.ModelNumber,
                OsFamily = minionInfo.OsFamily,
                OsRelease = minionInfo.OsRelease,
                SerialNumber = minionInfo.SerialNumber,
                VendorName = minionInfo.VendorName,
                Version = minionInfo.Version,
            };
        }

        /// <summary>
        /// Return a summary of number of discovered systems.
        /// GET /nisysmgmt/v1/get-discovered-systems-summary
        /// </summary>
        /// <param name="apiKey">API Key to access user permissions list</param>
        [HttpGet, Route("v1/get-discovered-systems-summary"), NIApiKeyAuthorize("system-unmanaged:Read")]
        public async Task<IActionResult> GetDiscoveredSystemsSummary([FromHeader(Name = "x-ni-api-key")] string apiKey)
        {
            var result = await _discoveryFacade.GetDiscoveredSystems(apiKey).ConfigureAwait(false);
            if (result.HasError)
            {
                return CreateResponse(SkylineErrorCodes.GenericError);
            }

            // This is a deferred query, so it is enumerated again by each consumer below.
            var discoveredMinionIds = result.DiscoveredSystems
                .Select(systemInfo => systemInfo.MinionId);

            // Uses the base controller's AuthResult rather than the raw key, and returns how many
            // of the discovered ids already exist as minions.
            var discoveredAndManaged = await _minionsFacade.GetMinionsWithIdCount(AuthResult, discoveredMinionIds).ConfigureAwait(false);

            // The count subtracts the managed ids from all discovered ids. For example, 10
            // discovered systems of which 3 are already managed give a DiscoveredCount of 7.
            var response = new DiscoveredSystemsSummary
            {
                DiscoveredCount = discoveredMinionIds.Count() - discoveredAndManaged
            };

            return Ok(response);
        }
    }
}
