/*
 * Tests three services that a freshly composed LanguageServiceProvider hands out: the
 * CCodeFormatter on a character-typed trigger, auto-completion over a parsed C node, and parameter
 * info read from a temporary help file. Each test reads tokens through a CodeDocument whose
 * language is that provider, with the reader placed at the end of the text as if the cursor were
 * there. The formatter's requested edits are recorded as short strings by a stub
 * ITextCodeTextChange and never applied, so an empty record means no edit was asked for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Text.AutoCompletion;
using NationalInstruments.Restricted.CCode.Text.Formatting;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using Xunit;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// The C text editor's services as its language hands them out: formatting on typing, completion and parameter info.
    /// </summary>
    public class CTextEditingTests
    {
        /// <summary>
        /// Each call composes a new provider from CLexingTests' parts plus
        /// ContextualHelp.HelpIndexPathLookup.
        /// </summary>
        private static LanguageServiceProvider Provider() =>
            new LanguageServiceProvider(new CLexingTests.CLanguageServices(), CLexingTests.Compose(typeof(ContextualHelp.HelpIndexPathLookup)), null);

        /// <summary>
        /// Callers pass text.Length as the offset, so tokens are read from the end of the text.
        /// </summary>
        private static TextCodeTokenReader Reader(LanguageServiceProvider provider, string text, int offset)
        {
            var document = new CodeDocument(text) { Language = new TextCodeSyntaxLanguage(provider) };
            return new TextCodeTokenReader(document.CurrentSnapshot.GetReader(offset));
        }

        /// <summary>Records the edits the formatter asks for.</summary>
        private sealed class Edits : List<string>, ITextCodeTextChange
        {
            /// <summary>
            /// Apply changes nothing. Each other call records only its kind and offset, not lengths
            /// or inserted text, so tests can check whether an edit was asked for but not its
            /// content.
            /// </summary>
            public bool Apply() => true;
            public void AppendText(string text) => Add("append " + text);
            public void DeleteText(int offset, int deleteLength) => Add("delete " + offset);
            public void InsertText(int offset, string text) => Add("insert " + offset);
            public void SetText(string text) => Add("set");
            public void ReplaceText(int offset, int deleteLength, string text) => Add("replace " + offset);
        }

        // The text as typed so far; its last character is the one just typed.
        private static Edits Type(string text)
        {
            // Start and end offsets both sit at the end. For "int a;\n  }" both are 10 and the
            // trigger is '}'. An empty text would fail on text[-1] before the formatter runs.
            var provider = Provider();
            // Fails the test if the provider hands out a formatter of any other type.
            var formatter = Assert.IsType<CCodeFormatter>(provider.GetLanguageService<ITextCodeAutoTextFormatter>());
            var edits = new Edits();
            var data = new TextCodeAutoTextFormatterData
            {
                StartOffset = text.Length, EndOffset = text.Length, TabSize = 4, DocumentText = text,
                TriggerType = FormatterTriggerType.CharacterTyped, TriggerCharacter = text[text.Length - 1],
            };
            formatter.Format(edits, Reader(provider, text, text.Length), data, null);
            return edits;
        }

        [Fact]
        public void TypingReformatsALinesFirstCharacterOrALabelColonOnlyOutsideCommentsAndStrings()
        {
            // A line that starts inside a comment, a ternary's colon, a colon after an earlier colon: no edit.
            Assert.Empty(Type("int a;\n/* x\n  }"));
            // The colon here belongs to a ternary, not a label.
            Assert.Empty(Type("int a;\n  x = a ? b :"));
            // The final colon follows the ternary's colon on the same line, so it is not taken as
            // the case label's.
            Assert.Empty(Type("switch (a) {\n  case b ? 1 : 2:"));

            // A case label's colon and a line's first brace go to the native formatter, which this machine lacks.
            Assert.Throws<DllNotFoundException>(() => Type("switch (a) {\n  case 1:"));
            Assert.Throws<DllNotFoundException>(() => Type("int a;\n  }"));
        }

        [Fact]
        public void InsideAHelperMacrosArgumentCompletionOffersTheMatchingTerminalsOnly()
        {
            // A node with code "n = 0;" and three terminals: s, an input string; v, an input Int32
            // array; and n, an output Int32.
            var node = CNodeBuildTests.CreateNode(
                "n = 0;",
                CNodeBuildTests.Info("s", Direction.Input, PFTypes.String),
                CNodeBuildTests.Info("v", Direction.Input, PFTypes.Int32.MakeArray()),
                CNodeBuildTests.Info("n", Direction.Output, PFTypes.Int32));
            // Wait blocks until parsing ends, so node.ParseResult is filled before completion
            // reads it.
            node.ParseAsync(CompileCancellationToken.NonCancellableToken).Wait();
            var provider = Provider();
            var completion = provider.GetLanguageService<ITextCodeAutoCompletionProvider>();
            // Returns only the item names, in the order the provider gives them, with the reader
            // at the end of the text.
            List<string> At(string text, InvokeReason reason) =>
                completion.GetAutoCompletionItems(node.ParseResult, Reader(provider, text, text.Length), reason).Select(i => i.Name).ToList();

            // Inside cnode_size_string the string terminal s is offered along with
            // cnode_error_source. The array v and the integer n are not.
            Assert.Equal(new[] { "cnode_error_source", "s" }, At("n = cnode_size_string( ", InvokeReason.Typing));
            // Inside cnode_size_array only the array terminal v matches the partly typed word.
            Assert.Equal(new[] { "v" }, At("n = cnode_size_array(v", InvokeReason.Typing));

            // A later argument, or a word typed elsewhere: no list (only '.', '->' or an explicit request ask the parser).
            Assert.Empty(At("n = cnode_size_array(v, ", InvokeReason.Typing));
            Assert.Empty(At("n = s", InvokeReason.Typing));
        }

        [Fact]
        public void ParameterInfoBoldsTheArgumentBeingTypedOfTheEnclosingCall()
        {
            const string Help = "<htmlcontent type=\"contexthelp\"><div><p><span>{0}</span></p></div></htmlcontent>";
            // GetTempFileName creates an empty file, which the next call overwrites with the help
            // XML.
            var file = Path.GetTempFileName();
            // One member holds scale's help text and signature; one more per parameter holds that
            // parameter's description, keyed by its name.
            File.WriteAllText(file, "<domain><member id=\"D:scale:en\"><htmlcontent type=\"contexthelp\"><p><span><p class=\"Body\">Scales x.</p>"
                + "<tt>double scale(double x, int n)</tt></span></p></htmlcontent></member>"
                + "<member id=\"D:scale Param x:en\">" + string.Format(Help, "The value.") + "</member>"
                + "<member id=\"D:scale Param n:en\">" + string.Format(Help, "The power.") + "</member></domain>");
            var provider = Provider();
            // Points the help lookup of this provider's host at the temporary file.
            new HelpInfo(provider.Host).ResetSource(file);
            var info = provider.GetLanguageService<ITextCodeParameterInfoProvider>();
            // "m);" is appended after the text but the reader stops at text.Length, so the cursor
            // sits inside a call whose closing parenthesis exists. SingleOrDefault yields null
            // when no item is offered.
            string At(string text) =>
                info.GetParameterInfoItems(null, Reader(provider, text + "m);", text.Length), InvokeReason.Explicit).SingleOrDefault()?.Description;

            // The nested call's comma is not counted.
            Assert.Equal("<span>double scale(double x, <b>int n</b>);<br/><br/>Scales x.<br/><b>int n</b>: The power.</span>", At("y = scale(f(a, b), "));
            // A parenthesis with no function name before it gives no parameter info.
            Assert.Null(At("y = (a, "));
            File.Delete(file);
        }
    }
}
