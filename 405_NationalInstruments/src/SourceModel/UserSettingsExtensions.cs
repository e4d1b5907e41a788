using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): an element's user settings (what a user chose for it that is not saved with
    // its source, such as the data pane's sort order in 288, or 223's watch expressions of a project) are kept by the
    // user settings manager of the envoy the element belongs to (the envoy itself, or its file's referencing envoy).

    /// <summary>
    /// Reads and sets the user settings of an element.
    /// </summary>
    public static class UserSettingsExtensions
    {
        /// <summary>Gets the user settings manager of an element's envoy, or null.</summary>
        /// <param name="element">The element (an envoy, or an element of a file).</param>
        /// <returns>The manager, or null when the element belongs to no envoy.</returns>
        public static IUserSettingsManager GetUserSettingsManager(this Element element)
        {
            var envoy = element as Envoy ?? element?.ElementServices?.ReferencingEnvoy;
            return envoy?.QueryService<IUserSettingsManager>().FirstOrDefault();
        }

        /// <summary>Gets the user setting of a name of an element, or null.</summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name of the setting.</param>
        /// <returns>The setting, or null.</returns>
        public static IUserSetting GetUserSetting(this Element element, string name)
        {
            return (element.GetUserSettingsManager() as UserSettingsManagerService)?.GetUserSetting(element, name);
        }

        /// <summary>Keeps a user setting of an element (it replaces the element's setting of its name), in a transaction of
        /// the settings manager (as the project keeps its own).</summary>
        /// <param name="element">The element.</param>
        /// <param name="setting">The setting.</param>
        public static void SetUserSetting(this Element element, IUserSetting setting)
        {
            var service = element.GetUserSettingsManager() as UserSettingsManagerService;
            service?.Element.TransactionManager.Transact("Set user setting", TransactionPurpose.NonUser, () => service.SetUserSetting(setting));
        }
    }
}
