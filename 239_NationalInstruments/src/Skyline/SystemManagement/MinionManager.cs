/*
 * Forwards every minion query, registration call and event subscription to the ISystemsManager
 * passed to its constructor, adding no logic of its own. Each async method returns the manager's
 * task directly, so results and exceptions come from the manager unchanged. Each event accessor
 * adds or removes the handler on the manager's matching event.
 */
using NationalInstruments.SystemsManagement;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SystemManagement
{
    internal sealed class MinionManager : IMinionManager
    {
        /// <summary>
        /// Every other member reads the manager stored here, and nothing in the class replaces it
        /// later, so all calls and subscriptions reach this one instance.
        /// </summary>
        public MinionManager(ISystemsManager systemsManager)
        {
            SystemsManager = systemsManager;
        }

        public ISystemsManager SystemsManager { get; }

        public Task<IEnumerable<Minion>> GetMinionsAsync() => SystemsManager.GetMinionsAsync();

        public Task<Minion?> GetMinionAsync(string minionId) => SystemsManager.GetMinionAsync(minionId);

        public Task<IEnumerable<DiscoveredSystem>> GetDiscoveredSystemsAsync() => SystemsManager.GetDiscoveredSystemsAsync();

        public Task<DiscoveredSystem> GetSystemInformationAsync(SystemCredentials systemCredentials) => SystemsManager.GetSystemInformationAsync(systemCredentials);

        public Task<string> RegisterMinionAsync(SystemCredentials systemCredentials) => SystemsManager.RegisterMinionAsync(systemCredentials);

        public Task UnregisterMinionAsync(string minionId, bool force) => SystemsManager.UnregisterMinionAsync(minionId, force);

        /// <summary>
        /// The handler is kept only on the manager's event, so removal must pass the same delegate,
        /// and events the manager raises reach handlers added through this wrapper.
        /// </summary>
        public event EventHandler<MinionUpdatedEventArgs>? MinionUpdated
        {
            add => SystemsManager.MinionUpdated += value;
            remove => SystemsManager.MinionUpdated -= value;
        }

        public event EventHandler<DiscoveredSystemsChangedEventArgs>? DiscoveredSystemsChanged
        {
            add => SystemsManager.DiscoveredSystemsChanged += value;
            remove => SystemsManager.DiscoveredSystemsChanged -= value;
        }

        public event EventHandler<UnregistrationEventArgs>? UnregistrationCompleted
        {
            add => SystemsManager.UnregistrationCompleted += value;
            remove => SystemsManager.UnregistrationCompleted -= value;
        }
    }
}
