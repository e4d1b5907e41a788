using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// The parser of C code: a text-code parser of the C language (the identifier its lexer, styler and token ids
    /// name), which the C node's parser derives from. Written new: no part declares it.
    /// </summary>
    public abstract class CParser : TextCodeParser
    {
        /// <inheritdoc />
        public override string LanguageIdentifier => "NationalInstruments.C.Implementation";
    }
}
