using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Converts and reinterprets LibCLang Diagnostics in CNode specific Diagnostics.
    /// Abstract class to separate out the differences of retrieving and converting these diagnostics from the other
    /// parts of the LibClang functionality. This way we can reuse LibClang in the integration tool. 
    /// </summary>
    internal abstract class CErrorConverter
    {
        #region Properties

        protected IBuildOptions BuildOptions { get; private set; }
        /// <summary>
        /// Derived classes set this. While it is null, the include check reports true without
        /// looking at the source.
        /// </summary>
        protected CSemanticAnalyzer Analyzer { get; set; }

        #endregion

        #region Constructors

        protected CErrorConverter(IBuildOptions buildOptions)
        {
            BuildOptions = buildOptions;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the stored clang error to an Ikstexterror
        /// Note - this conversion sets references to column count as if it started at 1,
        /// rather than as if it started at 0 (as clang reports it).
        /// </summary>
        public IEnumerable<CCodeParserError> ConvertClangErrorToIParserError(ClangError clangError)
        {
            // This is an iterator, so nothing is converted until it is enumerated, and each
            // enumeration converts again.
            ErrorLevel level = TranslateClangErrorLevel(clangError.Level);
            string message = clangError.Message;
            if (clangError.Ranges != null)
            {
                CCodeParserError primary = null;
                // One error is produced per range. The first becomes the primary, and the later
                // ones point to it. Every error gets its own converted copy of the child errors.
                // An empty Ranges list yields nothing.
                foreach (var range in clangError.Ranges)
                {
                    var error = new CCodeParserError(level, message, range, clangError.FilePath, primary,
                    clangError.ChildErrors.SelectMany(ConvertClangErrorToIParserError).ToArray());
                    if (primary == null)
                        primary = error;

                    yield return error;
                }
            }
            else
            {
                // With no ranges, the error is a zero-width range at the reported position.
                var positionRange = new PositionRange(clangError.Position, clangError.Position);

                yield return new CCodeParserError(level, message, positionRange, clangError.FilePath,
                    clangError.ChildErrors.SelectMany(ConvertClangErrorToIParserError).ToArray());
            }
        }

        /// <summary>
        /// This method checks if the text ends with #include (ignoring whitespace) - this is the error that clang reports when
        /// it finds an #include without a filepath.
        /// </summary>
        /// <param name="diag"></param>
        /// <param name="includeDirectiveStart">the start offset of the '#' of the '#include' directive</param>
        /// <param name="includeDirectiveEnd">the end offset of the 'e' of the '#include' directive</param>
        /// <returns>true - if do not find #include directive</returns>
        public bool ConfirmIncludeFileNotFoundError(Diagnostic diag, out int includeDirectiveStart, out int includeDirectiveEnd)
        {
            // Both offsets stay -1 unless "include" is found before the diagnostic.
            includeDirectiveEnd = includeDirectiveStart = -1;
            if(Analyzer == null)
            {
                return true;
            }
            
            // Clang reports that the error occurs just after the include if there is no file path, so we need
            // to back up a bit to find the #include
            var whitespaceStringChars = new char[]{' ', '\t', '\r', '\n', '\\'};
            // The backslash is trimmed along with whitespace, so line continuations are skipped.
            // Example: with "#include \n" and the diagnostic at the end, the trimmed text is
            // "#include", so the end offset is 8 and the start offset is 1.
            string precedingString = Analyzer.SourceCode.Substring(0, diag.TextLocation.OffsetRange.StartOffset).TrimEnd(whitespaceStringChars);
            if (precedingString.EndsWith("include", StringComparison.Ordinal))
            {
                includeDirectiveEnd = precedingString.Length; // end of include directive

                includeDirectiveStart = precedingString.Length - "include".Length;
                // trim the rest (assuming this still constitutes an #include (ie. doesn't account for
                // whitespace profiles/directives)
                precedingString = (precedingString.Substring(0, includeDirectiveStart)).TrimEnd(whitespaceStringChars);
                // Continuing the example, the text "#" leaves the start at 0, which is the '#'. On
                // a false return, both offsets keep whatever values were computed.
                includeDirectiveStart = precedingString.Length - 1; // The index of the last character (where the '#' is located if valid text)
                if (includeDirectiveStart >= 0 && precedingString[includeDirectiveStart] == '#')
                {
                    // This error is expected and accounted for in CNode, if we know that there is a #include that is missing a file path
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method checks if the text ends with #include (ignoring whitespace) - this is the error that clang reports when
        /// it finds an #include without a filepath.
        /// </summary>
        /// <param name="diag"></param>
        /// <returns>true - if do not find #include directive</returns>
        protected bool ConfirmIncludeFileNotFoundError(Diagnostic diag)
        {
            int includeDirectiveStart, includeDirectiveEnd;
            return ConfirmIncludeFileNotFoundError(diag, out includeDirectiveStart, out includeDirectiveEnd);
        }

        /// <summary>
        /// This method reinterprets error diagnosics, distinguishes between non sense errors and important ones,
        /// converting the important ones in Ikstexterrors. 
        /// </summary>
        public abstract ClangError ReinterpretAndConvertDiagnostic(Diagnostic diagnostic, LibClangTranslationUnit tu = null);

        /// <summary>
        /// Determines if the sourcefile for the given diagnostic is in the user code
        /// </summary>
        public abstract bool DiagnosticIsInUserCode(Diagnostic diagnostic, LibClangTranslationUnit tu = null);

        #endregion

        #region Private Methods

        private ErrorLevel TranslateClangErrorLevel(ClangErrorLevel level)
        {
            switch (level)
            {
                case ClangErrorLevel.Warning:
                    return ErrorLevel.Warning;
                case ClangErrorLevel.Error:
                    return ErrorLevel.Error;
                case ClangErrorLevel.Message:
                    return ErrorLevel.Message;
            }
            // An unmapped level is logged and then treated as a warning.
            Log.ReportError(3465855397u, "unexpected ClangErrorLevel value");
            return ErrorLevel.Warning;
        }

        #endregion
    }
}
