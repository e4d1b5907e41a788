/*
 * Declares an internal client for managing a minion remotely. It can connect, stop and start the
 * minion, read its id and info, deploy master configuration and keys, and delete the master key
 * and the master HTTP and AMQP configuration.
 */
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using Renci.SshNet;
using System.Threading.Tasks;
using JsonException = System.Text.Json.JsonException;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    internal interface IMinionRemoteExecutionClient
    {
        Task Connect();

        Task StopMinion();

        Task StartMinion();

        Task<string> GetMinionId();

        Task<MinionInfoModel> GetMinionInfo(MinionCredentials credentials);

        Task DeployMasterConf(string masterConf);

        Task DeployKeys(string privateKey, string publicKey);

        Task DeleteMasterKey();

        Task DeleteMasterHttpConfiguration();

        Task DeleteMasterAmqpConfiguration();
    }
}
