using System;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the project's own user settings (309's probe and breakpoint managers, 381's float-to-fixed manager are
    // kept there: one of each a project), and the event of its link index those managers listen to.
    public partial class Project
    {
        private UserSettingsManager _userSettings;

        /// <summary>Raised after an envoy was linked to the envoys of its name, or taken out of its link.</summary>
        public event EventHandler<LinkedEnvoysUpdatedEventArgs> LinkedEnvoysUpdated;

        /// <summary>
        /// Gets the manager of the project's own user settings; when it is made, the exported project user setting
        /// initializers (<see cref="ExportProjectUserSettingsManagerInitializerFactoryAttribute"/>) give it their settings,
        /// made for an envoy of the project (none while the project holds no envoy: the settings are then made when first
        /// asked for).
        /// </summary>
        public UserSettingsManager ProjectUserSettingsManager
        {
            get
            {
                if (_userSettings == null)
                {
                    _userSettings = new UserSettingsManager(null);
                    var envoy = Envoys.FirstOrDefault();
                    var initializers = envoy != null ? Host?.GetSharedExportedValues<IProjectUserSettingInitializerFactory>() : null;
                    foreach (var initializer in initializers ?? Enumerable.Empty<IProjectUserSettingInitializerFactory>())
                    {
                        SetUserSetting(initializer.CreateUserSetting(envoy));
                    }
                }
                return _userSettings;
            }
        }

        /// <summary>Gets the project's settings envoy (of the model definition type
        /// <see cref="ExportEnvoyIndexUpdateServiceFactoryAttribute.ProjectSettingsModelDefinitionType"/>), whose user
        /// settings hold what applies to the whole project (361's data export rate and recorded file locations), or null
        /// when the project holds none.</summary>
        public Envoy EnvoyManagerSettings => Envoys.FirstOrDefault(envoy =>
            envoy.ModelDefinitionType == (NationalInstruments.Core.BindingKeyword)ExportEnvoyIndexUpdateServiceFactoryAttribute.ProjectSettingsModelDefinitionType);

        /// <summary>Gets the project's user setting of a name, or null.</summary>
        /// <param name="name">The name of the setting.</param>
        /// <returns>The setting, or null.</returns>
        public IUserSetting GetUserSetting(string name)
        {
            return ProjectUserSettingsManager.GetUserSetting(name);
        }

        /// <summary>Keeps a user setting of the project, in place of the one of its name (which it merges), in a
        /// transaction of the settings manager; the setting is given the project as its element.</summary>
        /// <param name="setting">The setting.</param>
        public void SetUserSetting(IUserSetting setting)
        {
            if (setting == null)
            {
                return;
            }
            var manager = ProjectUserSettingsManager;
            if (setting is UserSetting userSetting && userSetting.Element == null)
            {
                userSetting.Element = this;
            }
            manager.TransactionManager.Transact("Set user setting", TransactionPurpose.NonUser, () => manager.SetUserSetting(setting));
        }
    }
}
