/*
 * Supplies the IInitializeEnvoy service for Modes palette documents. The factory creates a
 * ModesPaletteInitializationService. That service reports the PaletteDefinition keyword for every
 * item and, only for a new definition, seeds it with the Modes binding keyword and one modes
 * category.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The EnvoyService for the initializing ModesPaletteDefinitions
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
	[BindsToModelDefinitionType(ModesPaletteDocumentType.ModelDefinitionTypeString)]
	[ExcludedIfKeywordAttribute("NullTarget")]
	public class ModesPaletteInitializationServiceFactory : EnvoyServiceFactory
	{
		/// <inheritdoc />
		protected override EnvoyService CreateService()
		{
			return new ModesPaletteInitializationService();
		}
	}

	/// <summary>
	/// Service responsible for initializing Modes Palette Definitions
	/// </summary>
	public class ModesPaletteInitializationService : EnvoyService, IInitializeEnvoy
	{
		/// <inheritdoc />
		public virtual BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
		{
			// The same keyword comes back whatever the arguments are, and the add and remove
			// keyword lists are left unchanged.
			return (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition";
		}

		/// <inheritdoc/>
		public virtual void FinalizeInitialization(Envoy envoy, bool newDefinition)
		{
			if (newDefinition)
			{
				var definition = (PaletteDefinition)envoy.ReferenceDefinition;
				// This assignment replaces any keywords already on the definition.
				// ModesPaletteService looks for Modes among the binds-to keywords when it builds
				// registration metadata.
				definition.BindingKeywords = new[] { new BindingKeyword("Modes"), };

				definition.AddChild(ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew));
				envoy.AddBindingKeyword((BindingKeyword)"Modes", false);
			}
		}

		/// <inheritdoc />
		public virtual void InitializeProject()
		{
		}
	}
}
