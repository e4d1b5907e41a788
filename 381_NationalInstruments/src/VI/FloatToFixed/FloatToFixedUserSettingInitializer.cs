/*
 * Registers a factory that creates the FloatToFixedManager user setting for an envoy, built from
 * that envoy's project.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.FloatToFixed
{
    [ExportProjectUserSettingsManagerInitializerFactory]
    internal sealed class FloatToFixedUserSettingInitializer : ProjectUserSettingInitializerFactory<FloatToFixedManager>
    {
        protected override FloatToFixedManager CreateUserSetting(Envoy associatedEnvoy)
        {
            return new FloatToFixedManager(associatedEnvoy.Project);
        }
    }
}
