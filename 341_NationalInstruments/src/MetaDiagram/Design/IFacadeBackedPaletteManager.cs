using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Provides a connection between the shell palette callbacks and software palette creation via
	/// the facade.
	/// </summary>
	public interface IFacadeBackedPaletteManager
	{
		/// <summary>
		/// Gets the palette key.
		/// </summary>
		PaletteKey PaletteKey { get; }
		
		/// <summary>
		/// Gets the palette unique id of the palette.
		/// </summary>
		string PaletteUniqueId { get; }

		/// <summary>
		/// Gets the envoy associated with this palette.
		/// </summary>
		Envoy EnvoyForPalette { get; }

		/// <summary>
		/// Gets the root system model facade palette category.
		/// </summary>
		PaletteElementCategory RootSystemModelFacadePaletteElementCategory {get; }

		/// <summary>
		/// Tells the palette manager to enlist a palette element to add.
		/// </summary>
		/// <param name="parent"> The parent of the element to add.</param>
		/// <param name="elementToAdd"> Palette element to add.</param>
		void EnlistAddElement(PaletteElementCategory parent, PaletteElement elementToAdd);

		/// <summary>
		/// Tells the palette manager to enlist a palette element to remove.
		/// </summary>
		void EnlistRemoveElement(string uniqueId);

		/// <summary>
		/// Gets the palette elements asynchronously.
		/// </summary>
		/// <param name="content">The content that should provide the palette elements.</param>
		/// <param name="paletteName">Name of the palette.</param>
		/// <returns>The enumeration of palette elements.</returns>
		Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(ISystemModelContent content, string paletteName);

		/// <summary>
		/// Gets the existing palette category for the given process; or null if none exists.
		/// </summary>
		/// <param name="contentToBeAdded">Process to check for category.</param>
		/// <returns>Existing palette category for process; otherwise null.</returns>
		PaletteElementCategory GetPaletteCategoryForProcess(ISystemModelContent contentToBeAdded);
	}
}
