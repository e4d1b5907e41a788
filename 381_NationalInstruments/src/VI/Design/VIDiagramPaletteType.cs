using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.ComponentEditor.Design;
using System.Threading.Tasks;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A palette type for the block diagram.
	/// </summary>
	[ExportPaletteType("Diagram",
		paletteName: "DiagramPaletteType",
		resourceType: typeof(LocalizedStrings),
		displayNameResourceName: "BlockDiagramPalette_DisplayName",
		isPrepopulated: true,
		weight: 0.1)]
	[BindsToKeyword("NativeTarget")]
	[BindsToKeyword("Fpga")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
	public class VIDiagramPaletteType : PaletteType
	{
		/// <summary>
		/// id for the palette category into which to add component members palette content
		/// </summary>
		public const string DiagramUniqueId = "NI.LabVIEW.VI:PaletteCategory.Addons";
		/// <summary>
		/// weight for the palette category into which to add component members palette content
		/// </summary>
		public const int DiagramWeight = 35;

		/// <summary>
		/// Creates the palette content for the Envoy
		/// </summary>
		/// <param name="paletteDefinition">The palette definition.</param>
		/// <returns>Rooted palette content</returns>
		public override async Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
		{
			// Find the palette category. We expect it to have been prepopulated. Reserve space for it.
			var rootPaletteCategory = PaletteEditorHelpers.GetRootPaletteCategoryForAddons(paletteDefinition.Host, DiagramUniqueId, DiagramWeight);

			// Create palette content for the diagram palette
			await PaletteEditorHelpers.AddComponentMembersToPaletteContent(rootPaletteCategory, paletteDefinition);
			// The root category is returned, not a separate content object. Add-on members are
			// added into the category found by DiagramUniqueId at DiagramWeight, so changing
			// either constant moves or splits the add-on content.
			return rootPaletteCategory;
		}
	}
}
