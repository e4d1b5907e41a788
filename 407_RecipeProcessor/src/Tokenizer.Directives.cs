using NationalInstruments.RecipeProcessor;

/// <summary>
/// The tokenizer's preprocessor, called by NextToken after a '#' that starts a line: "#if NAME" keeps the lines up to
/// its "#else" or "#endif" when NAME is the language that ParseCallback gives (CSharp, CVI, VB), and the lines after
/// "#else" when it isn't; "#if" sections nest. Other directives are skipped to the end of their line.
/// </summary>
internal partial class Tokenizer
{
    private ParseCallback kx;

    private void b(out Token token)
    {
        ReadToken(out token);
        string directive = (token.Type == TokenType.Newline || token.Type == TokenType.EndOfInput) ? string.Empty : GetSourceText(token.Start, token.End);
        if (directive == "if")
        {
            LexerState outer = state;
            outer.Line = token.Line;
            outer.Column = token.Column;
            ReadToken(out token);
            bool taken = token.Type == TokenType.Identifier && GetSourceText(token.Start, token.End) == kx.ToString();
            states.Push(outer);
            state.Suppressed = outer.Suppressed || !taken;
            state.Disabled = outer.Suppressed || taken;
        }
        else if (directive == "else" || directive == "endif")
        {
            if (states.Count == 0)
            {
                reporter.ThrowAt(token.Line, token.Column);
            }
            if (directive == "else")
            {
                state.Suppressed = state.Disabled;
                state.Disabled = true;
            }
            else
            {
                state = (LexerState)states.Pop();
            }
        }
        while (token.Type != TokenType.Newline && token.Type != TokenType.EndOfInput)
        {
            ReadToken(out token);
        }
    }
}
