using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.CCode.Modeling;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Simple thread safe class responsible for parsing c logic
    /// </summary>
    public sealed class CNodeParser : CParser
    {
        /// <summary>
        /// Takes the preprocessor lexer from the lexer provider and keeps the host and code context provider
        /// </summary>
        public CNodeParser(
            ICompositionHost host, IStateLexerProvider stateLexerProvider, CodeContextProvider contextProvider)
        {
            // The provider is indexed by type, and the cast expects it to return a
            // PreprocessorStateLexer for that key.
            _preprocLexer = (PreprocessorStateLexer)stateLexerProvider[typeof(PreprocessorStateLexer)];

            _contextProvider = contextProvider;
            _host = host;
            // This one set is passed to every analyzer this parser creates, so its contents carry
            // over between parses.
            _falsePreprocessorConditionHashes = new HashSet<int>();
        }

        /// <summary>
        /// Parse of LabVIEW TextCodeToken object into a CSemanticAnalyzer
        /// </summary>
        /// <param name="parseRequest">TextCode request</param>
        public override Task<IParseResult> ParseTextCodeAsync(ITextCodeParseRequest parseRequest, TextCodeParseContext parseContext)
        {
            string sourceCode;
            ITextCodeBufferReader bufferReader = parseRequest.TokenReader.BufferReader;
            TextCodeDfirNode dfirNode = parseRequest.ParseElement.QueryService<TextCodeDfirNode>().First();
            // Prefix and suffix are rebuilt from the node's variable info on every parse, so
            // terminal changes reach the generated source.
            string prefixText = _contextProvider.UpdateNodePrefixText(dfirNode.VariableInfo);
            string suffixText = _contextProvider.UpdateNodeSuffixText(dfirNode.VariableInfo);

            // Check if prefixText matches the current prefix text between ParseResult (cached prefix) and current dfirNode (latest prefix based on the change in the node)
            sourceCode = prefixText + parseRequest.FullDocumentText + suffixText;
            ParseResult? parseResult = dfirNode.ParseResult.QueryService<ParseResult>().FirstOrDefault();
            // The cached result is reused only when the whole generated source matches. A change
            // to the prefix or suffix alone still forces a new analysis.
            if (parseResult != null && (sourceCode.Equals(parseResult.Analyzer.SourceCode)))
            {
                return Task.FromResult<IParseResult>(parseResult);
            }

            // For example, a 100-character prefix and a LastVisibleOffset of 50 put user code at
            // offsets 100 to 150 in the source, with the postfix starting at 150.
            int prefixOffset = prefixText.Length;
            int postfixOffset = prefixText.Length + bufferReader.LastVisibleOffset;
            var analyzer = new CNodeSemanticAnalyzer(
                _host,
                sourceCode,
                parseRequest.TokenReader,
                _buildOptions,
                prefixOffset,
                postfixOffset,
                _preprocLexer.PreprocessorConditionalRegions(bufferReader),
                _falsePreprocessorConditionHashes,
                _contextProvider.TerminalParameters,
                parseContext,
                parseRequest.CancellationToken);
            // The property is read only for its effect and its value is discarded, so the ranges
            // are built before the result is returned.
            _ = ((ICSemanticAnalyzer)analyzer).SemanticRanges;
            return Task.FromResult<IParseResult>(new ParseResult(analyzer));
        }
        private readonly PreprocessorStateLexer _preprocLexer;
        private readonly HashSet<int> _falsePreprocessorConditionHashes;
        /// <summary>
        /// Static, so all parser instances hand the same build options to their analyzers.
        /// </summary>
        static readonly CNodeBuildOptions _buildOptions = new CNodeBuildOptions();
        private readonly CodeContextProvider _contextProvider;
        ICompositionHost _host;
    }
}
