/*
 * Exports an immediately bound, shared factory that supplies the palette service for the palette
 * document model type, excluded under the NullTarget keyword.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Envoy service factory for the <see cref="PaletteDefinitionService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPaletteService))]
    [BindsToModelDefinitionType("NationalInstruments.SourceModel.PaletteDocument")]
    [ExcludedIfKeyword("NullTarget")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ImmediateBind]
    public class PaletteDefinitionServiceFactory : LinkedEnvoysSingletonServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call builds a new service with no arguments, so it gets no envoy or model state
            // when constructed.
            return new PaletteDefinitionService();
        }
    }
}
