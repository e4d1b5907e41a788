using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;
using TextPosition = NationalInstruments.Core.TextPosition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.Restricted.CCode.Text.AutoCompletion;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    using DefaultStateLexer = NationalInstruments.Restricted.CCode.Text.Lexing.DefaultStateLexer;

    /// <summary>
    /// The CNodeSemanticAnalyzer class retrieves information about the source
    /// code, including errors (both syntax and semantic), declarations, and
    /// usage of different symbols (such as macros and globals), and is
    /// tailored for handling code of type CNode.
    /// </summary>
    internal sealed class CNodeSemanticAnalyzer : CSemanticAnalyzer, ICNodeSemanticAnalyzer
    {
        /// <summary>
        /// Text of parser errors associated with declaration of symbols inside
        /// generated code for undeclared identifiers. The text that follows is
        /// bound by single quote marks (e.g. 'abs').
        /// </summary>
        public const string CNodeUseOfUndeclaredIdentifierError = "use of undeclared identifier";
        private static readonly string[] _forbiddenFunctions =
            {
                "abort", "atexit", "exit",
                "gets", "getchar", "scanf", "vscanf",
                "signal", "raise",
                "puts", "putchar", "printf", "vprintf",
                "perror"
            };

        private List<VariableDeclaration> _userVisibleVariableDecls;
        private List<VariableDeclaration> _nonUserVisibleVariableDecls;
        private HashSet<string> _declarationsInvalidForCompletion;
        private HashSet<string> _macros;
        private readonly HelpInfo _helpInfo;

        /// <summary>
        /// Initializes a new instance of the CNodeSemanticAnalyzer.
        /// </summary>
        /// <param name="host">The Composition.ICompositionHost instance used to retrieve help information.</param>
        /// <param name="code">The source code to analyze.</param>
        /// <param name="tokenReader">An ITextCodeTokenReader instance used to Tokenize the source code in semantic analyses.</param>
        /// <param name="buildOptions">A CNodeBuildOptions instance used to pass compilation arguments to libclang.</param>
        /// <param name="firstVisibleOffset">The offset in the source code of the first user-visible character.</param>
        /// <param name="lastVisibleOffset">The offset in the source code of the last user-visible character.</param>
        /// <param name="preprocessorRegions">The list of regions that exist in the preprocessor.</param>
        /// <param name="excludedRegionKeys">The list of preprocessor regions to exclude during compilation.</param>
        /// <param name="terminalParameters">The terminal parameters passed to C Nodes.</param>
        public CNodeSemanticAnalyzer(ICompositionHost host, string code, ITextCodeTokenReader tokenReader, CNodeBuildOptions buildOptions, int firstVisibleOffset, int lastVisibleOffset, IEnumerable<PreprocessorRegion> preprocessorRegions, HashSet<int> excludedRegionKeys, IReadOnlyCollection<CTerminalParameter> terminalParameters)
            : this(host, code, tokenReader, buildOptions, firstVisibleOffset, lastVisibleOffset, preprocessorRegions, excludedRegionKeys, terminalParameters, new TextCodeParseContext(typeof(CCodeNode)), null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CNodeSemanticAnalyzer.
        /// </summary>
        /// <param name="host">The Composition.ICompositionHost instance used to retrieve help information.</param>
        /// <param name="code">The source code to analyze.</param>
        /// <param name="tokenReader">An ITextCodeTokenReader instance used to Tokenize the source code in semantic analyses.</param>
        /// <param name="buildOptions">A CNodeBuildOptions instance used to pass compilation arguments to libclang.</param>
        /// <param name="firstVisibleOffset">The offset in the source code of the first user-visible character.</param>
        /// <param name="lastVisibleOffset">The offset in the source code of the last user-visible character.</param>
        /// <param name="preprocessorRegions">The list of regions that exist in the preprocessor.</param>
        /// <param name="excludedRegionKeys">The list of preprocessor regions to exclude during compilation.</param>
        /// <param name="terminalParameters">The terminal parameters passed to C Nodes.</param>
        /// <param name="parseContext">A TextCodeParseContext passed to the lexical analyzer.</param>
        /// <param name="cancellationToken">An StopCompileCancellationToken instance used to cancel the semantic analyzer.</param>
        public CNodeSemanticAnalyzer(ICompositionHost host, string code, ITextCodeTokenReader tokenReader, CNodeBuildOptions buildOptions, int firstVisibleOffset, int lastVisibleOffset, IEnumerable<PreprocessorRegion> preprocessorRegions, HashSet<int> excludedRegionKeys, IReadOnlyCollection<CTerminalParameter> terminalParameters, TextCodeParseContext parseContext, CancellationTokenBase cancellationToken)
            : base(code, tokenReader, buildOptions, preprocessorRegions, excludedRegionKeys, parseContext, cancellationToken)
        {
            TerminalParameters = terminalParameters;
            FirstVisibleCharacterOffset = firstVisibleOffset;
            // Both visible-range positions are computed once here from the offsets and never
            // updated afterwards.
            FirstVisibleLine = SourceCode.OffsetToPosition(FirstVisibleCharacterOffset).Line;
            LastVisibleCharacterOffset = lastVisibleOffset;
            LastVisiblePosition = SourceCode.OffsetToPosition(LastVisibleCharacterOffset);
            // Names added later during cursor visiting join this set and are likewise hidden from
            // completion.
            _declarationsInvalidForCompletion = new HashSet<string> { "DebugPrintf" }; // include more as we support them.
            _macros = new HashSet<string>();
            _helpInfo = new HelpInfo(host);
            ErrorConverter = new CNodeErrorConverter(this, buildOptions);
        }

        /// <summary>
        /// Gets a collection of declarations that either appear before or on the same line as FirstVisibleCharacterOffset in the same scope.
        /// </summary>
        private IEnumerable<IVariableDeclaration> NonUserVisibleVariableDeclarations
        {
            get
            {
                // A null list triggers a full analysis. If the analysis leaves it null, an empty
                // sequence is returned.
                if (_nonUserVisibleVariableDecls == null)
                {
                    DoSemanticAnalysis();
                }
                return _nonUserVisibleVariableDecls ?? Enumerable.Empty<IVariableDeclaration>();
            }
        }

        private CNodeErrorConverter ErrorConverter
        {
            get;
            set;
        }

        #region ICNodeSemanticAnalyzer

        /// <summary>
        /// Gets a collection of terminal parameters passed to C Nodes.
        /// </summary>
        public IReadOnlyCollection<CTerminalParameter> TerminalParameters { get; private set; }

        /// <summary>
        /// Gets the 0-based position in the full source code where visible user code begins.
        ///     The matching line numbers start are zero-indexed in the user block. Example:
        ///
        ///     hidden code { // line 4
        ///     visible code; // line 5
        /// </summary>
        public int FirstVisibleCharacterOffset { get; private set; }

        /// <summary>
        /// Gets the 0-based line number in the full source code where visible user code begins.
        ///     The matching line numbers start are zero-indexed in the user block. Example:
        ///
        ///     hidden code { // line 4
        ///     visible code; // line 5
        /// </summary>
        public int FirstVisibleLine { get; private set; }

        /// <summary>
        /// Gets the offset at which visible code ends, pointing to the last character
        /// that the user can see.
        /// </summary>
        public int LastVisibleCharacterOffset { get; private set; }

        /// <summary>
        /// Gets the preprocessor-relocated, 0-based (Line, Column) position at which
        /// visible code ends, pointing to the last character that the user can
        /// see.
        /// </summary>
        public TextPosition LastVisiblePosition { get; private set; }

        /// <summary>
        /// Gets a collection of variable declarations that appear on lines prior to the currently editable line in the current scope.
        /// </summary>
        public IEnumerable<IVariableDeclaration> UserVisibleVariableDeclarations
        {
            get
            {
                // This triggers the same full analysis as NonUserVisibleVariableDeclarations, and
                // an empty sequence is returned if the analysis leaves the list null.
                if (_userVisibleVariableDecls == null)
                {
                   DoSemanticAnalysis();
                }
                return _userVisibleVariableDecls ?? Enumerable.Empty<IVariableDeclaration>();
            }
        }

        /// <summary>
        /// Gets a collection of variable declarations that appear on the same line or before as the currently editable
        /// line
        /// </summary>
        public IEnumerable<IVariableDeclaration> TerminalVariableDeclarations
        {
            get
            {
                // The filter is applied on each enumeration, so every caller sees the current
                // declaration list.
                return NonUserVisibleVariableDeclarations.Where(variable =>
                                                                !SourceCodeGenHelper.IsGeneratedIdentifierName(variable.Text)
                                                                && !SourceCodeGenHelper.IsErrorVariableName(variable.Text)
                                                                && !SourceCodeGenHelper.IsCviVariableName(variable.Text));
            }
        }

        /// <summary>
        /// Gets a collection of variable names from the undeclared identifier errors
        /// </summary>
        public IEnumerable<string> UndeclaredVariableNames
        {
            get
            {
                // Only fatal errors whose message starts with the undeclared-identifier text,
                // ignoring case, are considered.
                return ParseErrors
                    .Where(e => e.IsFatal() && e.ErrorMessage.StartsWith(CNodeUseOfUndeclaredIdentifierError, StringComparison.OrdinalIgnoreCase))
                    .Select(e =>
                    {
                        // everything between the first two single quotation marks is the variable name
                        // see: Clang error message about undeclared IFs
                        // "use of undeclared identifier 'CVI_TestUserParam', did you mean 'CVI_TestUserParam1'?"
                        // If the quotes are missing, the error is related to something else like a missing return statement, which isn't an error
                        string[] splitString = e.ErrorMessage.Split('\'');
                        // Only a message with at least two quote marks yields a name. Example: "use
                        // of undeclared identifier 'x'" splits into three parts, giving "x". A
                        // message that also quotes a suggestion splits into five parts and still
                        // yields the first quoted name.
                        if (splitString.Length < 3 || splitString[1].IsEmpty())
                        {
                            return null;
                        }
                        return splitString[1];
                    })
                    .WhereNotNull();
            }
        }

        #endregion // ICNodeSemanticAnalyzer

        #region Clang Semantic Analysis

        /// <summary>
        /// Gets the parse errors with their locations already converted from source code
        /// to user code. This will also include errors found in our
        /// post-processing.
        /// </summary>
        /// <param name="tu">The tu.</param>
        /// <returns>
        /// A collection of converted errors.
        /// </returns>
        protected override IEnumerable<IParserError> GetParseErrors(LibClangTranslationUnit tu)
        {
            var errors = GetClangErrors(tu)
                .SelectMany(ErrorConverter.ConvertClangErrorToIParserError)
                .ToList();

            // Strict parsing only returns errors for the first failure it finds
            // Our CNode-specific errors ought to be ignored when those exist, because they probably
            // wouldn't occur after fixing the clang parser error
            // Our errors _are_ based on clang's AST, which wouldn't even exist in that scenario
            if (errors.Any(e => e.IsFatal()))
            {
                return errors;
            }

            return errors.Concat(GetCNodeErrors());
        }

        /// <summary>
        /// Extracts the semantic info.
        /// </summary>
        /// <param name="tu">The translation unit.</param>
        /// <param name="semanticRanges">A colection of semantic range for different items.</param>
        protected override void ExtractSemanticInfo(LibClangTranslationUnit tu, SemanticRanges semanticRanges)
        {
            // Region ranges arrive in user offsets and are moved to source offsets so they can be
            // compared with cursor extents. Every region starts out as possibly inactive. A region
            // is removed from this set once AST evidence shows code inside it.
            var possiblyInactiveRegions =
                new HashSet<PreprocessorRegion>(PreprocessorRegions.Select(r => new PreprocessorRegion(r.Condition, GetSourceOffsetFromUserOffset(r.Range.StartOffset), GetSourceOffsetFromUserOffset(r.Range.EndOffset))));

            // Parse any "user-visible" variable declarations.
            FindAndGroupVariableDecls(tu);
            CancellationToken.ThrowIfCanceledAndNotNull();

            // Find the outermost block nested in the code-t source code.
            // Each method in code-t has matching opening and closing braces. This supports
            // multiple methods per CNode, though we interpret it as one at the time of this writing.
            var userBlockCursor = GetNearestEnclosingScope(tu, FirstVisibleCharacterOffset);
            // A zero instantiation file means no user-block cursor was found in the preprocessed
            // source. In that case, only regions that were already excluded stay excluded, and
            // ExcludedRegionKeys is left unchanged.
            if (userBlockCursor.InstantiationFile == IntPtr.Zero)
            {
                // If the user-visible code does not exist in the source relocated by the preprocessor
                // (it's inside some other preprocessor block), that preprocessor block still might be active
                possiblyInactiveRegions.RemoveWhere(region => !ExcludedRegionKeys.Contains(region.Condition));
            }
            else
            {
                // The semantic range visitor tries to find spell locations in the user section and does syntax
                // highlighting based on cursor types.
                // This does not find macros and preprocessor-related statements.
                var visitorData = new UserBlockCursorVisitorData
                {
                    TranslationUnit = tu,
                    UserBlockCursor = userBlockCursor,
                    SemanticRanges = semanticRanges,
                };
                userBlockCursor.VisitChildren(UserBlockCursorVisitor, visitorData);
                CancellationToken.ThrowIfCanceledAndNotNull();

                // The preprocessor cursor visitor looks at cursors we won't look through with the user
                // block cursor visitor: those related to preprocessor directives.
                // e.g. Unreferenced header appears in the TU (it was included in the base cursor children)
                // but we don't need to compile code from it until somewhere in the user block it is referenced.
                var blockStart = userBlockCursor.Extent.StartOffset;
                var blockEnd = userBlockCursor.Extent.EndOffset;
                userBlockCursor.VisitChildren((c, p, d) =>
                {
                    if (!c.IsInvalid)
                    {
                        // Trim any entire-block excluded regions that overlap this cursor.
                        // We don't trim overlapping semantic ranges because skipped ranges
                        // (e.g. a PP with no condition and the false boolean literal)
                        // would match the extent of an excluded region from a block
                        possiblyInactiveRegions.RemoveWhere(region => region.Range.Contains(c.Extent));
                        // A cursor that only partly overlaps a region still thought inactive has
                        // its subtree skipped, so nothing inside it can clear that region.
                        if (possiblyInactiveRegions.Any(region => c.Extent.Overlaps(region.Range)))
                        {
                            return ChildVisitResult.Recurse;
                        }
                    }

                    // Go recursive 1 level deep inside each cursor, except in regions we already covered
                    return ChildVisitResult.Continue;
                }, 0);
                CancellationToken.ThrowIfCanceledAndNotNull();

                // This part looks at preprocessor related things, like macros, as well as anything
                // that may be checking for only certain build context (again, macros) in the user section.
                var systemHeaderLocation = tu.GetBaseCursor().Location;
                // Macro names are collected from the whole translation unit, including headers,
                // before the user-file filter below. IsMacroName therefore also recognises macros
                // defined outside the node.
                tu.GetBaseCursor().VisitChildren((c, p, d) =>
                {
                    if (c.Kind == CursorKind.MacroDefinition)
                    {
                        _macros.Add(c.Spelling);
                    }

                    // If we are not inside the outer-most user block, it may still be the
                    // case that we are recusing into the node source. Stop if we aren't.
                    if (userBlockCursor.InstantiationFile == IntPtr.Zero
                        || c.InstantiationFile != userBlockCursor.InstantiationFile)
                    {
                        return ChildVisitResult.Continue;
                    }

                    // If this isn't within the user's visible range in the source code, stop
                    int sourceOffset = c.SourceSpellingRange.StartOffset;
                    bool insideUserCode;
                    // Only the in-range flag matters here; the user offset itself is not used.
                    GetUserOffsetFromSourceOffset(sourceOffset, out insideUserCode);
                    if (!insideUserCode)
                    {
                        return ChildVisitResult.Continue;
                    }

                    // Handle these cases where the range is not
                    //  identical to the spell range and may be some
                    // type of highlighted code
                    var type = CSemanticRangeType.None;
                    ITextOffsetRange sourceRange = TextOffsetRange.Invalid;
                    if (c.Kind == CursorKind.InclusionDirective)
                    {
                        // The include range runs from the directive's spelling start to the end of
                        // the token found one offset later.
                        var end_pos = tu.GetTokenExtentAtOffset(c.SourceSpellingRange.StartOffset + 1);
                        type = CSemanticRangeType.IncludeDirective;
                        sourceRange = new TextOffsetRange(c.SourceSpellingRange.StartOffset, end_pos.EndOffset);
                    }
                    else if (c.Kind == CursorKind.MacroDefinition)
                    {
                        // Mark all macros as excluded since the semantic visitor would have found all of these
                        // if they weren't excluded.
                        possiblyInactiveRegions.RemoveWhere(region => region.Range.Contains(c.Extent));
                        type = CSemanticRangeType.Macro;
                        sourceRange = c.SourceSpellingRange;
                    }
                    else if (c.Kind == CursorKind.MacroExpansion)
                    {
                        // Mark all macro expansions as excluded since the semantic visitor would have found all of these
                        // if they weren't excluded.
                        possiblyInactiveRegions.RemoveWhere(region => region.Range.Contains(c.Extent));
                        // Stream names are marked Stdio so that GetErrorsFromStdioUses can report
                        // them.
                        if (c.Spelling == "stdin" || c.Spelling == "stdout" || c.Spelling == "stderr")
                        {
                            type = CSemanticRangeType.Stdio;
                            sourceRange = c.SourceSpellingRange;
                        }
                        else if (c.Spelling == "__int64" || c.Spelling == "__INT64_TYPE__")
                        {
                            // Skip "__int64" - it's a builtin type, but a macro points to it and we get a ranged directive.
                        }
                        else
                        {
                            // An expansion whose extent differs from its spelling range is
                            // highlighted only if the token at the spelling start reads exactly as
                            // the macro name.
                            if (c.Extent == c.SourceSpellingRange)
                            {
                                type = CSemanticRangeType.Macro;
                                sourceRange = c.SourceSpellingRange;
                            }
                            else
                            {
                                // Is the source spell range a macro or otherwise relevant? Check the text at that location.
                                var tokenText = tu.GetTokenAtOffset(c.SourceSpellingRange.StartOffset);
                                if (tokenText.Equals(c.Spelling, StringComparison.Ordinal))
                                {
                                    type = CSemanticRangeType.Macro;
                                    sourceRange = c.SourceSpellingRange;
                                }
                            }
                        }
                    }

                    if (type != CSemanticRangeType.None)
                    {
                        ConvertAndAddOffsetRange(semanticRanges, type, sourceRange);
                    }

                    return ChildVisitResult.Continue;
                }, 0);
                CancellationToken.ThrowIfCanceledAndNotNull();

                // Update the set of regions to exclude based on the new knowledge of code that exists in the overall AST.
                ExcludedRegionKeys.Clear();
                foreach (var r in possiblyInactiveRegions)
                {
                    ExcludedRegionKeys.Add(r.Condition);
                }
            }
            CancellationToken.ThrowIfCanceledAndNotNull();

            // Handle excluded regions first
            foreach (var region in possiblyInactiveRegions)
            {
                ConvertAndAddOffsetRange(semanticRanges, CSemanticRangeType.Excluded, region.Range);
            }

            base.ExtractSemanticInfo(tu, semanticRanges);
        }

        /// <summary>
        /// Handles fringe cases where the SourceSpellingRange does not cover the
        ///  entire source, as determined by the cursor type.
        /// </summary>
        /// <param name="type">The semantic type of the cursor.</param>
        /// <returns>bool</returns>
        protected override bool UseExtentInsteadOfSpelling(CSemanticRangeType type)
        {
            // Certain keywords will have their spell location match their extent, so
            // we drop down to the spell location. Do not drop down for the following types:
            // 1. Functions and types have spell ranges equal to the call or reference, so we may
            //      overlap the range of a variable that is similarly named (e.g. "names" variable and "Names" return type).
            // 2. The return keyword.
            switch (type)
            {
                case CSemanticRangeType.FunctionName:
                case CSemanticRangeType.TypeName:
                case CSemanticRangeType.ReturnKeyword:
                    return true;
                default:
                    return base.UseExtentInsteadOfSpelling(type);
            }
        }

        /// <summary>
        /// Gets the cursor type for the C Node.
        /// </summary>
        /// <param name="cursor">Cursor inside the code.</param>
        /// <returns>A specific type of cursor</returns>
        protected override CSemanticRangeType GetSemanticObjectType(Cursor cursor)
        {
            // The order matters. A return statement wins first, then a function with external
            // linkage. A variable whose name matches any declaration before the user code becomes
            // a TerminalVariable before extern linkage is checked. The match is by name only, so a
            // user variable with a terminal's name is also classed as a terminal.
            var kind = base.GetSemanticObjectType(cursor);
            if (cursor.Kind == CursorKind.ReturnStatement)
            {
                return CSemanticRangeType.ReturnKeyword;
            }
            if (kind == CSemanticRangeType.FunctionName
                && cursor.Linkage == LinkageKind.Linkage_External)
            {
                return CSemanticRangeType.ExternFuncDecl;
            }
            if (kind == CSemanticRangeType.Variable)
            {
                // Check for terminal and move to correct semantic type
                if (NonUserVisibleVariableDeclarations.Any(decl => decl.Text.Equals(cursor.Spelling, StringComparison.Ordinal)))
                {
                    return CSemanticRangeType.TerminalVariable;
                }

                // Extern declarations not caught by using cursor kind CursorKind.VariableDeclaration
                // are caught here. Clang treats extern variable decls as function declarations,
                // but they don't have the FunctionDecl.IsGlobal attriute.

                if (cursor.Linkage == LinkageKind.Linkage_External)
                {
                    return CSemanticRangeType.ExternVarDecl;
                }
            }

            return kind;
        }

        #endregion // Clang Semantic Analysis

        #region ICNodeSemanticInfo
        /// <summary>
        /// Returns true if the supplied offset is all within user code, matching
        ///   the values the editor sees.
        /// </summary>
        /// <param name="sourceOffset">The offset to evaluate.</param>
        /// <returns>bool</returns>
        public bool IsOffsetInUserCode(int sourceOffset)
        {
            // Both ends are inclusive here. GetUserOffsetFromSourceOffset also accepts one past
            // the last character.
            return (sourceOffset >= this.FirstVisibleCharacterOffset &&
                    sourceOffset <= this.LastVisibleCharacterOffset);
        }

        /// <summary>
        /// Provides the information necessary to do code completion.
        /// </summary>
        /// <param name="offset">The code offset at which to complete code.</param>
        /// <param name="code">The source code</param>
        /// <returns>A collection of LibClang code completion results.</returns>
        public override IEnumerable<ClangCompletionResult> CodeCompleteAt(int offset, string code)
        {
            // The analysis runs first because the completion filter below depends on
            // _declarationsInvalidForCompletion, which the user-block visitor fills.
            DoSemanticAnalysis();
            foreach (var result in base.CodeCompleteAt(offset, code))
            {
                // Some things we are storing internally as CXCompletionString_Declaration types
                // for scheduling (e.g. DebugPrintf) that we don't want to show up in auto complete.
                if (result.Kind == CursorKind.FunctionDeclaration ||
                    result.Kind == CursorKind.VariableDeclaration)
                {
                    if (_declarationsInvalidForCompletion.Contains(result.Text))
                    {
                        continue;
                    }
                }

                // Ignore invalid and private identifiers
                if (SourceCodeGenHelper.IsGeneratedIdentifierName(result.Text) ||
                    IsForbiddenIdentifier(result.Text))
                {
                    continue;
                }

                // Include and include_next completions that carry a header description are
                // dropped, since include directives are reported as unsupported errors.
                if (result.Kind == CursorKind.NotImplemented &&
                    (result.Text.Equals("include", StringComparison.Ordinal) ||
                     result.Text.Equals("include_next", StringComparison.Ordinal)) &&
                    result.Description.Contains("header") &&
                    result.Description.Contains(' '))
                {
                    continue;
                }

                // Look up the declaration and replace the description for named types, if the info exists.
                var description = result.Description;
                var declHelpInfo = _helpInfo.GetDeclarationHelpInfo(result.Text);
                if (declHelpInfo != null)
                {
                    // The declaration replaces the description only for public identifier names.
                    // Help text is appended for any name that has help.
                    if (SourceCodeGenHelper.IsPublicIdentifierName(result.Text))
                    {
                        description = declHelpInfo.Declaration;
                    }

                    if (!string.IsNullOrWhiteSpace(declHelpInfo.Help))
                    {
                        // It's possible that this will give us a 2-part completion where
                        // the description is split by some help
                        description = description + Environment.NewLine + declHelpInfo.Help;
                    }
                }
                else
                {
                    // This is the fallback description used only when no help information exists
                    // for cnode_printf.
                    if (result.Text.Equals("cnode_printf", StringComparison.Ordinal))
                    {
                        description = "int cnode_printf(char *formatString, ...)";
                    }
                }

                yield return new ClangCompletionResult(result.Kind, result.Text, description);
            }
        }

        /// <summary>
        /// Determines whether the specified identifier is forbidden for the client.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>true if the specified identifier is forbidden; otherwise, false.</returns>
        public static bool IsForbiddenIdentifier(string identifier)
        {
            // If this checks .Contains(<keyword token name>) it also hides all identifiers
            //   that merely contain the keyword, which we don't want to ban.
            // so we have to check all matches
            if (string.Equals(identifier, "return", StringComparison.Ordinal) ||
                string.Equals(identifier, "extern", StringComparison.Ordinal) ||
                string.Equals(identifier, "static", StringComparison.Ordinal) ||
                string.Equals(identifier, "stdin", StringComparison.Ordinal) ||
                string.Equals(identifier, "stdout", StringComparison.Ordinal) ||
                string.Equals(identifier, "stderr", StringComparison.Ordinal))
            {
                return true;
            }

            // Private identifiers are prefixed with unique strings
            if (identifier.OrdinalStartsWith("__cvi_cnode_abort_", true))
            {
                return true;
            }

            return _forbiddenFunctions.Any(func => string.Equals(identifier, func, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determines whether the specified name is the name of a macro.
        /// </summary>
        /// <param name="name">The name of a macro.</param>
        /// <returns>True if the specified name matches the name of a macro, false otherwise.</returns>
        public bool IsMacroName(string name)
        {
            return _macros.Contains(name);
        }

        /// <summary>
        /// Gets the next token ignoring any white space tokens from the TokenReader.
        /// </summary>
        /// <returns>The first non-white space ITextCodeToken</returns>
        public ITextCodeToken GetNextNonWhiteSpaceToken()
        {
            // At least one token is read unless the reader is already at the snapshot end. In that
            // case the current token is returned, and it may be white space.
            ITextCodeToken token = TokenReader.Token;
            do
            {
                if (TokenReader.IsAtSnapshotEnd)
                {
                    break;
                }
                token = TokenReader.ReadToken();
            }
            while (token.LexicalState is DefaultStateLexer && token.Id == (int)DefaultStateLexer.TokenIds.Default);
            return token;
        }

        /// <summary>
        /// Determines whether there is a CNode built-in function at the supplied user offset and if
        /// opening brace follows the function.
        /// </summary>
        /// <param name="userOffset">The CNode builtt-in function user offset.</param>
        /// <returns>True if the position is at a CNode builtt-in function followed by an opening brace.</returns>
        public bool IsPositionAtResizeStrMacroCall(int userOffset)
        {
            // IsPositionAtResizeStrMacro leaves the shared TokenReader just past the name, which
            // is what the white-space scan below continues from. The two calls must stay in this
            // order.
            if (!IsPositionAtResizeStrMacro(userOffset))
            {
                return false;
            }

            // Skipping the white space
            ITextCodeToken token = GetNextNonWhiteSpaceToken();

            // declaration of the resize function
            return !(TokenReader.IsAtSnapshotEnd) && token.LexicalState is DefaultStateLexer &&
                   token.Id == (int)DefaultStateLexer.TokenIds.OpenBrace && token.TokenText == "(";
        }

        /// <summary>
        /// Determines whether there is a cNode built-in function at the supplied user offset.
        /// </summary>
        /// <param name="userOffset">The CNode builtt-in function user offset.</param>
        /// <returns>True if the position is at a CNode builtt-in function.</returns>
        public bool IsPositionAtResizeStrMacro(int userOffset)
        {
            // This moves the shared TokenReader, so any other use of it afterwards starts from
            // this position.
            TokenReader.Offset = userOffset;
            var token = TokenReader.ReadToken();
            return (token.LexicalState is DefaultStateLexer) &&
                   token.Id == (int)DefaultStateLexer.TokenIds.Identifier &&
                   token.TokenText.Equals("cnode_size_string", StringComparison.Ordinal);
        }

        /// <summary>
        /// TokenReader is positioned from userOffsetRange, so it works in user offsets. The token
        /// at the start must be a word equal to one of the given macros. The scan then moves
        /// forward to the first token whose text equals varName, and that token must be a word.
        /// Both ref values change only on success. An empty macros array always returns false.
        /// </summary>
        public bool FindCNodeMacroVariableFromTokenStream(ref string varName, ref ITextOffsetRange userOffsetRange, params string[] macros)
        {
            TokenReader.Offset = userOffsetRange.StartOffset;
            var tokenName = varName;
            if (TokenReader.Token.LexicalState is DefaultStateLexer &&
                TokenReader.Token.Id == (int)DefaultStateLexer.TokenIds.Identifier &&
                macros.Any(macro => CommonExtensions.OrdinalEqual(macro, TokenReader.TokenText)) &&
                TokenReader.GoToNextToken() &&
                TokenizeUntilTrue(TokenReader, token => CommonExtensions.OrdinalEqual(token.TokenText, tokenName)) &&
                TokenReader.Token.LexicalState is DefaultStateLexer &&
                TokenReader.Token.Id == (int)DefaultStateLexer.TokenIds.Identifier)
            {
                varName = TokenReader.TokenText;
                userOffsetRange = new TextOffsetRange(TokenReader.Token.StartOffset, TokenReader.Token.EndOffset);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the user-readable code position range corresponding to the
        ///  user-offset range.
        /// </summary>
        /// <param name="offset">The offset in user coordinates.</param>
        /// <returns>PositionRange</returns>
        public PositionRange GetUserPositionRangeFromUserOffsetRange(ITextOffsetRange offset)
        {
            return new PositionRange(SourceCode.OffsetToUserPosition(FirstVisibleCharacterOffset, offset.StartOffset, offsetIsAbsolute: false),
                                     SourceCode.OffsetToUserPosition(FirstVisibleCharacterOffset, offset.EndOffset, offsetIsAbsolute: false));
        }

        /// <summary>
        /// Returns the user offset range corresponding to the
        ///  source-offset range.
        /// </summary>
        /// <param name="sourceOffsetRange">The offset range in source coordinates.</param>
        /// <returns>ITextOffsetRange</returns>
        public ITextOffsetRange GetUserOffsetRangeFromSourceOffsetRange(ITextOffsetRange sourceOffsetRange)
        {
            return new TextOffsetRange(GetUserOffsetFromSourceOffset(sourceOffsetRange.StartOffset),
                                       GetUserOffsetFromSourceOffset(sourceOffsetRange.EndOffset));
        }

        /// <summary>
        /// Gets the expanded user offset range from source range.
        /// </summary>
        /// <param name="offsetRange">The source offset range.</param>
        /// <returns>Expanded range</returns>
        public PositionRange GetExpandedUserPositionRangeFromSourceOffsetRange(ITextOffsetRange offsetRange)
        {
            ITextOffsetRange userOffsetRange = GetUserOffsetRangeFromSourceOffsetRange(offsetRange);
            // Empty ranges are widened over a token before being turned into positions.
            userOffsetRange = ExpandRangeOverTokenIfEmpty(userOffsetRange);
            return GetUserPositionRangeFromUserOffsetRange(userOffsetRange);
        }

        /// <summary>
        /// Returns the user-readable code position range corresponding to the
        ///  source-offset range.
        /// </summary>
        /// <param name="offset">The offset in source coordinates.</param>
        /// <returns>PositionRange</returns>
        public PositionRange GetUserPositionRangeFromSourceOffsetRange(ITextOffsetRange offset)
        {
            return new PositionRange(SourceCode.OffsetToUserPosition(FirstVisibleCharacterOffset, offset.StartOffset, offsetIsAbsolute: true),
                                     SourceCode.OffsetToUserPosition(FirstVisibleCharacterOffset, offset.EndOffset, offsetIsAbsolute: true));
        }

        /// <summary>
        /// Returns the user-readable code line corresponding to the source-code
        /// line.
        /// </summary>
        /// <param name="sourceOffset">Offset in source coordinates.</param>
        /// <returns>Offset in user coordinates.</returns>
        public int GetUserOffsetFromSourceOffset(int sourceOffset)
        {
            bool _;
            return GetUserOffsetFromSourceOffset(sourceOffset, out _);
        }

        /// <summary>
        /// Returns the user-readable code position range corresponding to the
        ///  source-offset range.
        /// </summary>
        /// <param name="sourcePositionRange">The offset in source coordinates.</param>
        /// <returns>TextPositionRange</returns>
        public PositionRange GetUserPositionRangeFromSourcePositionRange(PositionRange sourcePositionRange)
        {
            TextPosition start = GetUserPositionFromSourcePosition(sourcePositionRange.Start);
            TextPosition end = GetUserPositionFromSourcePosition(sourcePositionRange.End);
            return new PositionRange(start, end);
        }
        #endregion // ICNodeSemanticInfo
        #region Private Methods

        /// <summary>
        /// Example with first visible offset 100: user offset 5 is source offset 105.
        /// </summary>
        private int GetSourceOffsetFromUserOffset(int userOffset)
        {
            return userOffset + this.FirstVisibleCharacterOffset;
        }

        /// <summary>
        /// Positions above the first visible line collapse to (0, 0). Positions past the end clamp
        /// to the last visible position. Columns are passed through unchanged. Example with
        /// FirstVisibleLine 4: source (6, 3) gives user (2, 3).
        /// </summary>
        private TextPosition GetUserPositionFromSourcePosition(TextPosition sourcePosition)
        {
            if (sourcePosition.Line < this.FirstVisibleLine)
            {
                return TextPosition.Zero;
            }
            else if (sourcePosition > LastVisiblePosition)
            {
                return new TextPosition(LastVisiblePosition.Line - FirstVisibleLine, LastVisiblePosition.Column);
            }

            return new TextPosition(sourcePosition.Line - FirstVisibleLine, sourcePosition.Column);
        }

        private TextPosition GetSourcePositionFromUserPosition(TextPosition userPosition)
        {
            return new TextPosition(userPosition.Line + FirstVisibleLine, userPosition.Column);
        }

        private ChildVisitResult UserBlockCursorVisitor(Cursor c, Cursor p, object visitorData)
        {
            var data = (UserBlockCursorVisitorData)visitorData;

            // Cursors expanded from other files, such as headers, are ignored by this visitor.
            if (c.InstantiationFile != data.UserBlockCursor.InstantiationFile)
            {
                return ChildVisitResult.Recurse;
            }

            // First, we guess the type, which is based (more or less) on
            //  the type of the cursor.
            CSemanticRangeType type = this.GetSemanticObjectType(c);

            // Second, we guess the source range we'll use to select the
            //  important part of the cursor event.
            TextOffsetRange rangeToUse = UseExtentInsteadOfSpelling(type) ? c.Extent : c.SourceSpellingRange;

            // Handle special case of variables that might be displayed
            // oddly due to weird preprocessor interactions.
            if (type == CSemanticRangeType.Variable)
            {
                // We sometimes see cases like "static uint8 initializedMemory = 0;"
                // be highlighted as both static-vardecl and var-decl, so we instead
                // detect this by looking at the extent and spell range and
                // keyword, instead of looking at the cursor type.

                // See also: http://clang-developers.42468.n3.nabble.com/Strange-behavior-of-libclang-when-variable-declared-as-static-td4027871.html
                ITextOffsetRange extentRange = data.TranslationUnit.GetTokenExtentAtOffset(c.Extent.StartOffset);
                ITextOffsetRange spellingRange = data.TranslationUnit.GetTokenExtentAtOffset(c.SourceSpellingRange.StartOffset);

                int offset;
                // Three ranges are searched in turn: the whole extent, the token at the extent
                // start, and the token at the spelling start. The first hit wins, and the
                // highlight shrinks to the keyword itself. Example: keyword at 120 gives range
                // [120, 126).
                if (FindKeywordInOffsetRange(data.TranslationUnit, c.Extent, "static", out offset) ||
                    FindKeywordInOffsetRange(data.TranslationUnit, extentRange, "static", out offset) ||
                    FindKeywordInOffsetRange(data.TranslationUnit, spellingRange, "static", out offset))
                {
                    type = CSemanticRangeType.StaticVarDecl;
                    rangeToUse = new TextOffsetRange(offset, offset + "static".Length);
                }
            }

            // Third, we ignore the cursors that are adding declarations later
            // in the file - we will use fuzzy matching to detect those separately.
            if (type == CSemanticRangeType.TypeName
                || type == CSemanticRangeType.FunctionName
                || type == CSemanticRangeType.StaticVarDecl)
            {
                _declarationsInvalidForCompletion.Add(c.Spelling);
            }

            // Fourth, we ignore any cursor event that doesn't have a spell location
            // between the visible block start and end. We use exclusive semantics
            // on the end point because it is coming from libclang (which uses exclusive).
            if (FirstVisibleCharacterOffset <= c.Extent.StartOffset &&
                c.Extent.StartOffset <= LastVisibleCharacterOffset &&
                FirstVisibleCharacterOffset <= c.Extent.EndOffset &&
                c.Extent.EndOffset <= LastVisibleCharacterOffset + 1)
            {
                var r = new TextOffsetRange(c.Extent.StartOffset - FirstVisibleCharacterOffset, c.Extent.EndOffset - FirstVisibleCharacterOffset);
                HandleCollapsibleRegions(c, r, data.SemanticRanges);
            }

            // Add offsets and the type
            if (type != CSemanticRangeType.None
                && rangeToUse.Length > 0
                && rangeToUse.StartOffset >= 0
                && rangeToUse.StartOffset < this.SourceCode.Length)
            {
                ConvertAndAddOffsetRange(data.SemanticRanges, type, rangeToUse);
            }

            return ChildVisitResult.Recurse;
        }

        /// <summary>
        /// Declarations are split into two lists. The first holds those that start before, and end
        /// before, the first visible character. The second holds those in the nearest enclosing
        /// scope that start at or after it. The second pass has no upper bound, so declarations
        /// after LastVisibleCharacterOffset in that scope are also collected.
        /// </summary>
        private void FindAndGroupVariableDecls(LibClangTranslationUnit tu)
        {
            // The _userVisibleVariableDecls contain all variables that are declared in the current
            // scope by the user
            _userVisibleVariableDecls = new List<VariableDeclaration>();
            // The _nonUserVisibleVariableDecls contain a shared scope between CNode and CVIs. This
            // is any code prior to, and on the same line as, a CNode begins. This creates an inconsistency in
            // variables that are used in the code, but should be treated like ambient declarations in the eyes of
            // CNodeSemanticAnalyzer.
            _nonUserVisibleVariableDecls = new List<VariableDeclaration>();

            // Get the function block containing the terminals and possibly the user code
            var blockCursor = GetFunctionBlockContainingOffset(tu, FirstVisibleCharacterOffset);
            blockCursor.VisitChildren((current, parent, data) =>
            {
                // skip everything after the user's code, since its not necessary
                if (current.Extent.StartOffset >= FirstVisibleCharacterOffset)
                {
                    return ChildVisitResult.Break;
                }

                return GetAllDeclsInParentScope(current, parent, data, _nonUserVisibleVariableDecls);
            }, blockCursor);

            // Remove declarations added from clang internals not relevant to our gen code
            _nonUserVisibleVariableDecls = _nonUserVisibleVariableDecls.Where(var => var.SourceRange.EndOffset < FirstVisibleCharacterOffset).ToList();

            // Get the scope containing our user code and possibly relevant terminals
            blockCursor = GetNearestEnclosingScope(tu, FirstVisibleCharacterOffset);
            blockCursor.VisitChildren((current, parent, data) =>
            {
                // skip everything prior to the user's code, since we already added that information
                if (current.Extent.StartOffset < FirstVisibleCharacterOffset)
                {
                    return ChildVisitResult.Continue;
                }

                return GetAllDeclsInParentScope(current, parent, data, _userVisibleVariableDecls);
            }, blockCursor);
        }

        /// <summary>
        /// Converts a source range to user offsets and adds it to the ranges. Zero-width ranges and
        /// ranges with either end outside the user block are dropped. Returns whether the range was
        /// added.
        /// </summary>
        private bool ConvertAndAddOffsetRange(SemanticRanges semanticRanges, CSemanticRangeType type, ITextOffsetRange range)
        {
            if (range.StartOffset == range.EndOffset)
            {
                return false;
            }

            bool withinUserCode;
            int convertedOffset = GetUserOffsetFromSourceOffset(range.StartOffset, out withinUserCode);

            if (!withinUserCode)
            {
                // Note: this is not perfect. There is one known corner case where libclang reports a
                // location for a semantic range even though the range is not part of
                // the underlying code. The only known occurrence of this is in DLLProxy functions
                // where the macro genrates one more nested function than the node actually uses.
                return false;
            }

            int convertedEndOffset = GetUserOffsetFromSourceOffset(range.EndOffset, out withinUserCode);
            if (!withinUserCode)
            {
                return false;
            }

            var maybeConvertedRange = new TextOffsetRange(convertedOffset, convertedEndOffset);
            return semanticRanges.AddSemanticRangeUnlessItCollides(type, maybeConvertedRange);
        }

        private Cursor GetFunctionBlockContainingOffset(LibClangTranslationUnit tu, int offset)
        {
            return GetScopeFromOffset(tu, offset, true);
        }

        private Cursor GetNearestEnclosingScope(LibClangTranslationUnit tu, int offset)
        {
            return GetScopeFromOffset(tu, offset, false);
        }

        /// <summary>
        /// Returns the scope cursor that encloses offset. An invalid cursor at the offset is
        /// returned unchanged. If nothing in the node's file encloses it, the translation unit's
        /// base cursor is returned.
        /// </summary>
        private Cursor GetScopeFromOffset(LibClangTranslationUnit tu, int offset, bool getFunctionScope)
        {
            var current = tu.GetCursorAt(offset);
            if (current.IsInvalid)
            {
                return current;
            }

            var visitorData = new ScopeFinderVisitorData
            {
                TargetOffset = offset,
                NodeSourceFile = current.InstantiationFile,
                FindFunctionBlock = getFunctionScope,
                FunctionBlockEndOffset = null,
                ScopeStack = new Stack<Cursor>(),
            };
            // A cursor without an instantiation file cannot be matched against other cursors, so
            // the search is skipped and the base cursor is returned.
            if (visitorData.NodeSourceFile != IntPtr.Zero)
            {
                tu.GetBaseCursor().VisitChildren(FindEnclosingScope, visitorData);
            }
            if (!visitorData.ScopeStack.Any())
            {
                return tu.GetBaseCursor();
            }
            return visitorData.ScopeStack.Pop();
        }

        /// <summary>
        /// Collects the cursors that enclose TargetOffset. Cursors from other files and cursors
        /// that start after the target are passed over without being pushed. Because deeper cursors
        /// are pushed after their parents, the caller's Pop returns the innermost match.
        /// </summary>
        private ChildVisitResult FindEnclosingScope(Cursor current, Cursor parent, object visitorData)
        {
            var data = (ScopeFinderVisitorData)visitorData;

            if (current.InstantiationFile != data.NodeSourceFile)
            {
                return ChildVisitResult.Continue;
            }

            // If this line is after the line we are looking for, stop
            if (current.Extent.StartOffset > data.TargetOffset)
            {
                return ChildVisitResult.Continue;
            }

            if (current.Extent.Contains(data.TargetOffset)
                && current.Extent.StartOffset != data.TargetOffset) // Never select scopes starting on the desired offset, since their declared variables do not exist in scope yet
            {
                // Remembering the function's end lets function-block mode accept only cursors that
                // end where the function ends.
                if (current.Kind == CursorKind.FunctionDeclaration)
                {
                    data.FunctionBlockEndOffset = current.Extent.EndOffset;
                }

                // Function declarations (not definitions) create a scope that makes these otherwise
                // impossible to correctly grab the nearest enclosing scope using this approach.
                bool isVarDecl = false;
                // Only the first child is inspected, because the visit breaks right after it. A
                // cursor whose first child is a VAR_DECL is treated as a declaration, not a scope.
                current.VisitChildren((c, _, __) =>
                {
                    if (c.Kind == CursorKind.VariableDeclaration)
                    {
                        isVarDecl = true;
                    }
                    return ChildVisitResult.Break;
                }, null);

                // In function-block mode, the function and any cursor sharing its end offset are
                // pushed, and the search stops at the first enclosing cursor that ends elsewhere.
                // Example: function [10, 200) and its body [30, 200) are pushed, then an inner
                // block [50, 80) stops the search, so the body is popped.
                if (data.FindFunctionBlock &&
                    data.FunctionBlockEndOffset.HasValue)
                {
                    if (current.Extent.EndOffset == data.FunctionBlockEndOffset)
                    {
                        data.ScopeStack.Push(current);
                    }
                    else
                    {
                        return ChildVisitResult.Break;
                    }
                }
                else if (!data.FindFunctionBlock && !isVarDecl)
                {
                    // Avoid this cursor since it is a declaration cursor that has been moved inside its own scope
                    data.ScopeStack.Push(current);
                }
                return ChildVisitResult.Recurse;
            }
            else
            {
                return ChildVisitResult.Continue;
            }
        }

        /// <summary>
        /// data must be the scope cursor the caller passed to VisitChildren, otherwise the cast
        /// throws. Found declarations keep their source-offset spelling range.
        /// </summary>
        private static ChildVisitResult GetAllDeclsInParentScope(Cursor current, Cursor parent, object data, ICollection<VariableDeclaration> decls)
        {
            if (current.Kind == CursorKind.VariableDeclaration)
            {
                decls.Add(new VariableDeclaration(current.Type.TypeKind, current.SourceSpellingRange, current.Spelling));
            }

            // Exit early once the variable decl can't change the scope of parsing contained in <data>
            if (current.Kind == CursorKind.DeclarationStatement && ((Cursor)data).Extent == parent.Extent)
            {
                return ChildVisitResult.Recurse;
            }

            return ChildVisitResult.Continue;
        }

        #region Error Handling

        /// <summary>
        /// Get a collection of IParserErrors based on the underlying
        /// clang compiler semantic analysis, and our own analysis
        /// in GetCNodeErrors.
        /// </summary>
        /// <returns>
        /// Collection of IParserError
        /// </returns>
        private IEnumerable<IParserError> GetCNodeErrors()
        {
            // All these sources read results of the completed analysis. The concatenation order
            // below sets the order in which errors are reported.
            var eforb = GetErrorsFromForbiddenFunctions();
            var reserb = GetErrorsFromReservedDeclarations();
            var rreserb = GetErrorsFromReservedReferences();
            var dddec = GetErrorsFromForbiddenKeywords();
            var eglob = GetErrorsFromStaticDeclarations();
            var tvarn = GetErrorsFromDuplicateTerminalVariableNames();
            var wterm = GetWarningsFromUnreferencedTerminalVariables();
            var eincl = GetErrorsFromIncludeDirectives();
            var extvar = GetErrorsFromExternVariableDeclarations();
            var extfunc = GetErrorsFromExternFunctionDeclarations();
            var estdio = GetErrorsFromStdioUses();

            return
                eforb
                .Concat(eincl)
                .Concat(extvar)
                .Concat(extfunc)
                .Concat(estdio)
                .Concat(reserb)
                .Concat(rreserb)
                .Concat(dddec)
                .Concat(eglob)
                .Concat(tvarn)
                .Concat(wterm);
        }

        private IEnumerable<ClangError> GetClangErrors(LibClangTranslationUnit tu)
        {
            // Only the first instance of an error occurring in generated code gets reported.
            // All instances of that error class in the user code should still be reported.
            bool reportedErrorInGeneratedCode = false;
            
            // To convert clang errors into IParserErrors, we must first convert it into a
            // clang error with locations mapped back to source code. Then, we can convert
            // that into a IParserError with in C Node user code space.
            var diagnostics = tu.GetDiagnostics().ToList();
            // Every diagnostic located in user code is kept, but only the first one located in
            // generated code. The flag is captured by the lambda, so the query must be enumerated
            // exactly once; the ToList below guarantees that. Diagnostics whose conversion yields
            // null are dropped.
            var convertedErrors = diagnostics
                .Where(d => // only report the first instance of the diagnostic d when it occurs inside code generated by us
                {
                    if (ErrorConverter.DiagnosticIsInUserCode(d, tu))
                    {
                        return true;
                    }
                    var returnValue = !reportedErrorInGeneratedCode;
                    reportedErrorInGeneratedCode = true;
                    return returnValue;
                })
                .Select(d => ErrorConverter.ReinterpretAndConvertDiagnostic(d, tu))
                // Calls to ToList are required because collection modification is
                //   not allowed while enumerating the collection.
                .Unless(e => e == null).ToList();

            // Disposing here works only because convertedErrors was built with ToList above. If
            // the query were left deferred, it would read the diagnostics after they are disposed.
            diagnostics.ForEach(d => d.Dispose());
            return convertedErrors;
        }

        /// <summary>
        /// The current token is tested before the reader advances, so a match at the starting
        /// position is found without moving.
        /// </summary>
        private bool TokenizeUntilTrue(ITextCodeTokenReader tokenReader, Predicate<ITextCodeToken> test)
        {
            bool success;
            do
            {
                success = test(tokenReader.Token);
                if (success)
                {
                    break;
                }
                TokenReader.GoToNextToken();
            }
            while (!TokenReader.IsAtSnapshotEnd);

            return success;
        }

        /// <summary>
        /// The user offset range becomes positions, then a ClangError, and only the first converted
        /// IParserError is kept.
        /// </summary>
        private IParserError ErrorFromUserRange(string message, ITextOffsetRange offsetRange)
        {
            var positionRange = this.GetUserPositionRangeFromUserOffsetRange(offsetRange);
            var error = new ClangError(ClangErrorLevel.Error, message, positionRange.Start, new[] { positionRange });
            return ErrorConverter.ConvertClangErrorToIParserError(error).First();
        }

        /// <summary>
        /// Semantic ranges hold user offsets, so they are shifted back to source offsets to read
        /// the name. Example with first visible 100: user range [5, 11) reads Substring(105, 6).
        /// </summary>
        private IEnumerable<IParserError> GetErrorsFromForbiddenFunctions()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.FunctionName)
                .Select(range => new { range, funcName = SourceCode.Substring(GetSourceOffsetFromUserOffset(range.StartOffset), range.EndOffset - range.StartOffset) })
                .Where(_ => _forbiddenFunctions.Contains(_.funcName))
                .Select(_ => ErrorFromUserRange(GetFunctionNotSupportedErrorMessage(_.funcName), _.range));
        }

        /// <summary>
        /// For printf, the general not-supported message is wrapped in a second message that
        /// suggests cnode_printf.
        /// </summary>
        private string GetFunctionNotSupportedErrorMessage(string funcName)
        {
            var functionNotSupportedErrorMessage = string.Format(CultureInfo.InvariantCulture, CNodeStrings.FunctionNotSupported, funcName);
            if (funcName == "printf")
            {
                functionNotSupportedErrorMessage = string.Format(CultureInfo.InvariantCulture, CNodeStrings.UseCNodePrintf, functionNotSupportedErrorMessage, "cnode_printf");
            }
            return functionNotSupportedErrorMessage;
        }

        private IEnumerable<IParserError> GetErrorsFromIncludeDirectives()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.IncludeDirective)
                .Select(range => ErrorFromUserRange(CNodeStrings.IncludeDirectiveUnsupported, range));
        }
        private IEnumerable<IParserError> GetErrorsFromExternVariableDeclarations()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.ExternVarDecl)
                .Select(range => ErrorFromUserRange(CNodeStrings.ExternVariableDeclUnsupported, range));
        }
        private IEnumerable<IParserError> GetErrorsFromExternFunctionDeclarations()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.ExternFuncDecl)
                .Select(range => ErrorFromUserRange(CNodeStrings.ExternFunctionDeclUnsupported, range));
        }

        private IEnumerable<IParserError> GetErrorsFromStdioUses()
        {
            string[] streams = { "stdin", "stdout", "stderr" };
            // Only ranges whose text is exactly one of the three stream names are reported.
            return this.SemanticRanges.GetRanges(CSemanticRangeType.Stdio)
                .Where(range => streams.Contains(SourceCode.Substring(GetSourceOffsetFromUserOffset(range.StartOffset), range.Length)))
                .Select(range => ErrorFromUserRange(CNodeStrings.StdioUnsupported, range));
        }

        private IEnumerable<IParserError> GetErrorsFromReservedDeclarations()
        {
            return UserVisibleVariableDeclarations
                .Where(decl => SourceCodeGenHelper.IsReservedVariableName(decl.Text))
                .Select(decl =>
                {
                    // Public reserved names get a message naming the declaration. Any other
                    // reserved name gets the generic prefix message.
                    string message = SourceCodeGenHelper.IsPublicIdentifierName(decl.Text)
                        ? string.Format(CultureInfo.InvariantCulture, CNodeStrings.DeclarationIsReserved, decl.Text)
                        : string.Format(CultureInfo.InvariantCulture, CNodeStrings.DeclarationsWithCNodePrefixAreReserved, "__cnode_");

                    // Declaration ranges are in source offsets, so the source-offset conversion is
                    // used here rather than ErrorFromUserRange.
                    var range = GetUserPositionRangeFromSourceOffsetRange(decl.SourceRange);
                    return new CCodeParserError(ErrorLevel.Error, message, range);
                });
        }

        private IEnumerable<IParserError> GetErrorsFromReservedReferences()
        {
            foreach (TextOffsetRange textOffsetRange in this.SemanticRanges.GetRanges(CSemanticRangeType.Label))
            {
                string text = SourceCode.Substring(GetSourceOffsetFromUserOffset(textOffsetRange.StartOffset),
                    textOffsetRange.EndOffset - textOffsetRange.StartOffset);

                if (SourceCodeGenHelper.IsGeneratedIdentifierName(text))
                {
                    yield return ErrorFromUserRange(string.Format(CultureInfo.InvariantCulture, CNodeStrings.LabelIsReserved, text), textOffsetRange);
                }
            }

            foreach (TextOffsetRange textOffsetRange in this.SemanticRanges.GetRanges(CSemanticRangeType.FunctionName))
            {
                string text = SourceCode.Substring(GetSourceOffsetFromUserOffset(textOffsetRange.StartOffset),
                    textOffsetRange.EndOffset - textOffsetRange.StartOffset);

                if (SourceCodeGenHelper.IsGeneratedIdentifierName(text))
                {
                    yield return ErrorFromUserRange(string.Format(CultureInfo.InvariantCulture, CNodeStrings.FunctionIsReserved, text), textOffsetRange);
                }
            }
        }

        private IEnumerable<IParserError> GetErrorsFromForbiddenKeywords()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.ReturnKeyword)
                .Select(range => ErrorFromUserRange(CNodeStrings.ReturnKeywordIsNotAllowed, range));
        }
        private IEnumerable<IParserError> GetErrorsFromStaticDeclarations()
        {
            return this.SemanticRanges.GetRanges(CSemanticRangeType.StaticVarDecl)
                .Select(range => ErrorFromUserRange(CNodeStrings.StaticVariablesAreUnsupported, range));
        }
        private IEnumerable<IParserError> GetErrorsFromDuplicateTerminalVariableNames()
        {
            // A user declaration conflicts only when its name matches a terminal name exactly,
            // including case.
            return UserVisibleVariableDeclarations
                .Where(decl => TerminalVariableDeclarations.Any(v => v.Text.Equals(decl.Text)))
                .Select(decl =>
                {
                    string message = string.Format(CultureInfo.InvariantCulture, CNodeStrings.VariableNameConflictsWithTerminalFormat, decl.Text);
                    var range = GetUserPositionRangeFromSourceOffsetRange(decl.SourceRange);
                    return new CCodeParserError(ErrorLevel.Error, message, range);
                });

        }
        private IEnumerable<IParserError> GetWarningsFromUnreferencedTerminalVariables()
        {
            var referencedTerminalVariables =
                this.SemanticRanges.GetRanges(CSemanticRangeType.TerminalVariable)
                .Select(r => SourceCode.Substring(FirstVisibleCharacterOffset + r.StartOffset, r.EndOffset - r.StartOffset))
                .Distinct();

            // Terminals that are never referenced produce warnings without a position. Error
            // terminal names never produce this warning.
            return TerminalVariableDeclarations
                .Where(decl =>
                    !SourceCodeGenHelper.IsErrorTerminalVariableName(decl.Text)
                    && !referencedTerminalVariables.Contains(decl.Text))
                .Select(decl => new CCodeParserError(ErrorLevel.Warning, string.Format(CultureInfo.InvariantCulture, CNodeStrings.UnreferencedTerminalVariableNameFormat, decl.Text), PositionRange.Invalid));
        }

        /// <summary>
        /// Finds the first occurence that is not preceded or followed by an alphanumeric character
        /// that matches a keyword. Then checks if the occurence is not a string literal by
        /// verifying the TokenKind is a keyword or punctuation.
        /// </summary>
        /// <param name="tu">The LibClangTranslationUnit.</param>
        /// <param name="range">The range of characters to be scanned by the semantic analyzer.</param>
        /// <param name="keyword">The keyword to search for.</param>
        /// <param name="offset">The first occurrence of the offset found.</param>
        /// <returns>True if occurrence is valid; otherwise, false.</returns>
        private bool FindKeywordInOffsetRange(LibClangTranslationUnit tu, ITextOffsetRange range, string keyword, out int offset)
        {
            // Only the first occurrence inside the range is examined. If that occurrence fails a
            // check, the method returns false even when a later occurrence would pass. The match
            // must have whitespace, or the start or end of the text, on both sides. Example: in
            // "static int" it matches; in "statics" or "(static" it does not.
            offset = this.SourceCode.IndexOf(keyword, range.StartOffset, range.EndOffset - range.StartOffset, StringComparison.Ordinal);
            if (offset == -1)
            {
                return false;
            }

            if (offset != 0 && !char.IsWhiteSpace(this.SourceCode[offset - 1]))
            {
                return false;
            }

            if (offset + keyword.Length != this.SourceCode.Length && !char.IsWhiteSpace(this.SourceCode[offset + keyword.Length]))
            {
                return false;
            }

            // The token-kind check rejects text such as "static" inside a string literal or
            // comment.
            return tu.GetTokenKindAtOffset(offset, range.StartOffset, range.EndOffset) == TokenKind.Token_Keyword;
        }

        /// <summary>
        /// Maps a source offset to a user offset and clamps anything outside the visible block. The
        /// end may equal LastVisibleCharacterOffset + 1 because libclang ranges are end-exclusive.
        /// Example with first 100 and last 199: 99 gives 0 and false, 150 gives 50 and true, 200
        /// gives 100 and true, 201 gives 100 and false.
        /// </summary>
        private int GetUserOffsetFromSourceOffset(int sourceOffset, out bool sourceOffsetWithinUserCode)
        {
            if (sourceOffset < this.FirstVisibleCharacterOffset)
            {
                sourceOffsetWithinUserCode = false;
                return 0;
            }
            else if (sourceOffset > this.LastVisibleCharacterOffset + 1)
            {
                sourceOffsetWithinUserCode = false;
                return this.LastVisibleCharacterOffset - this.FirstVisibleCharacterOffset + 1;
            }
            else
            {
                sourceOffsetWithinUserCode = true;
                return sourceOffset - this.FirstVisibleCharacterOffset;
            }
        }
        #endregion // Error Handling

        #endregion // Private Methods

        #region Helper Classes

        private class UserBlockCursorVisitorData
        {
            internal LibClangTranslationUnit TranslationUnit;
            internal Cursor UserBlockCursor;
            internal SemanticRanges SemanticRanges;
        }

        private class ScopeFinderVisitorData
        {
            public int TargetOffset;
            public IntPtr NodeSourceFile;
            public bool FindFunctionBlock;
            public int? FunctionBlockEndOffset;
            public Stack<Cursor> ScopeStack;
        }
        #endregion // Helper Classes
    }
}
