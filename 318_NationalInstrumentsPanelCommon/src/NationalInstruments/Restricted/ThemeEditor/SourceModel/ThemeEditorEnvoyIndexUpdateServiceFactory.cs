using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ThemeEditor.SourceModel
{
    /// <summary>
    /// Factory for the ThemeEditorEnvoyIndexUpdateService.
    /// </summary>
    [ExportEnvoyIndexUpdateServiceFactory(typeof(ThemeEditorEnvoyIndexUpdateService))]
    internal class ThemeEditorEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new ThemeEditorEnvoyIndexUpdateService();
    }
}
