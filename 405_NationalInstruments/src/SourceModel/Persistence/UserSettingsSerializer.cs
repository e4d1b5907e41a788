using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Keeps the user settings managers of a project's envoys apart from the model: a manager outlives the detaching
    /// of its envoy (a moved envoy keeps its settings) until it is removed (a deleted envoy's settings go).
    /// </summary>
    public class UserSettingsSerializer : EnvoyService
    {
        private static readonly ConditionalWeakTable<object, Dictionary<ContentId, UserSettingsManager>> _managersByProject =
            new ConditionalWeakTable<object, Dictionary<ContentId, UserSettingsManager>>();

        /// <summary>
        /// Gets the manager of an envoy's settings, made when it has none.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager.</returns>
        public UserSettingsManager InflateUserSettingManager(Envoy envoy)
        {
            var managers = GetManagers(envoy);
            UserSettingsManager manager;
            if (!managers.TryGetValue(envoy.Identifier, out manager))
            {
                manager = new UserSettingsManager(envoy);
                managers[envoy.Identifier] = manager;
            }
            return manager;
        }

        /// <summary>
        /// Removes the manager of an envoy's settings (the settings go).
        /// </summary>
        /// <param name="manager">The manager.</param>
        public void RemoveUserSettingManager(UserSettingsManager manager)
        {
            if (manager?.AssociatedEnvoy != null)
            {
                GetManagers(manager.AssociatedEnvoy).Remove(manager.AssociatedEnvoy.Identifier);
            }
        }

        private static Dictionary<ContentId, UserSettingsManager> GetManagers(Envoy envoy)
        {
            return _managersByProject.GetValue((object)envoy.Project ?? envoy, _ => new Dictionary<ContentId, UserSettingsManager>());
        }
    }
}
