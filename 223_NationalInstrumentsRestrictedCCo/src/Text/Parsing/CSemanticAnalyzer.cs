namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    using System.Collections.Generic;
    using System.Linq;

    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.CCode.Build;
    using NationalInstruments.TextCode.CLanguageParsing;
    using NationalInstruments.TextCode.Text;

    /// <summary>
    /// An abstract base class for performing semantic queries over a TU
    /// using LibClang.
    /// </summary>
    internal abstract class CSemanticAnalyzer : ICSemanticAnalyzer
    {
        /// <summary>
        /// The has done semantic analysis
        /// </summary>
        private bool _didSemanticAnalysis;

        /// <summary>
        /// Holding field for the parse errors embedded in the C code.
        /// </summary>
        private IEnumerable<IParserError> _parseErrors;

        /// <summary>
        /// The semantic ranges embedded in the C code.
        /// </summary>
        private SemanticRanges _semanticRanges;

        /// <summary>
        /// Gets the parse errors reported by the given translation unit.
        /// </summary>
        /// <param name="tu">An active translation unit.</param>
        /// <returns>The parse errors.</returns>
        protected abstract IEnumerable<IParserError> GetParseErrors(LibClangTranslationUnit tu);

        /// <summary>
        /// Initializes a new instance of the <see cref="CSemanticAnalyzer" /> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="tokenReader">The token reader.</param>
        /// <param name="buildOptions">The build options.</param>
        /// <param name="preprocessorRegions">The preprocessor regions.</param>
        /// <param name="excludedRegionKeys">The excluded region keys.</param>
        /// <param name="parseContext">The parse context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        protected CSemanticAnalyzer(
            string code,
            ITextCodeTokenReader tokenReader,
            IBuildOptions buildOptions,
            IEnumerable<PreprocessorRegion> preprocessorRegions,
            HashSet<int> excludedRegionKeys,
            TextCodeParseContext parseContext,
            CancellationTokenBase cancellationToken)
        {
            SourceCode = code;
            TokenReader = tokenReader;
            BuildOptions = buildOptions;
            PreprocessorRegions = preprocessorRegions;
            ExcludedRegionKeys = excludedRegionKeys;
            ParseContext = parseContext;
            CancellationToken = cancellationToken;
        }

        /// <summary>
        /// Gets the token reader.
        /// </summary>
        protected ITextCodeTokenReader TokenReader { get; private set; }

        /// <summary>
        /// Gets the excluded region keys.
        /// </summary>
        protected HashSet<int> ExcludedRegionKeys { get; private set; }

        /// <summary>
        /// Gets the build options.
        /// </summary>
        protected IBuildOptions BuildOptions { get; private set; }

        /// <summary>
        /// Gets the cancellation token.
        /// </summary>
        protected CancellationTokenBase CancellationToken { get; private set; }

        /// <summary>
        /// Gets the preprocessor regions.
        /// </summary>
        public IEnumerable<PreprocessorRegion> PreprocessorRegions { get; private set; }

        /// <summary>
        /// Gets the parse context.
        /// </summary>
        public TextCodeParseContext ParseContext { get; private set; }

        /// <summary>
        /// Gets the source code.
        /// </summary>
        public string SourceCode { get; private set; }

        /// <summary>
        /// Gets the parse errors parsed out of the code.
        /// </summary>
        public IEnumerable<IParserError> ParseErrors
        {
            get
            {
                if (_parseErrors == null)
                {
                    DoSemanticAnalysis();
                }

                // _parseErrors stays null when analysis stopped before GetParseErrors ran, or when
                // an override of ExtractSemanticInfo skips the base call. Callers always get a
                // sequence, never null.
                return _parseErrors ?? Enumerable.Empty<IParserError>();
            }
        }

        /// <summary>
        /// Gets the semantic ranges.
        /// </summary>
        public ISemanticRanges SemanticRanges
        {
            get
            {
                if (_semanticRanges == null)
                {
                    DoSemanticAnalysis();
                }

                // Never null once read, because DoSemanticAnalysis assigns the collection before
                // creating the translation unit.
                return _semanticRanges;
            }
        }

        /// <summary>
        /// An overridable function that allows for changing the behavior of how the range for a
        /// given semantic type is retrieved. Most often the range is retrieved using the cursor.
        /// In the case of inline assembly, using the extent of the semantic type instead of the cursor produces
        /// better results.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Whether or not to use the extent instead of the cursor.</returns>
        protected virtual bool UseExtentInsteadOfSpelling(CSemanticRangeType type)
        {
            // By default only inline assembly takes its range from the extent; every other
            // category uses the spelling.
            return type == CSemanticRangeType.InlineAssembly;
        }

        /// <summary>
        /// Gets the type of the semantic syntax object that the <paramref name="cursor"/>
        /// is on top of.
        /// </summary>
        /// <param name="cursor"></param>
        /// <returns></returns>
        protected virtual CSemanticRangeType GetSemanticObjectType(Cursor cursor)
        {
            var type = CSemanticRangeType.None;
            // Cursor kinds not listed fall through to None, so they are not highlighted.
            switch (cursor.Kind)
            {
                // A reference to anything other than a function takes the category of the
                // declaration it refers to. For example, a use of a parameter is classified as
                // Variable.
                case CursorKind.DeclarationReferenceExpression:
                    // needs to look at additional cursors
                    type = (cursor.Type.TypeKind == TypeKind.FunctionNoProto ||
                            cursor.Type.TypeKind == TypeKind.FunctionProto)
                                ? CSemanticRangeType.FunctionName
                                : GetSemanticObjectType(cursor.ReferencedCursor); // look at the referenced kind for this decl ref
                    break;
                case CursorKind.VariableDeclaration:
                case CursorKind.ParameterDeclaration:
                    type = CSemanticRangeType.Variable; // CursorKind.VariableDeclaration == variable declaration
                    break;
                case CursorKind.FunctionDeclaration: // CursorKind.FunctionDeclaration is really a function declaration.
                    type = CSemanticRangeType.FunctionName;
                    break;
                case CursorKind.StructDeclaration:
                case CursorKind.UnionDeclaration:
                case CursorKind.EnumDeclaration:
                case CursorKind.TypedefDeclaration: // CursorKind.TypedefDeclaration is really a typedef name
                case CursorKind.TypeRef:
                    type = CSemanticRangeType.TypeName;
                    break;
                case CursorKind.EnumConstantDeclaration:
                    type = CSemanticRangeType.EnumValue;
                    break;
                case CursorKind.LabelRef:
                case CursorKind.LabelStatement:
                    type = CSemanticRangeType.Label;
                    break;
                case CursorKind.MacroDefinition:
                case CursorKind.MacroExpansion:
                    type = CSemanticRangeType.Macro;
                    break;
                case CursorKind.GCCAssemblyStatement:
                case CursorKind.MSAssemblyStatement:
                    type = CSemanticRangeType.InlineAssembly;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Expands the specified range to contain the token at the currently instantiated
        /// offset if the range is empty.  If the range is not empty, the range is returned
        /// unchanged.
        /// </summary>
        /// <param name="userVisibleRange"></param>
        /// <returns>A range containing at least the token at the instantiated offset.</returns>
        public ITextOffsetRange ExpandRangeOverTokenIfEmpty(ITextOffsetRange userVisibleRange)
        {
            Log.Assert(2155016849, userVisibleRange.EndOffset >= userVisibleRange.StartOffset, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
            // An empty range is widened by moving the shared token reader, and its offset is not
            // restored afterwards. A non-empty range is returned as the same instance.
            if (userVisibleRange.EndOffset == userVisibleRange.StartOffset)
            {
                ITextOffsetRange range = GetTokenRangeAt(userVisibleRange.StartOffset);

                // if the range from the token reader is not empty then we should return this.
                if (range.StartOffset != range.EndOffset)
                {
                    return range;
                }

                // there was nothing there, so grab the next character which seems to do the right thing.  i.e. f(x);
                // with the cursor hovering over the ; will get you f (the function).
                return new TextOffsetRange(userVisibleRange.StartOffset, userVisibleRange.EndOffset + 1);
            }

            return userVisibleRange;
        }

        /// <summary>
        /// Performs the parsing and storing of the results in the TextCodeParseResult.
        /// </summary>
        protected void DoSemanticAnalysis()
        {
            // Analysis runs at most once per instance. The flag is set before any work, so after a
            // first run ends by cancellation or by an exception it is never retried. ParseErrors
            // then yields empty, and SemanticRanges yields whatever was added before the stop.
            if (!_didSemanticAnalysis)
            {
                _semanticRanges = new SemanticRanges();

                // Semantic analysis is done even if the code does not parse,
                // so that semantic highlighting is still provided in those cases.
                _didSemanticAnalysis = true;

                // The translation unit is disposed when this block ends. Anything read from it
                // must be copied out before then, which is why the errors are materialized with
                // ToList.
                using (var tu = GetTranslationUnitForAnalysis())
                {
                    ExtractSemanticInfo(tu, _semanticRanges);

                    // throw operation canceled
                    CancellationToken.ThrowIfCanceledAndNotNull();
                }
            }
        }

        /// <summary>
        /// Gets the translation unit.
        /// </summary>
        /// <returns>
        /// A TranslationUnit ready to parse.
        /// </returns>
        protected virtual LibClangTranslationUnit GetTranslationUnitForAnalysis()
        {
            // Intentionally do not use the LabVIEW CWD, because LabVIEW's comp environment sets the process CWD,
            // which is not what we want here, and happens at random times.
            var storagePath = ParseContext?.StoragePath;
            // Without a parse context, the storage path is null and the unit is treated as not in
            // sync.
            var inSync = ParseContext != null && ParseContext.InSync;
            // BuildOptions must also implement IParseOptions, or this cast throws
            // InvalidCastException.
            return new LibClangTranslationUnit(SourceCode, (IParseOptions)BuildOptions, storagePath, inSync);
        }

        /// <summary>
        /// Extracts the semantic information from the given <paramref name="tu"/>.
        /// </summary>
        /// <param name="tu">An active translation unit.</param>
        /// <param name="semanticRanges">A set of semantic information that needs to be filled.</param>
        protected virtual void ExtractSemanticInfo(LibClangTranslationUnit tu, SemanticRanges semanticRanges)
        {
            CancellationToken.ThrowIfCanceledAndNotNull();

            // ToList forces the whole enumeration while tu is still alive. A lazy sequence would
            // be enumerated only after the using block had disposed it.
            _parseErrors = GetParseErrors(tu).ToList();
        }

        /// <summary>
        /// Handles the collapsible regions.
        /// </summary>
        /// <param name="cursor">The cursor.</param>
        /// <param name="extent">The extent.</param>
        /// <param name="semanticRanges">The semantic ranges.</param>
        protected void HandleCollapsibleRegions(Cursor cursor, TextOffsetRange extent, SemanticRanges semanticRanges)
        {
            switch (cursor.Kind)
            {
                case CursorKind.StructDeclaration:
                    semanticRanges.Add(CSemanticRangeType.StructDecl, extent);
                    break;
                case CursorKind.EnumDeclaration:
                    semanticRanges.Add(CSemanticRangeType.EnumDecl, extent);
                    break;
                case CursorKind.UnionDeclaration:
                    semanticRanges.Add(CSemanticRangeType.UnionDecl, extent);
                    break;
                case CursorKind.InitializerListExpression:
                    semanticRanges.Add(CSemanticRangeType.InitListExpr, extent);
                    break;
                case CursorKind.CompoundStatement:
                    // The character is taken from the cursor's own extent, but the range stored is
                    // the extent argument. Only compound statements that open with '{' can fold.
                    char bracket = SourceCode[cursor.Extent.StartOffset];
                    if (bracket == '{')
                    {
                        ITextCodeBufferReader bufferReader = TokenReader.BufferReader;
                        // The scan starts one character past the opening brace, because
                        // GoToMatchingCloseCurlyBrace counts that brace as already open. A block
                        // whose closing brace is not found before extent.EndOffset gets no folding
                        // region.
                        bufferReader.Offset = extent.StartOffset + 1;
                        if (bufferReader.GoToMatchingCloseCurlyBrace(extent.EndOffset))
                        {
                            semanticRanges.Add(CSemanticRangeType.CompoundStatement, extent);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets the code complete results from the code at the specified offset. previewCursorOffset refers to the point at which
        /// the preview cursor lies.
        /// </summary>
        /// <param name="offset">The offset at which a replacement is about to be made in the code.</param>
        /// <param name="code">The code.</param>
        /// <returns>
        /// An enumerable collection of code complete results.
        /// </returns>
        public virtual IEnumerable<ClangCompletionResult> CodeCompleteAt(int offset, string code)
        {
            using (var tu = GetTranslationUnitForAnalysis())
            {
                // Materialized inside the using block for the same reason: the results must not be
                // read after the translation unit is disposed.
                return tu.CodeCompleteAt(code.OffsetToPosition(offset), code)
                         .ToList();
            }
        }

        /// <summary>
        /// Retrieves the expression from <paramref name="position"/>.
        /// For example f(bar) == 123, with the position over bar
        /// would result in "bar" being returned.  The expression selected would operate as
        /// the equivalent of ctrl + shift + left in the Win32 Editor control.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The selected expression, or empty if an expression could not be found.</returns>
        public virtual string GetExpressionFromPosition(TextPosition position)
        {
            var buffer = TokenReader.BufferReader.GetFullBufferText();
            // The position is converted against the full buffer text, which must match the text
            // the token reader scans.
            int offset = buffer.PositionToOffset(position);
            var exprExtent = TokenReader.GetExpressionRangeFromOffset(offset);
            // An invalid or zero-width expression gives an empty string rather than null.
            return exprExtent.IsInvalid || exprExtent.StartOffset == exprExtent.EndOffset
                ? string.Empty
                : TokenReader.BufferReader.GetSubstring(exprExtent.StartOffset, exprExtent.EndOffset - exprExtent.StartOffset);
        }

        /// <summary>
        /// Gets the token range at the given offset.  This is NOT the cursor offset, it is the 'user' offset
        /// (the offset in the code without any token reader offsetting being done).
        /// </summary>
        /// <param name="userVisibleOffset">The offset in 'user' space.</param>
        /// <returns>.</returns>
        private ITextOffsetRange GetTokenRangeAt(int userVisibleOffset)
        {
            // Moves the shared token reader and leaves it at userVisibleOffset. With no token
            // there, the result is the zero-width range at that offset.
            TokenReader.Offset = userVisibleOffset;

            // else select the entire thing as if the user had drag selected it.
            int start = userVisibleOffset;
            int end = userVisibleOffset;

            if (TokenReader.Token != null)
            {
                start = TokenReader.Token.StartOffset;
                end = TokenReader.Token.EndOffset;
            }

            return new TextOffsetRange(start, end);
        }
    }
}
