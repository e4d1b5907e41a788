/*
 * Tests the C language's outlining provider. Each test composes a LanguageServiceProvider from
 * CLexingTests' services and parts, sets it as a CodeDocument's language, and asks the provider
 * for outlining nodes. The provider gets a ParseResult over a stub analyzer and a token reader
 * that starts at offset 0. The stub reports empty source, no errors and no preprocessor regions,
 * so the document's tokens are the only input that differs between tests.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.Outlining;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>The C language's outlining over a parse result: the text node's outlining provider walks its tokens.</summary>
    public class COutliningTests
    {
        /// <summary>A parse's analyzer with the semantic ranges given and no preprocessor regions.</summary>
        private sealed class Analysis : ICSemanticAnalyzer
        {
            /// <summary>
            /// Fixed empty or null answers. The test text reaches the outlining provider only
            /// through the token reader, never through this analyzer.
            /// </summary>
            public string SourceCode => string.Empty;
            public TextCodeParseContext ParseContext => null;
            public IEnumerable<IParserError> ParseErrors => Enumerable.Empty<IParserError>();
            /// <summary>
            /// The initializer runs once per analyzer, so every read returns the same empty
            /// SemanticRanges instance.
            /// </summary>
            public ISemanticRanges SemanticRanges { get; } = new SemanticRanges();
            public IEnumerable<PreprocessorRegion> PreprocessorRegions => Enumerable.Empty<PreprocessorRegion>();
            public IEnumerable<ClangCompletionResult> CodeCompleteAt(int offset, string code) => null;
            public string GetExpressionFromPosition(NationalInstruments.Core.TextPosition position) => null;
        }

        [Fact]
        public void APragmaRegionFoldsToItsNameFromItsDirectiveToItsEnd()
        {
            const string source = "#pragma region setup\nint a;\n#pragma endregion\nint b;";
            var provider = new LanguageServiceProvider(new CLexingTests.CLanguageServices(), CLexingTests.Compose(), null);
            // Setting Language makes the snapshot's reader tokenize the text as C through this
            // provider.
            var document = new CodeDocument(source) { Language = new TextCodeSyntaxLanguage(provider) };
            var outlining = provider.GetLanguageService<IOutliningProvider>();

            // ToList enumerates the nodes once, so Single and the index reads below see the same
            // list.
            var nodes = outlining.GetOutliningNodes(new ParseResult(new Analysis()), new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0))).ToList();

            // The lines after the endregion must add no node of their own.
            var region = Assert.Single(nodes);
            Assert.Equal("Pragma", region.NodeDefinition.Key);
            // The collapsed text is the name written after "region".
            Assert.Equal("setup", region.NodeDefinition.DefaultCollapsedContent);
            Assert.Equal(0, region.TextOffsetRange.StartOffset);
            Assert.Equal(source.IndexOf("\nint b", System.StringComparison.Ordinal), region.TextOffsetRange.EndOffset);
        }

        [Fact]
        public void ABlockCommentOfThreeLinesFoldsToItsFirstLineAndTheScanGoesOnAfterIt()
        {
            const string source = "/* a\n b\n c */\n#pragma region r\nint a;\n#pragma endregion\n";
            var provider = new LanguageServiceProvider(new CLexingTests.CLanguageServices(), CLexingTests.Compose(), null);
            var document = new CodeDocument(source) { Language = new TextCodeSyntaxLanguage(provider) };
            var outlining = provider.GetLanguageService<IOutliningProvider>();

            var nodes = outlining.GetOutliningNodes(new ParseResult(new Analysis()), new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0))).ToList();

            Assert.Equal(new[] { "MultilineComment", "Pragma" }, nodes.Select(n => n.NodeDefinition.Key));
            // The collapsed text is the comment's first line followed by " ...".
            Assert.Equal("/* a ...", nodes[0].NodeDefinition.DefaultCollapsedContent);
        }
    }
}
