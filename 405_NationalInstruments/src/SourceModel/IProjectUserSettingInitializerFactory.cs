using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the contract under which ExportProjectUserSettingsManagerInitializerFactoryAttribute
    // exports the initializers of a project's user settings (309, 381).

    /// <summary>
    /// Makes a user setting that every project keeps (<see cref="Project.ProjectUserSettingsManager"/>).
    /// </summary>
    public interface IProjectUserSettingInitializerFactory
    {
        /// <summary>Makes the setting.</summary>
        /// <param name="associatedEnvoy">An envoy of the project.</param>
        /// <returns>The setting.</returns>
        IUserSetting CreateUserSetting(Envoy associatedEnvoy);
    }
}
