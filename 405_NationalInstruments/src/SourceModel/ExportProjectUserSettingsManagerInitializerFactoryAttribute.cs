using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): 309's and 381's project user setting initializers are exported with it.

    /// <summary>
    /// Exports an initializer of a project's user settings (<see cref="ProjectUserSettingInitializerFactory{T}"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectUserSettingsManagerInitializerFactoryAttribute : ExportAttribute
    {
        /// <summary>Exports the initializer under <see cref="IProjectUserSettingInitializerFactory"/>.</summary>
        public ExportProjectUserSettingsManagerInitializerFactoryAttribute()
            : base(typeof(IProjectUserSettingInitializerFactory))
        {
        }
    }
}
