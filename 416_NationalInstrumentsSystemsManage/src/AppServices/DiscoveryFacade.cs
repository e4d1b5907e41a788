/*
 * Fetches the systems known to the discovery service by publishing a request on the event bus and
 * mapping each returned record to a MinionInfoModel. When the settings name the Development,
 * Evaluation or Azure environment, no request is sent and an empty list with status 0 is returned
 * instead. The settings provider's Env is read on every call, so the check follows its current
 * value.
 */
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Discovery;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Model.API.Amqp;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public class DiscoveryFacade : IDiscoveryFacade
    {
        /// <summary>
        /// Name passed with every PublishRequest call to identify this request on the bus.
        /// </summary>
        private const string GetDiscoveredSystemsRequestName = "Skyline.SystemsDiscovery.SystemsDiscoveryDiscoveredSystemsRequest";

        private IEventBusPublisher _eventBusPublisher;
        private ISettingsProvider _settingsProvider;

        public DiscoveryFacade(IEventBusPublisher eventBusPublisher, ISettingsProvider settingsProvider)
        {
            _eventBusPublisher = eventBusPublisher ?? throw new ArgumentNullException(nameof(eventBusPublisher));
            _settingsProvider = settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
        }

        public async Task<DiscoveredSystemsResult> GetDiscoveredSystems(string apiKey)
        {
            // Discovery is skipped here, yet the caller gets the same shape as a successful reply,
            // so a skipped lookup looks like one that found nothing.
            if (IsSystemLinkCloudEnvironment(_settingsProvider))
            {
                return new DiscoveredSystemsResult
                {
                    DiscoveredSystems = Array.Empty<MinionInfoModel>(),
                    StatusCode = 0
                };
            }

            // The caller's API key travels with the request; the awaited response wraps a result
            // holding both the record list and a status code.
            var response = await _eventBusPublisher.PublishRequest<GetDiscoveredSystemsRequest, GetDiscoveredSystemsResponse>(
                    apiKey,
                    GetDiscoveredSystemsRequestName,
                    new GetDiscoveredSystemsRequest());
            // The reply must carry a non-null record list, since ToList is called on it directly;
            // the service's status code is passed through unchanged.
            return new DiscoveredSystemsResult
            {
                DiscoveredSystems = response.Result.Result.ToList().ConvertAll(ToMinionInfoModel),
                StatusCode = response.Result.StatusCode
            };
        }

        /// <summary>
        /// True for exactly three environment values; every other value lets discovery go through
        /// the event bus.
        /// </summary>
        private static bool IsSystemLinkCloudEnvironment(ISettingsProvider settingsProvider)
        {
            return settingsProvider.Env == SystemLinkEnvironment.Development
                || settingsProvider.Env == SystemLinkEnvironment.Evaluation
                || settingsProvider.Env == SystemLinkEnvironment.Azure;
        }

        /// <summary>
        /// Field-for-field copy of fifteen properties; a property added to either type is left
        /// unset unless it is added here by hand.
        /// </summary>
        private static MinionInfoModel ToMinionInfoModel(DiscoveredSystemData systemData)
        {
            return new MinionInfoModel
            {
                Comments = systemData.Comments,
                CpuArch = systemData.CpuArch,
                DeviceClass = systemData.DeviceClass,
                Hostname = systemData.Hostname,
                IpAddress = systemData.IpAddress,
                LastUpdatedTimestamp = systemData.LastUpdatedTimestamp,
                Master = systemData.Master,
                MinionId = systemData.MinionId,
                ModelName = systemData.ModelName,
                ModelNumber = systemData.ModelNumber,
                OsFamily = systemData.OsFamily,
                OsRelease = systemData.OsRelease,
                SerialNumber = systemData.SerialNumber,
                VendorName = systemData.VendorName,
                Version = systemData.Version
            };
        }
    }
}
