using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Defines required behavior for a process to provide palette content to the table of contents
	/// tree based palette.
	/// </summary>
	public interface IProvideProcessBackedPaletteContent : IAggregateProcessServices<IProvideProcessBackedPaletteContent>
	{
		/// <summary>
		/// Gets the palette elements asynchronously.
		/// </summary>
		/// <param name="content">The content that should provide the palette elements.</param>
		/// <param name="paletteName">Name of the palette.</param>
		/// <param name="paletteManager">The palette manager.</param>
		/// <returns>The enumeration of palette elements.</returns>
		Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(ISystemModelContent content, string paletteName,
			IFacadeBackedPaletteManager paletteManager);

		/// <summary>
		/// Gets the palette item unique identifier.
		/// </summary>
		/// <param name="paletteManager">The palette manager. </param>
		/// <param name="content">The content.</param>
		string GetPaletteItemUniqueId(IFacadeBackedPaletteManager paletteManager, ISystemModelContent content);
	}
}
