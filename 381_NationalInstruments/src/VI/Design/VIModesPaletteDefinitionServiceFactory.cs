/*
 * Supplies the palette service for envoys of the VI modes palette definition type by creating a
 * ModesPaletteService, and the attributes register it as a shared, immediately bound part that is
 * excluded under the NullTarget keyword.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Initialization service for definition ModesPalette
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPaletteService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.Design.VIModesPaletteDocumentType")]
    [ExcludedIfKeyword("NullTarget")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ImmediateBind]
    public class VIModesPaletteDefinitionServiceFactory : LinkedEnvoysSingletonServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ModesPaletteService();
        }
    }
}
