using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// Text code's lexing: a language's lexer, made by the language service provider, reads a document through the
    /// syntax language's lexer and the token reader the parsers walk.
    /// </summary>
    public class TextCodeLexingTests
    {
        private static CodeDocument MakeDocument(string text, out LanguageServiceProvider provider)
        {
            // The plain text node's language, its services provided and its syntax language made as the node joins them.
            provider = new LanguageServiceProvider(new PlaintextLanguage(), null, null);
            return new CodeDocument(text) { Language = new TextCodeSyntaxLanguage(provider) };
        }

        [Fact]
        public void APlainTextSourceIsReadAsTheLexersTokensThroughTheTokenReader()
        {
            var document = MakeDocument("f(x) {a}\n  b", out _);
            var reader = new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0));

            // Read as the plain text parser reads: from the start, token by token, to the end.
            var texts = new List<string>();
            var ids = new List<int>();
            for (var token = reader.ReadToken(); token != null && token.Id != -1; token = reader.ReadToken())
            {
                texts.Add(token.TokenText);
                ids.Add(token.Id);
            }

            // Brackets stand alone only where a word doesn't hold them; whitespace runs are tokens of their own.
            Assert.Equal(new[] { "f(x)", " ", "{", "a}", "\n  ", "b" }, texts);
            var word = PlaintextTokenIdProvider.IdentifierTokenId;
            var space = PlaintextTokenIdProvider.WhiteSpaceTokenId;
            Assert.Equal(new[] { word, space, word, word, space, word }, ids);
        }

        [Fact]
        public async System.Threading.Tasks.Task APlainTextSourceIsParsedIntoItsDistinctTokensThroughTheParsersRequest()
        {
            var document = MakeDocument("b a\nb c", out var provider);
            var reader = new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0));
            reader.Offset = 5;
            // The node's parser, as the node makes it (CreateParser).
            var parser = Assert.IsType<PlaintextParser>(provider.CreateLanguageService<TextCodeParser>());
            parser.ShouldParse = true;

            // The request the parser makes reads the reader's snapshot: its text and its line/column conversions.
            var request = parser.CreateParseRequest(reader, null, null);
            Assert.Equal("b a\nb c", request.FullDocumentText);
            Assert.Equal(6, request.PositionToOffset(new Core.TextPosition(1, 2)));
            Assert.Equal(new Core.TextPosition(1, 0), request.OffsetToPosition(4));

            // The parse reads from the start whatever the reader's place; each token text once.
            var result = (PlaintextParseResult)await parser.ParseTextCodeAsync(request, null);
            Assert.True(result.Symbols.SetEquals(new[] { "a", "b", "c", " ", "\n" }));
            Assert.Empty(result.ParseErrors);

            // A parser told not to parse completes with no result.
            parser.ShouldParse = false;
            Assert.Null(await parser.ParseTextCodeAsync(request, null));
        }

        private sealed class ParseResultWithErrors : IParseResult
        {
            public TextCodeParseContext ParseContext { get; set; }
            public IEnumerable<IParserError> ParseErrors { get; set; }
            public TextCodeSemanticRangeCollection SemanticRanges => null;
        }

        [Fact]
        public void TheEditorsParseDataKeepsTheErrorsOfTheParsedFileAsTheEditorsErrors()
        {
            var range = new Core.PositionRange(new Core.TextPosition(0, 1), new Core.TextPosition(0, 3));
            var result = new ParseResultWithErrors
            {
                ParseContext = new TextCodeParseContext("a.c", true, null),
                ParseErrors = new IParserError[]
                {
                    new TextCodeParserError(ErrorLevel.Error, "missing ;", "a.c", range),
                    new TextCodeParserError(ErrorLevel.Warning, "in another file", "b.h", range),
                    new TextCodeParserError(ErrorLevel.Warning, "unused", "a.c", range),
                },
            };

            var errors = new List<QuaneniaSoftware.Text.Parsing.IParseError>(new TextCodeParseData(result, null, null).Errors);

            Assert.Equal(new[] { "missing ;", "unused" }, errors.ConvertAll(e => e.Description));
            Assert.Equal(ClassificationTypes.SyntaxError, errors[0].ClassificationType);
            Assert.Equal(ClassificationTypes.Warning, errors[1].ClassificationType);
            Assert.Equal(new TextPositionRange(0, 1, 0, 3), errors[0].PositionRange);
        }

        private sealed class TokenTarget : ILexerTarget, ILexerContext
        {
            public readonly List<IToken> Tokens = new List<IToken>();
            public int StopAfter = int.MaxValue;
            public int EndOffset = -1;
            public ILexicalScopeStateNode ScopeState { get; set; }
            public ILexerContext OnPreParse(ref int startOffset) => this;
            public bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState) { Tokens.Add(token); return Tokens.Count < StopAfter; }
            public void OnPostParse(int endOffset) => EndOffset = endOffset;
        }

        [Fact]
        public void TheLexerAdapterMarksTheEndStopsWhenAskedAndLexesNothingWithoutALexer()
        {
            var document = MakeDocument("ab cd", out var provider);
            var snapshot = document.CurrentSnapshot;
            var lexer = new TextCodeLexer(provider);

            // A whole document ends in a zero-length token with id -1.
            var target = new TokenTarget();
            Assert.Equal(new TextRange(0, 5), lexer.Parse(snapshot.SnapshotRange, target));
            Assert.Equal(new[] { 0, 2, 3, 5 }, target.Tokens.ConvertAll(t => t.StartOffset));
            Assert.Equal(-1, target.Tokens[3].Id);
            Assert.Equal(0, target.Tokens[3].Length);
            Assert.Equal(5, target.EndOffset);

            // An empty document gets that token alone.
            var empty = new TokenTarget();
            lexer.Parse(MakeDocument(string.Empty, out _).CurrentSnapshot.SnapshotRange, empty);
            Assert.Single(empty.Tokens);
            Assert.Equal(-1, empty.Tokens[0].Id);

            // A target that declines a token stops the lexer there.
            var stopping = new TokenTarget { StopAfter = 1 };
            Assert.Equal(new TextRange(0, 2), lexer.Parse(snapshot.SnapshotRange, stopping));
            Assert.Single(stopping.Tokens);

            // A language that names no lexer reports the range lexed, with no tokens and no calls.
            var noLexer = new TextCodeLexer(new LanguageServiceProvider(new NoServicesLanguage(), null, null));
            var none = new TokenTarget();
            Assert.Equal(new TextRange(0, 5), noLexer.Parse(snapshot.SnapshotRange, none));
            Assert.Empty(none.Tokens);
            Assert.Equal(-1, none.EndOffset);
        }

        private sealed class NoServicesLanguage : TextCodeLanguage
        {
            public override string LanguageIdentifier => "Test.None";
            public override string LanguageName => "None";
            public override IEnumerable<Type> ServiceTypes => Type.EmptyTypes;
            public override void DeclareHighlightingStyles(IStyleRegistry registry) { }
        }

        [Fact]
        public void TheTokenReaderClampsItsOffsetAndStepsBackOverTheTokenThatEndsARead()
        {
            var document = MakeDocument("one two three", out _);
            var reader = new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0));

            reader.Offset = 1000;
            Assert.Equal(13, reader.Offset);

            // Forward: the failing token is un-read, so the reader sits at its start.
            reader.Offset = 0;
            Assert.True(reader.ReadUntilFalse(t => t.TokenText != "two"));
            Assert.Equal(4, reader.Offset);
            // Forward to the end: nothing fails, the reader stays at the end.
            Assert.False(reader.ReadUntilTrue(t => t.TokenText == "four"));
            Assert.True(reader.IsAtSnapshotEnd);
            Assert.False(reader.ReadUntilFalse(t => true));

            // Backward: the failing token is read, so the reader sits before it.
            Assert.True(reader.ReadReverseUntilTrue(t => t.TokenText == "two"));
            Assert.Equal(4, reader.Offset);
            reader.Offset = 0;
            Assert.False(reader.ReadReverseUntilFalse(t => true));
        }

        [Fact]
        public void TheLanguageServiceProviderCachesBuildsAnewAndSkipsAnotherLanguagesServices()
        {
            var provider = new LanguageServiceProvider(new PlaintextLanguage(), null, null);

            var lexer = provider.GetLanguageService<ITextCodeLexer>();
            Assert.IsType<PlaintextLexer>(lexer);
            Assert.Same(lexer, provider.GetLanguageService<ITextCodeLexer>());
            Assert.NotSame(lexer, provider.CreateLanguageService<ITextCodeLexer>());
            Assert.Same(provider, provider.GetLanguageService<ILanguageServiceProvider>());

            // The plain text lexer names its language: another language's provider doesn't hand it out.
            var other = new LanguageServiceProvider(new OtherLanguage(), null, null);
            Assert.Null(other.GetLanguageService<ITextCodeLexer>());

            // A service that needs itself to be built is refused with its chain.
            var circular = new LanguageServiceProvider(new CircularLanguage(), null, null);
            var error = Assert.Throws<InvalidOperationException>(() => circular.GetLanguageService<CircularService>());
            Assert.Contains("Unresolvable dependency chain", error.Message);
        }

        private sealed class OtherLanguage : TextCodeLanguage
        {
            public override string LanguageIdentifier => "Test.Other";
            public override string LanguageName => "Other";
            public override IEnumerable<Type> ServiceTypes => new[] { typeof(PlaintextLexer), typeof(PlaintextTokenIdProvider) };
            public override void DeclareHighlightingStyles(IStyleRegistry registry) { }
        }

        public sealed class CircularService
        {
            public CircularService(CircularService inner) { }
        }

        private sealed class CircularLanguage : TextCodeLanguage
        {
            public override string LanguageIdentifier => "Test.Circular";
            public override string LanguageName => "Circular";
            public override IEnumerable<Type> ServiceTypes => new[] { typeof(CircularService) };
            public override void DeclareHighlightingStyles(IStyleRegistry registry) { }
        }
    }
}
