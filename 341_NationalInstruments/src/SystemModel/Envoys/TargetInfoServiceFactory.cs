/*
 * Supplies the ITargetInfoService for envoys bound to the system diagram target model keyword by
 * creating a ForwardingTargetService, with the factory exported at weight 1.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Provides a factory for the <see cref="ITargetInfoService"/> envoy service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")]
    [Weight(1)]
    sealed class TargetInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ForwardingTargetService();
        }
    }
}
