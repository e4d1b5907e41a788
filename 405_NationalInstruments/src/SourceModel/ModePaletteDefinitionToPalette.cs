using System.Threading.Tasks;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Converts a <see cref="PaletteDefinition"/> model into an <see cref="Palette"/> viewmodel.  This class handles both full conversion and merging.
	/// </summary>
	public class ModePaletteDefinitionToPalette : PaletteDefinitionToPalette
	{
		/// <inheritdoc/>
		protected override PaletteElement CreateItem(PaletteContent sourceModelItem)
		{
			// The mode category is checked before the base factory runs, which would otherwise
			// create a plain PaletteElementCategory for it.
			if (sourceModelItem is ModesPaletteContentCategory)
			{
				return new PaletteElementModeCategory();
			}

			return base.CreateItem(sourceModelItem);
		}

		/// <inheritdoc/>
		protected override bool FallbackToMethodCallTargetIcon => false;

		/// <inheritdoc/>
		protected override async Task<PaletteElement> CopyPropertiesAsync(PaletteContent sourceModelItem, PaletteElement item)
		{
			// The cast holds only because CreateItem makes a PaletteElementModeCategory for this
			// source type. The base call comes last, as the base contract asks.
			if (sourceModelItem is ModesPaletteContentCategory sourceCategory)
			{
				((PaletteElementModeCategory)item).ModeDisplayName = sourceCategory.ModeDisplay;
			}
			return await base.CopyPropertiesAsync(sourceModelItem, item);
		}

	}
}
