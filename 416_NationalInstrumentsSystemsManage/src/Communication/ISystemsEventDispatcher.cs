/*
 * Declares the notifications raised about systems, each returning a task. They cover job
 * completion, minion connection, disconnection and updates, and metadata changes. They also cover
 * registration progress and outcome, and completed unregistration.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication
{
    public interface ISystemsEventDispatcher
    {
        Task JobCompleted(string id, string jid, JobState state);
        Task MinionConnected(string id, string orgId);
        Task MinionDisconnected(string id, string orgId);
        Task MinionUpdated(string id, string orgId, IEnumerable<string> updates);
        Task SystemsMetadataUpdated(string minionId, string resourceUri, string validAlias, List<string> validKeywords, Dictionary<string, string> validProperties, string workspace);
        Task RegistrationProgress(string id, int statusCode, string requestId, MinionCredentials credentials);
        /// <summary>
        /// Unlike progress and success, the failure event carries no minion id; the request id and
        /// credentials identify the attempt.
        /// </summary>
        Task RegistrationFailed(int statusCode, string requestId, MinionCredentials credentials);
        Task RegistrationSucceeded(string id, string requestId, int statusCode);
        Task UnregistrationCompleted(IEnumerable<string> ids);
    }
}
