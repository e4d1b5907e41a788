/*
 * Parses C text through LibClangTranslationUnit and checks what it reports: the cursor tree with
 * its extents and references, diagnostics with their ranges and child notes, token kinds by
 * offset, the include tree, and code completion. Most tests go through Parse, which hands the unit
 * empty Options and no file path. The other tests call the constructor directly to pass real
 * files, include directories or unsaved-file records. Each unit sits in a using block, so it is
 * disposed at the end of its test. A temporary directory per instance holds the headers and
 * sources written to disk; the constructor creates it and Dispose deletes it with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.TextCode.CLanguageParsing.Tests
{
    /// <summary>
    /// C source parsed by libclang through LibClangTranslationUnit: its syntax tree, diagnostics, tokens,
    /// include tree and code completion, with the options and files a caller hands it.
    /// </summary>
    public sealed class TranslationUnitTests : IDisposable
    {
        /// <summary>
        /// Offsets used below: "add" spans 4..7 and the parameter "int a" spans 8..13. The "a" and
        /// "b" of the return expression are at 31 and 35, and '}' is at 38, so the whole definition
        /// ends at 39, before the newline.
        /// </summary>
        private const string AddFunction = "int add(int a, int b) { return a + b; }\n";

        /// <summary>
        /// A fresh GUID in "N" format (digits only) is used per instance, so tests that write files
        /// never share a folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "clang347_" + Guid.NewGuid().ToString("N"));

        public TranslationUnitTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            // The delete is recursive, so the headers and source files the tests wrote go with the
            // folder.
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// Every list starts empty, so a test sets only the options it exercises and Parse can fall
        /// back to a default instance.
        /// </summary>
        private sealed class Options : IParseOptions
        {
            public IEnumerable<string> IncludeDirectories { get; set; } = new string[0];
            public IEnumerable<string> CompilerDefines { get; set; } = new string[0];
            public IEnumerable<string> ParseOptions { get; set; } = new string[0];
            public IEnumerable<string> UsersCompilerDefinitions { get; set; } = new string[0];
            public IEnumerable<string> UsersIncludeDirectories { get; set; } = new string[0];
        }

        private static LibClangTranslationUnit Parse(string code, IParseOptions options = null)
        {
            // With no file path and the false flag, the given text itself is parsed and its
            // offsets are used as they are.
            return new LibClangTranslationUnit(code, options ?? new Options(), null, false);
        }

        /// <summary>
        /// The cursors of the file's own code (not the predefined macros), visited with the given result.
        /// </summary>
        private static List<Cursor> Cursors(LibClangTranslationUnit tu, ChildVisitResult result)
        {
            // Collects cursors in visit order. The callback returns the given result for every
            // cursor it keeps: Recurse descends into children, Continue moves on to the next
            // sibling, and Break ends the walk after the first kept cursor.
            var cursors = new List<Cursor>();
            tu.GetBaseCursor().VisitChildren((cursor, parent, data) =>
            {
                // Macro definitions are skipped and not descended into, so they are neither
                // collected nor counted before a Break.
                if (cursor.Kind == CursorKind.MacroDefinition)
                {
                    return ChildVisitResult.Continue;
                }
                cursors.Add(cursor);
                return result;
            }, null);
            return cursors;
        }

        [Fact]
        public void ParsedCode_CursorsDescribeDeclarationsAndTheirExtents()
        {
            using (var tu = Parse(AddFunction))
            {
                Assert.True(tu.IsValid);
                var all = Cursors(tu, ChildVisitResult.Recurse);
                // With Recurse, the first kept cursor is the first top-level declaration, which is
                // the function itself.
                var function = all.First();
                Assert.Equal(CursorKind.FunctionDeclaration, function.Kind);
                Assert.Equal("add", function.Spelling);
                Assert.Equal(LinkageKind.Linkage_External, function.Linkage);
                Assert.Equal(TypeKind.FunctionProto, function.Type.TypeKind);
                // The extent ends just after '}' (38), exclusive, at 39; the spelling range covers
                // only the name.
                Assert.Equal(new TextOffsetRange(0, 39), function.Extent);
                Assert.Equal(new TextOffsetRange(4, 7), function.SourceSpellingRange);
                Assert.Equal(tu.File, function.InstantiationFile);
                Assert.Equal(new[] { "a", "b" }, all.Where(c => c.Kind == CursorKind.ParameterDeclaration).Select(c => c.Spelling));

                // A use of a parameter refers back to its declaration.
                var use = all.First(c => c.Kind == CursorKind.DeclarationReferenceExpression);
                // The first reference in visit order is the "a" of "a + b"; its declaration's
                // extent, 8..13, stops before the comma.
                Assert.Equal(CursorKind.ParameterDeclaration, use.ReferencedCursor.Kind);
                Assert.Equal(new TextOffsetRange(8, 13), use.ReferencedCursor.Extent);
                // Offset 35 is the "b" in "a + b", so the cursor found there is a reference
                // spelled "b".
                Assert.Equal("b", tu.GetCursorAt(35).Spelling);
            }
        }

        [Fact]
        public void VisitChildren_ContinueStaysAtTopLevelAndBreakStops()
        {
            using (var tu = Parse(AddFunction + "int x;\n"))
            {
                // Continue keeps the walk at top level, so the function's parameters and body are
                // not visited.
                Assert.Equal(new[] { "add", "x" }, Cursors(tu, ChildVisitResult.Continue).Select(c => c.Spelling));
                // Break stops right after the first kept cursor.
                Assert.Single(Cursors(tu, ChildVisitResult.Break));
                Assert.False(tu.GetBaseCursor().IsInvalid);
            }
        }

        [Fact]
        public void Diagnostics_GiveLevelMessageLocationAndNotes()
        {
            // Offsets: "y" is at 21, the second line starts at 26, the name in "int a" is at 47
            // and the name in "float a" is at 56.
            using (var tu = Parse("int g(void) { return y; }\n#warning careful\nint a;\nfloat a;\n"))
            {
                var diagnostics = tu.GetDiagnostics().ToList();
                // The note on the earlier declaration of "a" is not counted here; it hangs under
                // the redefinition as a child.
                Assert.Equal(3, diagnostics.Count);

                var undeclared = diagnostics[0];
                Assert.Equal(ClangErrorLevel.Error, undeclared.Level);
                Assert.Equal("use of undeclared identifier 'y'", undeclared.Message);
                Assert.Equal("Semantic Issue", undeclared.CategoryText);
                Assert.Equal(tu.FilePath, undeclared.FileName);
                // A diagnostic location is a point, so its start and end are equal.
                Assert.Equal(new TextOffsetRange(21, 21), undeclared.TextLocation.OffsetRange);
                // Display lines count from one.
                Assert.Equal(1, undeclared.TextLocation.PositionRange.Start.DisplayLine);
                Assert.Empty(undeclared.ChildDiagnostics);

                // The #warning text becomes the message as written.
                Assert.Equal(ClangErrorLevel.Warning, diagnostics[1].Level);
                Assert.Equal("careful", diagnostics[1].Message);

                var redefinition = diagnostics[2];
                Assert.Equal(ClangErrorLevel.Error, redefinition.Level);
                Assert.Equal(new TextOffsetRange(56, 56), redefinition.TextLocation.OffsetRange);
                var note = Assert.Single(redefinition.ChildDiagnostics);
                Assert.Equal(ClangErrorLevel.Message, note.Level);
                // The note points at the first declaration of "a", at offset 47.
                Assert.Equal(new TextOffsetRange(47, 47), note.TextLocation.OffsetRange);
            }
        }

        [Fact]
        public void Diagnostics_RangesCoverTheOperands()
        {
            using (var tu = Parse("struct s { int m; };\nint f(struct s v) { return v + 1; }\n"))
            {
                var diagnostic = Assert.Single(tu.GetDiagnostics());
                // Adding a struct to an int is an error whose ranges mark both operands. The
                // second line starts at 21, so "v" is at 48..49 and "1" is at 52..53.
                Assert.Equal(new[] { new TextOffsetRange(48, 49), new TextOffsetRange(52, 53) }, diagnostic.TextRanges.Select(r => r.OffsetRange));
            }
        }

        [Fact]
        public void ParseOptions_IncludeDirectoriesDefinesAndOptionsReachTheParser()
        {
            var systemDirectory = Directory.CreateDirectory(Path.Combine(_directory, "system")).FullName;
            var userDirectory = Directory.CreateDirectory(Path.Combine(_directory, "user")).FullName;
            File.WriteAllText(Path.Combine(systemDirectory, "system.h"), "int system_value(void);\n");
            File.WriteAllText(Path.Combine(userDirectory, "user.h"), "int user_value(void);\n");
            // The array size is 1 only if the two defines add up to 3; otherwise it is -1, which
            // is an error. A lone remaining diagnostic therefore shows that both defines arrived.
            const string code =
                "#include \"system.h\"\n#include \"user.h\"\n" +
                "int check[SYSTEM_DEFINE + USER_DEFINE == 3 ? 1 : -1];\n#warning promoted\n";
            // System and user lists are separate properties, and each header is found only through
            // its own directory.
            var options = new Options
            {
                IncludeDirectories = new[] { systemDirectory },
                UsersIncludeDirectories = new[] { userDirectory },
                CompilerDefines = new[] { "SYSTEM_DEFINE=1" },
                UsersCompilerDefinitions = new[] { "USER_DEFINE=2" },
                ParseOptions = new[] { "-Werror" },
            };

            using (var tu = Parse(code, options))
            {
                // No include error and no array error remain; the #warning is the single
                // diagnostic, turned into an error by -Werror.
                var diagnostic = Assert.Single(tu.GetDiagnostics());
                Assert.Equal(ClangErrorLevel.Error, diagnostic.Level);
                Assert.Equal("promoted", diagnostic.Message);
            }
            using (var tu = Parse(code))
            {
                // With default empty options the system directory is not searched, so the first
                // include fails.
                Assert.Contains(tu.GetDiagnostics(), d => d.Message == "'system.h' file not found");
            }
        }

        [Fact]
        public void UnsavedFileRecords_StandInForFilesAndShowInTheIncludeTree()
        {
            var header = Path.Combine(_directory, "unsaved.h");
            // Each record pairs a path with the text to use for it. No file is written, so the
            // header exists only as this record.
            var records = new[] { Tuple.Create(header, "#define FROM_HEADER 7\n") };
            var options = new Options { IncludeDirectories = new[] { _directory } };
            // Records go in as the fifth constructor argument, and the include directory lets
            // "unsaved.h" resolve to the record's path.
            using (var tu = new LibClangTranslationUnit("#include \"unsaved.h\"\nint v = FROM_HEADER;\n", options, null, false, records))
            {
                // FROM_HEADER is defined without error, which shows the record's text was read.
                Assert.Empty(tu.GetDiagnostics());
                var stacks = new List<SourceLocation[]>();
                // The last argument is handed back to the callback as data; the test passes its
                // list there and casts it back.
                tu.TraverseIncludeTree((file, stack, data) => ((List<SourceLocation[]>)data).Add(stack), stacks);

                // There is one visit per file: first the main file with an empty include stack,
                // then the header with one entry, which is the #include on the main file's first
                // line.
                Assert.Equal(2, stacks.Count);
                Assert.Empty(stacks[0]);
                var includedFrom = Assert.Single(stacks[1]).GetTextLocationRange();
                Assert.Equal(tu.FilePath, includedFrom.FilePath);
                Assert.Equal(1, includedFrom.PositionRange.Start.DisplayLine);
            }
        }

        [Fact]
        public void SavedFile_EditorOffsetsSkipTheCarriageReturns()
        {
            // The editor counts one character per line break; the file on disk has two.
            var path = Path.Combine(_directory, "saved.c");
            // The disk text has CRLF line breaks, so "bee" starts at 12 there but at 11 in the
            // editor text, where each break is one character.
            File.WriteAllText(path, "int a;\r\nint bee;\r\n");
            // With the path and the true flag, results come back in editor offsets. Offset 11
            // finds "bee", and its declaration extent is 7..14 rather than the disk's 8..15.
            using (var tu = new LibClangTranslationUnit("int a;\nint bee;\n", new Options(), path, true))
            {
                Assert.Equal(path, tu.FilePath);
                Assert.Equal("bee", tu.GetTokenAtOffset(11));
                var variable = tu.GetCursorAt(11);
                Assert.Equal("bee", variable.Spelling);
                Assert.Equal(new TextOffsetRange(7, 14), variable.Extent);
            }

            // Out of sync with the disk, the editor's text is parsed and its offsets are used as they are.
            using (var tu = new LibClangTranslationUnit("int a;\nint cat;\n", new Options(), path, false))
            {
                // The disk still says "bee", so finding "cat" shows that the editor text was
                // tokenized.
                Assert.Equal("cat", tu.GetTokenAtOffset(11));
                Assert.Equal(new TextOffsetRange(7, 14), tu.GetCursorAt(11).Extent);
            }
        }

        [Fact]
        public void Tokens_KindAtOffsetWithinTheRange()
        {
            // Offsets: "n" is at 4, '=' at 6, "42" at 8..10, and the comment runs from 12 to the
            // newline at 19.
            using (var tu = Parse("int n = 42; // note\n"))
            {
                // The arguments are the offset, then the start and end of the range it is looked
                // up in.
                Assert.Equal(TokenKind.Token_Keyword, tu.GetTokenKindAtOffset(1, 0, 19));
                Assert.Equal(TokenKind.Token_Identifier, tu.GetTokenKindAtOffset(4, 0, 19));
                Assert.Equal(TokenKind.Token_Punctuation, tu.GetTokenKindAtOffset(6, 0, 19));
                Assert.Equal(TokenKind.Token_Literal, tu.GetTokenKindAtOffset(8, 0, 19));
                Assert.Equal(TokenKind.Token_Comment, tu.GetTokenKindAtOffset(14, 0, 19));
                // The literal's extent covers both digits, 8..10.
                Assert.Equal(new TextOffsetRange(8, 10), tu.GetTokenExtentAt(1, 9));

                // A token's end belongs to what follows it, and whitespace is no token.
                Assert.Throws<ArgumentOutOfRangeException>(() => tu.GetTokenKindAtOffset(3, 0, 19));
                // Offset 4 lies before the range start, 5.
                Assert.Throws<ArgumentOutOfRangeException>(() => tu.GetTokenKindAtOffset(4, 5, 19));
                // Offset 4 lies past the range end, 3.
                Assert.Throws<ArgumentOutOfRangeException>(() => tu.GetTokenKindAtOffset(4, 0, 3));
                // Offset 20 is the end of the text, where there is no token; this gives null here,
                // not an exception.
                Assert.Null(tu.GetTokenAtOffset(20));
            }
        }

        [Fact]
        public void CodeComplete_OffersMembersWithTheirDeclarations()
        {
            // The text ends right after "p." with no newline; that '.' is the last character of
            // the second line, at column 32.
            const string code = "struct point { int xval; double yval; };\nint f(struct point p) { return p.";
            using (var tu = Parse(code))
            {
                // Line and column count from zero, so (1, 33) is just after the '.'. The code goes
                // in again as the text to complete against.
                var results = tu.CodeCompleteAt(new TextPosition(1, 33), code).ToList();

                var x = Assert.Single(results, r => r.Text == "xval");
                Assert.Equal(CursorKind.FieldDeclaration, x.Kind);
                // Each description gives the field's type and name.
                Assert.Equal("int xval", x.Description);
                Assert.Equal("double yval", Assert.Single(results, r => r.Text == "yval").Description);
            }
        }

        [Fact]
        public void CodeComplete_OverloadedDirectivesAreOfferedOnce()
        {
            const string code = "#";
            using (var tu = Parse(code))
            {
                // Position (0, 1) is just after the '#'.
                var results = tu.CodeCompleteAt(new TextPosition(0, 1), code).ToList();

                // Each directive name appears only once in the results.
                Assert.Single(results, r => r.Text == "include");
                Assert.Single(results, r => r.Text == "define");
                Assert.Contains(results, r => r.Text == "ifdef");
            }
        }
    }
}
