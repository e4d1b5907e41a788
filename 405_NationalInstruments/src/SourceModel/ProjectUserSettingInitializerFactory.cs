using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the base of 309's probe and breakpoint and 381's float-to-fixed initializers.

    /// <summary>
    /// Makes a user setting of type <typeparamref name="T"/> that every project keeps; exported with
    /// <see cref="ExportProjectUserSettingsManagerInitializerFactoryAttribute"/>.
    /// </summary>
    /// <typeparam name="T">The setting's type.</typeparam>
    public abstract class ProjectUserSettingInitializerFactory<T> : IProjectUserSettingInitializerFactory
        where T : IUserSetting
    {
        /// <inheritdoc />
        IUserSetting IProjectUserSettingInitializerFactory.CreateUserSetting(Envoy associatedEnvoy)
        {
            return CreateUserSetting(associatedEnvoy);
        }

        /// <summary>Makes the setting.</summary>
        /// <param name="associatedEnvoy">An envoy of the project.</param>
        /// <returns>The setting.</returns>
        protected abstract T CreateUserSetting(Envoy associatedEnvoy);
    }
}
