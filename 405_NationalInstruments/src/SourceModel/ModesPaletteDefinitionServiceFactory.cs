/*
 * Exports a shared IPaletteService envoy service factory for Modes palette documents. It is marked
 * ImmediateBind, is excluded when the NullTarget keyword is present, and creates a
 * ModesPaletteService.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The definition service for Palette Definition documents.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ExportEnvoyServiceFactory(typeof(IPaletteService))]
	[BindsToModelDefinitionType(ModesPaletteDocumentType.ModelDefinitionTypeString)]
	[ExcludedIfKeywordAttribute("NullTarget")]
	[ImmediateBind]
	public class ModesPaletteDefinitionServiceFactory : LinkedEnvoysSingletonServiceFactory
	{
		/// <inheritdoc />
		protected override EnvoyService CreateService()
		{
			return new ModesPaletteService();
		}
	}
}
