/*
 * Registers symbol-contract validation for the two decoration kinds in this namespace,
 * documentation nodes and system hardware arrows. Each kind gets its own
 * SymbolContractValidationService built from the symbols listed for it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// This class is used to build the validation services for the Decoration model.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]                        
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel")]
	internal class DecorationValidationServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Registers validation services for decoration symbols
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// Documentation nodes are checked against eleven symbols: title, subtitle,
			// description, the four visibility flags, border color, thickness and style, and
			// background color. DocumentationNodeCatalogItem gives a default to each of these.
			helper.RegisterService<ValidationService, DocumentationNodeKind>
				(new SymbolContractValidationService(
				
				DecorationSymbols.Title, DecorationSymbols.Subtitle, 
				DecorationSymbols.Description, DecorationSymbols.IsTitleVisible,
				DecorationSymbols.IsSubtitleVisible, DecorationSymbols.IsDescriptionVisible,
				DecorationSymbols.IsImageVisible, DecorationSymbols.BorderColor, DecorationSymbols.BorderThickness,
				DecorationSymbols.BorderStyle, DecorationSymbols.BackgroundColor));

			// Arrows carry only the head and tail attachment symbols, which
			// SystemHardwareArrowCatalogItem sets to null by default.
			helper.RegisterService<ValidationService, SystemHardwareArrowKind>
				(new SymbolContractValidationService(
				DecorationSymbols.HeadAttachedTo, DecorationSymbols.TailAttachedTo));
		}
	}
}
