using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.Restricted.CCode.Build;
using System;
using NationalInstruments.Restricted.CCode.Resources;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    internal class CNodeErrorConverter : CErrorConverter
    {
        public CNodeErrorConverter(CNodeSemanticAnalyzer analyzer, IBuildOptions buildOptions) : base(buildOptions)
        {
            // A C node converter always needs its analyzer, because every handler below converts
            // offsets through it.
            Log.AssertIsNotNull(1809538018u, analyzer, $"Standalone error converters are not yet supported for C nodes");
            base.Analyzer = analyzer;
        }

        public override ClangError ReinterpretAndConvertDiagnostic(Diagnostic diagnostic, LibClangTranslationUnit? tu)
        {
            // The handlers below read tu.FilePath and pass tu on, so a null tu is not accepted
            // here.
            Log.AssertIsNotNull(1098795165u, tu, $"Unlike in the CDoc override, in the CNode override the tu must be non-null");
            // The first handler that returns true wins, so order matters. Include-file errors are
            // taken before any offset mapping. __cnode_ messages are rewritten before the
            // outside-user-code check, so they are handled even when they sit in the generated
            // prefix or suffix. When ShouldSwallowDiagnostic is true, parseError still holds the
            // null left by the previous handler, so null is returned and the diagnostic is
            // dropped.
            if (GetParseErrorInIncludeFileError(tu, diagnostic, out var parseError) ||
                GetParseErrorFromIncludeFileNotFound(diagnostic, out parseError) ||
                GetParseErrorFromErrorWithPrivateIdentifierPrefix(diagnostic, out parseError) ||
                ShouldSwallowDiagnostic(diagnostic) ||
                GetBetterErrorIfOutsideOfUserCode(diagnostic, out parseError) ||
                GetParseErrorFromUndeclaredIdentifierForPublicIdentifier(diagnostic, out parseError) ||
                GetTerminalPointerVariableNotAssignableError(diagnostic, out parseError) ||
                GetFunctionDefinitionsAreUnsupportedError(diagnostic, out parseError))
            {
                return parseError;
            }
            // Only diagnostics in the TU's own file and starting in user code reach this point.
            // Any other diagnostic is taken by an earlier handler or gives null here.
            return DiagnosticToClangError(tu, diagnostic, Analyzer.GetExpandedUserPositionRangeFromSourceOffsetRange);
        }

        public override bool DiagnosticIsInUserCode(Diagnostic diagnostic, LibClangTranslationUnit? tu)
        {
            Log.AssertIsNotNull(3842172025u, tu, $"Unlike in the CDoc override, in the CNode override the tu must be non-null");
            // Both tests are needed, because an offset from another file would be compared against
            // this file's user-code bounds.
            return (diagnostic.TextLocation.FilePath == tu.FilePath) && Analyzer.IsOffsetInUserCode(diagnostic.TextLocation.OffsetRange.StartOffset);
        }

        private ClangError? DiagnosticToClangError(LibClangTranslationUnit tu, Diagnostic diagnostic, Func<ITextOffsetRange, PositionRange> convertToUserPositionRange)
        {
            if (!DiagnosticIsInUserCode(diagnostic, tu))
            {
                return null;
            }
            // Child diagnostics outside user code turn into null and are filtered out; they do not
            // cause the parent to be dropped.
            var childErrors = diagnostic.ChildDiagnostics.Select(d => DiagnosticToClangError(tu, d, convertToUserPositionRange)).Unless(e => e == null).ToArray();
            var userOffsetRange = diagnostic.TextLocation.OffsetRange;
            // Only Start of this range is used, as the anchor. The highlighted ranges come from
            // GetOffsetRangesFromDiagnostic.
            var userPositionRange = convertToUserPositionRange(userOffsetRange);
            var offsetRanges = GetOffsetRangesFromDiagnostic(diagnostic).Select(convertToUserPositionRange).ToList();
            return new ClangError(
                diagnostic.Level,
                CCodeParserError.StandardizeErrorMessageFormatting(diagnostic.Message),
                diagnostic.FileName,
                userPositionRange.Start,
                offsetRanges,
                childErrors);
        }

        /// <summary>
        /// Libclang diagnostics do not present error locations in a consistent way. The location that should most often
        /// be highlighted is the location of the diagnostic token where the location is the first token based on the
        /// ranges given in the diagnostic. However, sometimes the ranges start later than the location. This method returns
        /// the ranges of the diagnostic. However if the ranges do not contain the location, the location itself is added.
        /// </summary>
        private IEnumerable<ITextOffsetRange> GetOffsetRangesFromDiagnostic(Diagnostic diag)
        {
            // For example, with the location at 10 and a single range [12,20), the method yields
            // [12,20) and then the location's own range. Once a range has matched, later ranges
            // are yielded without being tested.
            bool aRangeMatchedTheLocation = false;
            foreach (var r in diag.TextRanges)
            {
                if (!aRangeMatchedTheLocation)
                {
                    var rangeOffsetRange = r.OffsetRange;
                    if (rangeOffsetRange.Contains(diag.TextLocation.OffsetRange.StartOffset))
                    {
                        aRangeMatchedTheLocation = true;
                    }
                }

                yield return r.OffsetRange;
            }

            // This also runs when TextRanges is empty, so the sequence always holds at least one
            // range.
            if (!aRangeMatchedTheLocation)
            {
                yield return diag.TextLocation.OffsetRange;
            }
        }

        /// <summary>
        /// This method checks if the TU has changed from the original TU (meaning we included a file) and if so,
        /// it reports the error with the file, line and column where it occurred and places it at the start of the
        /// user code.
        /// </summary>
        private bool GetParseErrorInIncludeFileError(LibClangTranslationUnit tu, Diagnostic diagnostic, out ClangError? error)
        {
            error = null;
            // A file path that differs from the TU's path means the diagnostic came from an
            // included file. Its file, line and column go into the message text, and the error is
            // anchored at TextPosition.Zero, because that file has no position in user code.
            if (tu.FilePath != diagnostic.TextLocation.FilePath)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, "{0}\n[File:{1} Line:{2} Col:{3}]",
                    diagnostic.Message, diagnostic.TextLocation.FilePath,
                    diagnostic.TextLocation.PositionRange.Start.DisplayLine,
                    diagnostic.TextLocation.PositionRange.Start.DisplayColumn);
                error = new ClangError(diagnostic.Level, CCodeParserError.StandardizeErrorMessageFormatting(errorMessage), diagnostic.FileName, TextPosition.Zero, null);
                return true;
            }
            return false;
        }

        private bool GetParseErrorFromIncludeFileNotFound(Diagnostic diag, out ClangError? error)
        {
            // Two messages are matched here. The file-not-found text is compared
            // case-insensitively, and the malformed-include text is compared exactly.
            if (diag.Level == ClangErrorLevel.Error && diag.CategoryText.Contains("Preprocessor") &&
                (diag.Message.EndsWith("file not found", StringComparison.OrdinalIgnoreCase)
                 || diag.Message.EndsWith("\"FILENAME\" or <FILENAME>", StringComparison.Ordinal)))
            {
                // The error is rewritten only when the user offset is greater than zero and the
                // directive is confirmed. Otherwise the handler declines and later handlers see
                // the diagnostic.
                if (Analyzer.GetUserOffsetFromSourceOffset(diag.TextLocation.OffsetRange.StartOffset) > 0 &&
                    ConfirmIncludeFileNotFoundError(diag, out int includeOffsetStart, out int includeOffsetEnd))
                {
                    var userPositionRange = Analyzer.GetUserPositionRangeFromSourceOffsetRange(new TextOffsetRange(includeOffsetStart, includeOffsetEnd));
                    error = new ClangError(ClangErrorLevel.Error, CNodeStrings.IncludeDirectiveUnsupported, diag.FileName, userPositionRange.Start, new[]{userPositionRange});
                    return true;
                }
            }
            error = null;
            return false;
        }

        private bool GetParseErrorFromErrorWithPrivateIdentifierPrefix(Diagnostic diagnostic, out ClangError? error)
        {
            var level = diagnostic.Level;
            var message = diagnostic.Message;
            ITextOffsetRange offsetRange = diagnostic.TextLocation.OffsetRange;

            error = null;
            // Returning false leaves every diagnostic without the private prefix to the later
            // handlers.
            if (!message.Contains("__cnode_"))
            {
                return false;
            }
            // Returning true with a null error drops the diagnostic entirely.
            if (message.Contains("__cnode_resizer_"))
            {
                // Consume diagnostics for __cnode_resizer_### macro
                return true;
            }
            // From here offsetRange is in user offsets, which is why the final conversion uses
            // GetUserPositionRangeFromUserOffsetRange.
            offsetRange = Analyzer.GetUserOffsetRangeFromSourceOffsetRange(offsetRange);
            if (message.Contains(ArrayMacroArgumentNamePrefix))
            {
                // The name is the text between the first two single quotes, with the prefix
                // stripped. For example, '__cnode_func_array_param_foo' gives "foo". The quoted
                // text must be at least as long as the prefix, since Remove takes the prefix's
                // full length.
                int start = message.IndexOf('\'');
                var macroArgumentName = message.Substring(start + 1, message.IndexOf('\'', start + 1) - (start + 1))
                    .Remove(0, ArrayMacroArgumentNamePrefix.Length);
                // This call can rewrite both the name and the range through ref, so the message
                // and the highlight follow what it found.
                if (Analyzer.FindCNodeMacroVariableFromTokenStream(ref macroArgumentName, ref offsetRange, "cnode_size_array", "cnode_get_array_length"))
                {
                    // macroArgumentName is correct name of macro based on preprocessing
                    message = string.Format(CultureInfo.InvariantCulture, CNodeStrings.MacroUsesInvalidArrayTerminalName, macroArgumentName);
                }
                else
                {
                    message = CNodeStrings.MacroArgumentIsNotAnIdentifier;
                }
            }
            else if (message.Contains(StringMacroArgumentNamePrefix))
            {
                int start = message.IndexOf('\'');
                var macroArgumentName = message.Substring(start + 1, message.IndexOf('\'', start + 1) - (start + 1))
                    .Remove(0, StringMacroArgumentNamePrefix.Length);
                if (Analyzer.FindCNodeMacroVariableFromTokenStream(ref macroArgumentName, ref offsetRange, "cnode_size_string"))
                {
                    // macroArgumentName is correct name of macro based on preprocessing
                    message = string.Format(CultureInfo.InvariantCulture, CNodeStrings.MacroUsesInvalidStringTerminalName, macroArgumentName);
                }
                else
                {
                    message = CNodeStrings.MacroArgumentIsNotAnIdentifier;
                }
            }
            else if (diagnostic.Message == CNodeEntryPointShouldNotReturnAValue)
            {
                // This exact message is consumed with a null error.
                return true;
            }
            else if (message.Contains("Error"))
            {
                // Any other __cnode_ message containing "Error" is reported as an unmatched
                // closing brace, placed on one character at the last visible offset. For example,
                // a user offset of 42 gives the range [42,43).
                message = CCodeParserError.StandardizeErrorMessageFormatting(UnexpectedCloseCurlyBraceError);
                var userOffset = Analyzer.GetUserOffsetFromSourceOffset(Analyzer.LastVisibleCharacterOffset);
                offsetRange = new TextOffsetRange(userOffset, userOffset + 1);
            }
            else if (message.StartsWith("incompatible pointer types passing '__cnode_", StringComparison.OrdinalIgnoreCase)
                     && message.Contains(string.Format(CultureInfo.InvariantCulture, ToParameterOfTypeLStrHandle, "LStrHandle")))  // Populating a LabVIEW string terminal with a C string ie char* cString
            {
                // GetNextNonWhiteSpaceToken takes no position argument, so it stays directly after
                // this check. The level is raised to Error even when clang reported a warning.
                if (Analyzer.IsPositionAtResizeStrMacroCall(offsetRange.StartOffset))
                {
                    var nextToken = Analyzer.GetNextNonWhiteSpaceToken();
                    offsetRange = new TextOffsetRange(nextToken.StartOffset, nextToken.EndOffset);
                    message = string.Format(CultureInfo.InvariantCulture, CNodeStrings.MacroUsesInvalidStringTerminalName, nextToken.TokenText);
                    level = ClangErrorLevel.Error;
                }
                else
                {
                    message = CCodeParserError.StandardizeErrorMessageFormatting(message);
                }
            }
            else if (message.StartsWith("use of undeclared identifier", StringComparison.OrdinalIgnoreCase))
            {
                message = CCodeParserError.StandardizeErrorMessageFormatting(message);
                // errors with prefix __cnode_
            }
            else
            {
                message = CCodeParserError.StandardizeErrorMessageFormatting("unspecified error");
            }
            // An empty range is widened over a token before the position range is built.
            offsetRange = Analyzer.ExpandRangeOverTokenIfEmpty(offsetRange);
            var posRange = Analyzer.GetUserPositionRangeFromUserOffsetRange(offsetRange);
            error = new ClangError(level, message, diagnostic.FileName, posRange.Start, new[] { posRange });
            return true;
        }

        private bool GetBetterErrorIfOutsideOfUserCode(Diagnostic diag, out ClangError? error)
        {
            // A diagnostic that starts outside user code has its message wrapped. For example,
            // "expected ';'" becomes "cannot complete compilation (expected ';')". The handlers
            // after this one only see diagnostics that start in user code.
            if (!Analyzer.IsOffsetInUserCode(diag.TextLocation.OffsetRange.StartOffset))
            {
                var message = string.Format(CultureInfo.InvariantCulture, CannotCompleteCompilation, diag.Message);
                // Update offset range to be used in creation of ClangError. Underline error in code where error happened.
                var posRange = Analyzer.GetUserPositionRangeFromUserOffsetRange(Analyzer.GetUserOffsetRangeFromSourceOffsetRange(diag.TextLocation.OffsetRange));
                error = new ClangError(diag.Level, CCodeParserError.StandardizeErrorMessageFormatting(message), diag.FileName, posRange.Start, new[] { posRange });
                return true;
            }
            error = null;
            return false;
        }

        /// <summary>
        /// Messages with the __cnode_ prefix never get here, since the earlier handler returns true
        /// for all of them. The public name reported is the first match in PublicIdentifierNames
        /// order.
        /// </summary>
        private bool GetParseErrorFromUndeclaredIdentifierForPublicIdentifier(Diagnostic diag, out ClangError? error)
        {
            //excluding the private prefix "__cnode_", due to a clang/cnode idiosyncrasy publicIdentifiers don't specify
            //that they are undeclared identifiers, only use of undeclared identifiers
            if (diag.Message.StartsWith("use of undeclared identifier", StringComparison.OrdinalIgnoreCase))
            {
                //use an explicit foreach because we need to break when the message matches to make sure only one
                // error for RG is generated (not multiple if the message contains more than one publicName.
                foreach (var publicName in SourceCodeGenHelper.PublicIdentifierNames.Where(diag.Message.Contains))
                {
                    var message = string.Format(CultureInfo.InvariantCulture, CNodeStrings.ErrorUsingTerminalMacro, publicName);
                    var offsetRange = Analyzer.GetUserOffsetRangeFromSourceOffsetRange(diag.TextLocation.OffsetRange);
                    offsetRange = Analyzer.ExpandRangeOverTokenIfEmpty(offsetRange);
                    var posRange = Analyzer.GetUserPositionRangeFromUserOffsetRange(offsetRange);

                    error = new ClangError(diag.Level, message, diag.FileName, posRange.Start, new[] { posRange });
                    return true;
                }
            }
            error = null;
            return false;
        }

        private bool GetTerminalPointerVariableNotAssignableError(Diagnostic diag, out ClangError? error)
        {
            // If a clang error(diag.Message) is "read-only variable is not assignable"
            if (diag.Message.Equals(ReadOnlyVariableIsNotAssignableError))
            {
                // ElementAt(0) cannot fail, because GetOffsetRangesFromDiagnostic always yields at
                // least one range.
                var offsetRanges = GetOffsetRangesFromDiagnostic(diag).ToList();
                var statementRange = offsetRanges.ElementAt(0);

                // Get the pointer variable from the text statement(e.g variableName in the statement "cnode_get_array_dims_from_handle(variableName) = 1;")
                // diag.TextRanges.First() contains the starting offset to the complete statement(e.g "cnode_get_array_dims_from_handle(variableName) = 1;")
                // statementRange.Length holds the text statement length (e.g length of "cnode_get_array_dims_from_handle(variableName) = 1;")
                var variableName = Analyzer.SourceCode.Substring(statementRange.StartOffset, statementRange.EndOffset - statementRange.StartOffset);

                // It is found that if preceding statements are there,
                // then it will be concatenated to the error offset range. Which means,
                // whenever error occur in second line, the source code will contain
                // both the first line(valid statement) and second lines (error causing statement).
                // The below code is to remove the first line text from the source.
                var lastIndexOfNewLin = variableName.LastIndexOf("\n", StringComparison.Ordinal);
                if (lastIndexOfNewLin >= 0)
                {
                    // Substring keeps the newline and Trim removes it. For example, "y = 1;\nx"
                    // becomes "x".
                    variableName = variableName.Substring(lastIndexOfNewLin).Trim();
                }
                // If the name of the variable(e.g variableName) matches with any of helper variable name(e.g.x,xx,y..),
                // it means that this error is caused by a invalid statement like x=x+1%
                // In this case the we don't actually need to show a missing '%' error,
                // We need to show an error that the varaible is not assignable.

                if (Analyzer.TerminalVariableDeclarations.Any(terminal => terminal.Text.Equals(variableName)))
                {
                    // The anchor is the diagnostic location, while the highlights are all offset
                    // ranges, each expanded.
                    var diagnosticRange = Analyzer.GetUserPositionRangeFromSourcePositionRange(diag.TextLocation.PositionRange);
                    // Error is about variable being read only if diag.message is "read-only variable is not assignable"
                    // and variable is one of the helper terminal of CX,Cx, etc..
                    error = new ClangError(
                        diag.Level,
                        CNodeStrings.TerminalPointerVariableIsNotAssignable,
                        diag.FileName,
                        diagnosticRange.Start,
                        offsetRanges.Select(Analyzer.GetExpandedUserPositionRangeFromSourceOffsetRange));
                    return true;
                }
            }

            error = null;
            return false;
        }

        private bool GetFunctionDefinitionsAreUnsupportedError(Diagnostic diag, out ClangError error)
        {
            // In this case, we know a function definition should not be allowed while parsing for errors.
            // Note, as of the time of writing this ("function definition is not allowed here") is the only error
            //  (case insensitive) containing "function".
            if (diag.Message.Equals(FunctionDefinitionNotAllowedHereError))
            {
                // The anchor comes from the position range, and the highlights come from the
                // expanded offset ranges.
                var diagnosticRange = Analyzer.GetUserPositionRangeFromSourcePositionRange(diag.TextLocation.PositionRange);
                error = new ClangError(
                    diag.Level,
                    CNodeStrings.FunctionDefinitionsAreUnsupported,
                    diag.FileName,
                    diagnosticRange.Start,
                    GetOffsetRangesFromDiagnostic(diag).Select(Analyzer.GetExpandedUserPositionRangeFromSourceOffsetRange).ToList());
                return true;
            }
            error = null;
            return false;
        }

        private bool ShouldSwallowDiagnostic(Diagnostic diag)
        {
            // Only warnings are swallowed. The source offset is converted to a user offset before
            // the resize-macro check.
            if (diag.Level == ClangErrorLevel.Warning &&
                diag.Message.StartsWith(IncompatiblePointerTypesPassing, StringComparison.OrdinalIgnoreCase) &&
                Analyzer.IsPositionAtResizeStrMacro(Analyzer.GetUserOffsetFromSourceOffset(diag.TextLocation.OffsetRange.StartOffset)))
                {
                    // Clang treats char* incorrectly, as an int8, which causes a warning, so we swallow that warning
                    return true;
                }
            return false;
        }

        private CNodeSemanticAnalyzer? Analyzer
        {
            get
            {
                // The constructor stores a CNodeSemanticAnalyzer, so this cast yields it as long
                // as base.Analyzer is not replaced.
                return base.Analyzer as CNodeSemanticAnalyzer;
            }
        }

        private const string ArrayMacroArgumentNamePrefix = "__cnode_func_array_param_";
        private const string StringMacroArgumentNamePrefix = "__cnode_func_string_param_";
        private const string CNodeShouldNotReturnAValue = " should not return a value";
        private const string CNodeEntryPointShouldNotReturnAValue = "void function '__cnode_EntryPoint' should not return a value";
        private const string UnexpectedCloseCurlyBraceError = "unmatched '}' in preceding code";
        private const string CannotCompleteCompilation = "cannot complete compilation ({0})";
        private const string ReadOnlyVariableIsNotAssignableError = "read-only variable is not assignable";
        private const string FunctionDefinitionNotAllowedHereError = "function definition is not allowed here";
        private const string IncompatiblePointerTypesPassing = "incompatible pointer types passing '";
        /// <summary>
        /// The use site fills {0} with "LStrHandle", giving "to parameter of type 'LStrHandle' (aka
        /// 'struct".
        /// </summary>
        private const string ToParameterOfTypeLStrHandle =  "to parameter of type '{0}' (aka 'struct";
    }
}
