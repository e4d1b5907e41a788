using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Compresses the settings this serializer keeps: the managers of envoys that have left their project (deleted
        /// items, whose settings were not removed with them) are dropped.
        /// </summary>
        /// <returns>The task of the compression (done at once).</returns>
        public System.Threading.Tasks.Task CompressUserSettingsFileAsync()
        {
            var envoy = AssociatedEnvoy;
            if (envoy != null)
            {
                var managers = GetManagers(envoy);
                foreach (var stale in managers.Where(pair => pair.Value.AssociatedEnvoy == null || pair.Value.AssociatedEnvoy.Owner == null).Select(pair => pair.Key).ToList())
                {
                    managers.Remove(stale);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Copies the settings this serializer holds for its envoy manager to a file beside the envoy manager's copy at
        /// a storage path (a distribution build copies a component's nested envoy managers with their settings). This
        /// serializer keeps user settings in memory and has no file form it reads back, so the copy writes nothing.
        /// </summary>
        /// <param name="envoyManagerStoragePath">The storage path of the envoy manager's copy.</param>
        /// <returns>The task of the copy (done at once).</returns>
        public System.Threading.Tasks.Task CopyUserSettingsNextToEnvoyManagerAsync(string envoyManagerStoragePath)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Turns off cached file streams of a project's settings (a build must not read settings from a cache). This
        /// serializer keeps user settings in memory and holds no file streams, so there is nothing to switch.
        /// </summary>
        /// <param name="project">The project.</param>
        public static void DisableCachingFileStreams(Project project)
        {
        }

        /// <summary>
        /// Turns cached file streams of a project's settings back on; safe when they were never turned off. This
        /// serializer keeps user settings in memory and holds no file streams, so there is nothing to switch.
        /// </summary>
        /// <param name="project">The project.</param>
        public static void EnableCachingFileStreams(Project project)
        {
        }

        /// <summary>
        /// Makes a project write its settings without a private cache location. This serializer keeps user settings
        /// in memory and has no private cache location, so there is nothing to switch.
        /// </summary>
        /// <param name="project">The project.</param>
        public static void DisablePrivateCacheLocation(Project project)
        {
        }

        private static Dictionary<ContentId, UserSettingsManager> GetManagers(Envoy envoy)
        {
            return _managersByProject.GetValue((object)envoy.Project ?? envoy, _ => new Dictionary<ContentId, UserSettingsManager>());
        }
    }
}
