using NationalInstruments.Design;

namespace NationalInstruments.TextCode.Design
{
    // Written new (declared in no part): the control of a text code node's terminal variable, the name text of the
    // variable that its view model (VariableViewModel, an ITextContentElementViewModel) shows and edits.

    /// <summary>The view of a <see cref="VariableViewModel"/>.</summary>
    public class TerminalVariableView : TextContentElementView
    {
    }
}
