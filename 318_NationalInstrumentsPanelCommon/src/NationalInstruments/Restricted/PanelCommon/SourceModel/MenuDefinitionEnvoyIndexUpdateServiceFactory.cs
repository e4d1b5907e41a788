using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.PanelCommon.SourceModel
{
    /// <summary>
    /// Factory for the MenuDefinitionEnvoyIndexUpdateService.
    /// </summary>
    [ExportEnvoyIndexUpdateServiceFactory(typeof(MenuDefinitionEnvoyIndexUpdateService))]
    internal class MenuDefinitionEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService() => new MenuDefinitionEnvoyIndexUpdateService();
    }
}
