using NationalInstruments.Compiler;
using NationalInstruments.TextCode.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Defines contracts for performing parsing on textual code.
    /// </summary>
    public abstract class TextCodeParser : INamedLanguageService
    {
        /// <summary>
        /// See <see cref="INamedLanguageService"/>.
        /// </summary>
        public abstract string LanguageIdentifier { get; }

        /// <summary>
        /// Asynchronously parses textual code and returns a <see cref="IParseResult"/>.
        /// </summary>
        /// <param name="parseRequest">The <see cref="ITextCodeParseRequest"/> object that represents the operation.</param>
        /// <param name="parseContext">The context for the parsing operation.</param>
        /// <returns>An <see cref="IParserService"/> instance.</returns>
        public abstract Task<IParseResult> ParseTextCodeAsync(ITextCodeParseRequest parseRequest, TextCodeParseContext parseContext);

        /// <summary>
        /// See <see cref="IParserService.ParseRequest"/>.
        /// </summary>
        /// <param name="reader">The TextCodeTokenReader to parse.</param>
        /// <param name="parseElement">The ParseElement object that this parse will include in it's parse tree.</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> for this parse.</param>
        /// <returns><see cref="ITextCodeParseRequest"/></returns>
        public virtual ITextCodeParseRequest CreateParseRequest(ITextCodeTokenReader reader, ITextCodeSemanticAnalysis parseElement, CompileCancellationToken cancellationToken)
        {
            // Overridable so that a language can supply its own request type. The default just
            // forwards the reader, the semantic analysis element and the cancellation token.
            return new TextCodeParseRequest(reader, parseElement, cancellationToken);
        }
    }
}
