// Written new: publishes the service's system and job events on the message bus (ISystemsEventDispatcher, which
// StartupExtensions registers with this class; the tree lacks it). A bus that can't be reached loses the event,
// which is logged; the operation that raised it goes on.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication
{
    /// <summary>
    /// Each public method maps its arguments onto an anonymous object and hands it to Publish under
    /// a fixed event name. The returned task completes without throwing, even when publishing
    /// fails.
    /// </summary>
    public class SystemsEventDispatcher : ISystemsEventDispatcher
    {
        /// <summary>
        /// Prepended to every event name to form the published name, so "JobCompletedBroadcast"
        /// goes out as this prefix followed by that name.
        /// </summary>
        private const string Prefix = "Skyline.SystemsManagement.";

        private readonly IEventBusPublisher _publisher;
        private readonly ILogger _logger;

        public SystemsEventDispatcher(IEventBusPublisher publisher, ILogger logger)
        {
            _publisher = publisher;
            _logger = logger;
        }

        /// <summary>
        /// The job state is sent as its enum number, not its name.
        /// </summary>
        public Task JobCompleted(string id, string jid, JobState state)
            => Publish("JobCompletedBroadcast", new { id, jid, state = (int)state });

        public Task MinionConnected(string id, string orgId)
            => Publish("MinionConnectedBroadcast", new { id, orgId });

        public Task MinionDisconnected(string id, string orgId)
            => Publish("MinionDisconnectedBroadcast", new { id, orgId });

        public Task MinionUpdated(string id, string orgId, IEnumerable<string> updates)
            => Publish("MinionUpdatedBroadcast", new { id, orgId, updates });

        /// <summary>
        /// The validated values are renamed to the message's field names: minionId goes out as id,
        /// validAlias as alias, validKeywords as keywords and validProperties as properties.
        /// </summary>
        public Task SystemsMetadataUpdated(string minionId, string resourceUri, string validAlias, List<string> validKeywords, Dictionary<string, string> validProperties, string workspace)
            => Publish("SystemsMetadataUpdatedBroadcast", new { id = minionId, resourceUri, alias = validAlias, keywords = validKeywords, properties = validProperties, workspace });

        /// <summary>
        /// Only the credentials' address goes into the message, never the user name or password.
        /// Null credentials give a null address.
        /// </summary>
        public Task RegistrationProgress(string id, int statusCode, string requestId, MinionCredentials credentials)
            => Publish("RegistrationProgressBroadcast", new { id, statusCode, requestId, address = credentials?.Address });

        public Task RegistrationFailed(int statusCode, string requestId, MinionCredentials credentials)
            => Publish("RegistrationFailedBroadcast", new { statusCode, requestId, address = credentials?.Address });

        /// <summary>
        /// The parameter order differs from RegistrationProgress (requestId before statusCode), so
        /// callers must pass arguments in this order.
        /// </summary>
        public Task RegistrationSucceeded(string id, string requestId, int statusCode)
            => Publish("RegistrationSucceededBroadcast", new { id, requestId, statusCode });

        public Task UnregistrationCompleted(IEnumerable<string> ids)
            => Publish("UnregistrationCompletedBroadcast", new { ids });

        /// <summary>
        /// The publisher is awaited inside the try, so an exception thrown either when the call is
        /// made or when its task completes lands in the catch. The message is then dropped, not
        /// retried, and only the exception's message text is logged.
        /// </summary>
        private async Task Publish(string eventName, object message)
        {
            try
            {
                await _publisher.Publish(Prefix + eventName, message).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Publishing {eventName} failed: {ex.Message}");
            }
        }
    }
}
