/*
 * Runs the C lexer from end to end. Compose builds a composition host from every concrete
 * StateLexer in the lexer's assembly, plus any extra types a test supplies. Lex feeds a source
 * string through a LanguageServiceProvider, a TextCodeSyntaxLanguage and a TextCodeTokenReader,
 * and collects the tokens it reads. Describe reduces each token to a "text|state|id" string so
 * that whole token sequences can be compared with expected arrays. Further tests check the lexer's
 * rule about state parents, a state's token id range, and the scope bounds finder pairing
 * delimiters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// C code's lexing: the C language's lexer, made by the text node's language service provider over the composed state
    /// lexers, reads a small C source through the syntax language and the token reader the parsers walk.
    /// </summary>
    public class CLexingTests
    {
        /// <summary>The C language's services as CLanguage names them (every public type of its assembly).</summary>
        internal sealed class CLanguageServices : TextCodeLanguage
        {
            public override string LanguageIdentifier => "NationalInstruments.C.Implementation";
            public override string LanguageName => "C";
            /// <summary>
            /// Every exported type of the lexer's assembly is offered as a language service, which
            /// is how the scope bounds finder in the last test is found.
            /// </summary>
            public override IEnumerable<Type> ServiceTypes => typeof(Lexer).Assembly.GetExportedTypes();
            /// <summary>
            /// Registers no styles, since none of these tests renders highlighting.
            /// </summary>
            public override void DeclareHighlightingStyles(IStyleRegistry registry) { }
        }

        /// <summary>
        /// GetTypes also returns non-public types, so every concrete state lexer is picked up. The
        /// types in more let a test add a state such as OrphanStateLexer. CompositionHost and Lexer
        /// are always included.
        /// </summary>
        internal static ICompositionHost Compose(params Type[] more)
        {
            var stateLexers = typeof(Lexer).Assembly.GetTypes().Where(t => typeof(StateLexer).IsAssignableFrom(t) && !t.IsAbstract);
            return CompositionHost.InitializeNew(new TypeCatalog(stateLexers.Concat(more).Concat(new[] { typeof(CompositionHost), typeof(Lexer) })));
        }

        private static List<ITextCodeToken> Lex(string source)
        {
            // The text node's path: its language's service provider, the syntax language over it, the parsers' token reader.
            var provider = new LanguageServiceProvider(new CLanguageServices(), Compose(), null);
            var document = new CodeDocument(source) { Language = new TextCodeSyntaxLanguage(provider) };
            // Reading starts at offset 0, so the tokens begin at the start of the source.
            var reader = new TextCodeTokenReader(document.CurrentSnapshot.GetReader(0));
            var tokens = new List<ITextCodeToken>();
            // Reading stops at a null token or at one with Id -1, and neither is added to the
            // list.
            for (var token = reader.ReadToken(); token != null && token.Id != -1; token = reader.ReadToken())
            {
                tokens.Add(token);
            }
            return tokens;
        }

        private static string Describe(ITextCodeToken token)
        {
            // Drops the suffix from the state's type name, so StringStateLexer is shown as
            // "String".
            var state = token.LexicalState.GetType().Name.Replace("StateLexer", string.Empty);
            // Only default-state ids are shown as enum names; other states keep their numbers, as
            // in "%d|String|3".
            var id = token.LexicalState is DefaultStateLexer ? ((DefaultStateLexer.TokenIds)token.Id).ToString() : token.Id.ToString();
            return $"{token.TokenText}|{state}|{id}";
        }

        [Fact]
        public void ASmallCSourceIsReadAsTheStateLexersTokens()
        {
            // One source that exercises a preprocessor directive, a hex integer, both comment
            // forms, a character literal, a real number with an exponent, a string with a format
            // and an escape, and braces.
            var tokens = Lex("#define N 2\nint n = 0x1F; /* c */\nx = 'a' + 1.5e3; // end\ns = \"%d\\n\";{}");

            // White space aside: each child state takes the text it begins and hands back to the default state.
            var described = tokens.Where(t => !(t.LexicalState is DefaultStateLexer && t.Id == (int)DefaultStateLexer.TokenIds.Default))
                .Select(Describe).ToArray();
            Assert.Equal(new[]
            {
                "#|Preprocessor|0", "define|DefinePreprocessor|0", "N|Default|Identifier", "2|Default|Integer", "\n|Default|Newline",
                "int|Default|Type", "n|Default|Identifier", "=|Default|Operator", "0x1F|Default|Integer", ";|Default|Operator",
                "/* c */|MultiLineComment|0", "\n|Default|Newline",
                "x|Default|Identifier", "=|Default|Operator", "'a'|Default|Character", "+|Default|Operator", "1.5e3|Default|RealNumber",
                ";|Default|Operator", "// end|SingleLineComment|0", "\n|Default|Newline",
                "s|Default|Identifier", "=|Default|Operator", "\"|String|0", "%d|String|3", "\\n|String|1", "\"|String|0",
                ";|Default|Operator", "{|Default|OpenBrace", "}|Default|CloseBrace",
            }, described);

            // The tokens cover the source without gaps.
            Assert.Equal(0, tokens[0].StartOffset);
            // Each token must start exactly where the one before it ended, with the filtered
            // white-space tokens included.
            for (int i = 1; i < tokens.Count; i++)
            {
                Assert.Equal(tokens[i - 1].EndOffset, tokens[i].StartOffset);
            }
        }

        [Fact]
        public void AnIfDirectivesExpressionIsReadByTheDefaultStateToItsLineEnd()
        {
            // Here nothing is filtered, so the space after "if" shows up as a default-state
            // Default token, and lexing is back in the default state after the newline.
            Assert.Equal(new[] { "#|Preprocessor|0", "if|IfPreprocessor|0", " |Default|Default", "X|Default|Identifier", "\n|Default|Newline", "x|Default|Identifier" },
                Lex("#if X\nx").Select(Describe));
        }

        [Fact]
        public void EveryDefinedOfAnIfExpressionIsAKeywordAndNoneAfterIt()
        {
            // Inside the #if line each "defined" gets IfPreprocessor id 2; on the next line the
            // same word is a plain identifier.
            Assert.Equal(new[] { "defined|IfPreprocessor|2", "defined|IfPreprocessor|2", "defined|Default|Identifier" },
                Lex("#if defined(A) && defined(B)\ndefined").Where(t => t.TokenText == "defined").Select(Describe));
        }

        /// <summary>A state that names no parent, which only the default state may do.</summary>
        [System.ComponentModel.Composition.Export(typeof(StateLexer))]
        [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
        public sealed class OrphanStateLexer : StateLexer
        {
            /// <summary>
            /// No member of this state does anything; it exists only for its empty
            /// ParentLexerTypes, and its export attributes let Compose include it.
            /// </summary>
            public override string LexicalStateName => "orphan";
            public override IEnumerable<Type> ParentLexerTypes => Type.EmptyTypes;
            public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer) => false;
            public override TextHighlightingStyle StyleToken(int tokenId) => null;
            protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer) => null;
        }

        [Fact]
        public void TheLexerRefusesAStateWithoutAParentAndAStateRefusesAnotherStatesTokenId()
        {
            // Composing with the orphan succeeds; the failure only shows up when the children of
            // the default state are asked for.
            var lexer = (Lexer)Compose(typeof(OrphanStateLexer)).GetSharedExportedValue<IStateLexerProvider>();
            Assert.Throws<InvalidOperationException>(() => lexer.GetChildrenOfState(typeof(DefaultStateLexer)));

            // A composition without the orphan passes the same check, and the string state is
            // listed among the default state's children.
            var states = (Lexer)Compose().GetSharedExportedValue<IStateLexerProvider>();
            Assert.Contains(states.GetChildrenOfState(typeof(DefaultStateLexer)), s => s is StringStateLexer);
            // Id 1 lies outside the single-line comment state's token ids, so StyleToken throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => states[typeof(SingleLineCommentStateLexer)].StyleToken(1));
        }

        [Fact]
        public void TheBraceMatcherPairsTheDefaultStatesDelimitersAndSkipsOthers()
        {
            // The editor's structure matcher asks the language for its scope finder; offsets: ( 1, ] 5, ")" 8-10, ) 11.
            var provider = new LanguageServiceProvider(new CLanguageServices(), Compose(), null);
            var finder = provider.GetLanguageService<IScopeBoundsFinder>();
            var document = new CodeDocument("f(a[1], \")\") { }") { Language = new TextCodeSyntaxLanguage(provider) };
            // Each call opens a new reader at the given offset and asks the finder for that
            // position's bounds.
            ScopeBoundsData At(int offset) => finder.GetOffsets(new TextCodeTokenReader(document.CurrentSnapshot.GetReader(offset)), null);

            // From the "(" at offset 1 the pair found is 1 to 11; the "]" at offset 5 and the ")"
            // inside the string at offsets 8 to 10 are passed over.
            Assert.Equal(new ScopeBoundsData(true, 1, 11), At(1));
            // Starting from the closing ")" at offset 11 gives the same pair.
            Assert.Equal(new ScopeBoundsData(true, 1, 11), At(11));
            // Offset 9 lies inside the string literal, which belongs to another state, so no scope
            // is found.
            Assert.Equal(ScopeBoundsData.NoScope, At(9));
        }
    }
}
