/*
 * Palette definition service for Modes palettes. It supplies the mode-aware converter and, before
 * registering, checks that the Modes keyword is among the binds-to keywords.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The definition service for Palette Definition documents.
	/// </summary>
	public class ModesPaletteService : PaletteDefinitionService
	{
		/// <inheritdoc />
		internal override PaletteDefinitionToPalette CreateConverter() => new ModePaletteDefinitionToPalette();

		/// <inheritdoc />
		protected override Dictionary<string, object> CreateRegistrationMetadata(IEnumerable<BindingKeyword> bindsToKeywords, IEnumerable<BindingKeyword> excludedIfKeywords, IEnumerable<BindingKeyword> requiredKeywords)
		{
			if (bindsToKeywords is null || !bindsToKeywords.Contains((BindingKeyword)"Modes"))
			{
				// A missing keyword, or a null list, is only logged. Registration still goes ahead
				// with the keywords as given.
				Log.ReportError(0u, "" +
					$"The {nameof(ModesPaletteInitializationService.FinalizeInitialization)} should " +
					$"have added Modes keyword to {nameof(PaletteDefinition.BindingKeywords)}.");
			}

			return base.CreateRegistrationMetadata(bindsToKeywords, excludedIfKeywords, requiredKeywords);
		}
	}
}
