using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Communicates with minions through Systems Manager Server; <see cref="SystemsManager"/> is the
    /// instance the program gets, and the IP, SMS and state modules run their jobs through it.
    /// </summary>
    public interface ISystemsManager
    {
        event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

        event EventHandler<DiscoveredSystemsChangedEventArgs> DiscoveredSystemsChanged;

        event EventHandler<UnregistrationEventArgs> UnregistrationCompleted;

        double AmqpMessageTimeout { get; set; }

        Task<IEnumerable<DiscoveredSystem>> GetDiscoveredSystemsAsync();

        Task<DiscoveredSystem> GetSystemInformationAsync(SystemCredentials systemCredentials);

        Task<string> RegisterMinionAsync(SystemCredentials systemCredentials);

        Task UnregisterMinionAsync(string minionId, bool force);

        Task<IEnumerable<Minion>> GetMinionsAsync();

        Task<Minion> GetMinionAsync(string minionId);

        Task<Function> ExecuteJobAsync(string minionId, IFunctionRequest functionRequest, JobOptions options);

        Task<IEnumerable<Function>> ExecuteJobAsync(string minionId, IEnumerable<IFunctionRequest> functionRequests, JobOptions options);
    }
}
