using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Provide services for custom palette element content. Allows another initialization
	/// step by the palette manager after the content has been created. 
	/// </summary>
	public interface ISystemDocumentPaletteElement : IModelObserver
	{
		/// <summary>
		/// Initialize the palette element.
		/// </summary>
		void Initialize();
	}
}
