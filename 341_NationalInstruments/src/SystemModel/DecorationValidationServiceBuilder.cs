/*
 * Registers validation for the two decoration kinds, documentation nodes and hardware arrows, by
 * pairing each kind with a SymbolContractValidationService built from DecorationSymbols entries,
 * so the shared symbol definitions drive what gets checked.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class DecorationValidationServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Documentation nodes are checked against their text, visibility, border and
            // background symbols.
            helper.RegisterService<ValidationService, DocumentationNodeKind>(new SymbolContractValidationService(
              DecorationSymbols.Title, DecorationSymbols.Subtitle, DecorationSymbols.Description, DecorationSymbols.IsTitleVisible, DecorationSymbols.IsSubtitleVisible,
              DecorationSymbols.IsDescriptionVisible, DecorationSymbols.IsImageVisible, DecorationSymbols.BorderColor, DecorationSymbols.BorderThickness, DecorationSymbols.BorderStyle,
              DecorationSymbols.BackgroundColor));

            // Arrows are checked only against their head and tail attachments, not their
            // coordinates or offsets.
            helper.RegisterService<ValidationService, SystemHardwareArrowKind>(new SymbolContractValidationService(DecorationSymbols.HeadAttachedTo, DecorationSymbols.TailAttachedTo));
        }
    }
}
