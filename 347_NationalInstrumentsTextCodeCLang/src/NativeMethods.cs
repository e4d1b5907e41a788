/*
 * Declares the P/Invoke bindings to the libclang C API that the parser uses, all loaded from a
 * single DLL next to the assembly. Callers create an index, parse a translation unit from it, and
 * then query diagnostics, source locations, tokens, cursors, types and code completions through
 * the returned handles and value structs. Traversals are callback-driven: Cdecl delegates receive
 * each cursor, included file or attribute, along with an IntPtr client-data slot that libclang
 * hands back unchanged. Strings, diagnostics, token arrays and completion results allocated by
 * libclang each have a matching dispose import. Everything obtained from a translation unit
 * depends on that unit staying alive.
 */
using System;
using System.Runtime.InteropServices;

[assembly: DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Declatation of imported native methods from libclang.dll
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// The path is relative, and the assembly-level search path setting makes the loader resolve
        /// it against the assembly folder; every import below uses this one path.
        /// </summary>
        private const string LibClangDllPath = ".\\CVI\\libclang\\x64\\libclang.dll";

        /// <summary>
        /// Called once per child cursor during clang_visitChildren. The returned value tells
        /// libclang whether to stop, move to the next sibling, or descend into this cursor's
        /// children. The delegate instance must stay reachable until the visit call returns,
        /// because native code holds only a function pointer to it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ChildVisitResult CursorVisitorInternal(CxCursor cursor, CxCursor parent, IntPtr clientData);

        /// <summary>
        /// Callback shape for clang_getGenericTypeDeclAttributes: an attribute name paired with a
        /// type value, plus the caller's pass-through client data.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int TypeAttributeVisitor(ClangString name, CxType value, IntPtr clientData);

        /// <summary>
        /// Callback shape for clang_getGenericDeclAttributes, where both the attribute name and its
        /// value arrive as libclang strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int AttributeVisitor(ClangString name, ClangString value, IntPtr clientData);

        /// <summary>
        /// SizeParamIndex = 2 makes the marshaler read stackLength, the third parameter, to size
        /// the array. For example, a stack length of 3 yields a three-element SourceLocation array.
        /// For the main source file the stack is empty.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void InclusionVisitorInternal(
            IntPtr includedFile,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2), In] SourceLocation[] inclusionStack,
            uint stackLength,
            IntPtr clientData);

        /// <summary>
        /// Both flags are C booleans, so any nonzero value means true. The index owns every
        /// translation unit parsed from it and should be disposed after them.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IndexHandle clang_createIndex(int excludeDeclarationFromPCH, int displayDiagnostics);

        /// <summary>
        /// The arguments follow the native order: the array comes before its count. Each count must
        /// equal the length of the array it describes, or native code reads past the end. With
        /// BestFitMapping off and no throw, characters that have no ANSI equivalent become '?'
        /// rather than look-alike letters.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = false)]
        internal static extern TranslationUnitHandle clang_parseTranslationUnit(
            IndexHandle index,
            string sourceFilename,
            string[] commandLineArgs,
            int numberOfCommandLineArgs,
            UnsavedFile[] unsavedFiles,
            uint numberOfUnsavedFiles,
            TranslationUnitFlags options);

        /// <summary>
        /// Unlike parsing, the native order here puts the unsaved-file count before the array, so
        /// swapping them would misread memory. A zero result means success. Pass the options from
        /// clang_defaultReparseOptions unless other flags are needed.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int clang_reparseTranslationUnit(
            TranslationUnitHandle translationUnit,
            uint numberOfUnsavedFiles,
            UnsavedFile[] unsavedFiles,
            ReparseFlags options);

        /// <summary>
        /// Returns the native file pointer for a file name that the translation unit knows, or a
        /// zero pointer when the file is not part of that unit.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = false)]
        internal static extern IntPtr clang_getFile(
            TranslationUnitHandle translationUnit,
            [MarshalAs(UnmanagedType.LPStr)] string fileName);

        /// <summary>
        /// The returned string is owned by the caller and must be released with clang_disposeString
        /// after its text is read.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getFileName(IntPtr file);

        /// <summary>
        /// Zero means the id was filled in. Two file pointers that yield the same id refer to the
        /// same file on disk.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int clang_getFileUniqueID(IntPtr file, out FileUniqueId id);

        /// <summary>
        /// Valid indices for clang_getDiagnostic run from 0 to this count minus one.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getNumDiagnostics(TranslationUnitHandle translationUnit);

        /// <summary>
        /// Only this method is public. It exposes diagnostic loading while keeping the raw import
        /// internal.
        /// </summary>
        public static DiagnosticSet LoadDiagnostics(string completeFilename, out LoadDiagnosticError error, out ClangString errorString)
        {
            // On failure the set is empty and error and errorString describe why. errorString
            // still has to be released with clang_disposeString.
            return clang_loadDiagnostics(completeFilename, out error, out errorString);
        }

        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern DiagnosticSet clang_loadDiagnostics(string completeFilename, out LoadDiagnosticError error, out ClangString errorString);

        /// <summary>
        /// The diagnostic returned here is released with clang_disposeDiagnostic, which takes the
        /// raw pointer.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Diagnostic clang_getDiagnostic(TranslationUnitHandle translationUnit, uint index);

        /// <summary>
        /// This returns a separate handle type from DiagnosticSet. In libclang the child set
        /// belongs to its parent diagnostic, so it is not freed with clang_disposeDiagnosticSet.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ChildDiagnosticSet clang_getChildDiagnostics(Diagnostic diagnostic);

        /// <summary>
        /// Gives the bound for clang_getDiagnosticInSet: indices 0 through count minus one.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getNumDiagnosticsInSet(DiagnosticSet diagnosticSet);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Diagnostic clang_getDiagnosticInSet(DiagnosticSet diagnosticSet, uint index);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern DiagnosticSeverity clang_getDiagnosticSeverity(Diagnostic diag);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getDiagnosticSpelling(Diagnostic diag);

        /// <summary>
        /// Usually called with the flags from clang_defaultDiagnosticDisplayOptions, and returns a
        /// caller-owned string.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_formatDiagnostic(Diagnostic diagnostic, DiagnosticDisplayOptionsFlags displayOptions);

        /// <summary>
        /// Ranges are then read with clang_getDiagnosticRange using indices from 0 to this count
        /// minus one.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getDiagnosticNumRanges(Diagnostic diag);

        /// <summary>
        /// Fix-its are then read with clang_getDiagnosticFixIt over the same zero-based range of
        /// indices.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getDiagnosticNumFixIts(Diagnostic diag);

        /// <summary>
        /// Returns the replacement text, and fills replacementRange with the span that text should
        /// replace. An empty replacement text means the range is deleted.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getDiagnosticFixIt(
            Diagnostic diagnostic,
            uint fixit,
            out SourceRange replacementRange);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceRange clang_getDiagnosticRange(Diagnostic diagnostic, uint range);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getDiagnosticLocation(Diagnostic diag);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern DiagnosticDisplayOptionsFlags clang_defaultDiagnosticDisplayOptions();

        /// <summary>
        /// The number returned here is the input to clang_getDiagnosticCategoryName.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getDiagnosticCategory(Diagnostic diagnostic);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getDiagnosticCategoryName(uint category);

        /// <summary>
        /// Returns the option that enables the warning and writes the option that disables it. For
        /// example, it might return -Wconversion and write -Wno-conversion. Both strings must be
        /// disposed.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getDiagnosticOption(Diagnostic diag, out ClangString disable);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ReparseFlags clang_defaultReparseOptions(TranslationUnitHandle translationUnit);

        /// <summary>
        /// Returns a pointer into memory owned by the ClangString. It must be copied into a managed
        /// string before clang_disposeString is called on that ClangString.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr clang_getCString(ClangString String);

        /// <summary>
        /// Line and column are 1-based. The file pointer comes from clang_getFile.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getLocation(TranslationUnitHandle translationUnit, IntPtr file, uint line, uint column);

        /// <summary>
        /// The offset is a zero-based byte offset into the file, not a character index.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getLocationForOffset(TranslationUnitHandle translationUnit, IntPtr file, uint offset);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getRangeStart(SourceRange range);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getRangeEnd(SourceRange range);

        /// <summary>
        /// The presumed location honors #line directives, so the file name and line may differ from
        /// the physical file. The file name string must be disposed.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_getPresumedLocation(
            SourceLocation location,
            out ClangString fileName,
            out uint line,
            out uint column);

        /// <summary>
        /// For a token produced by a macro, this reports where the macro was expanded rather than
        /// where the token was written.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_getExpansionLocation(
            SourceLocation location,
            out IntPtr file,
            out uint line,
            out uint column,
            out uint offset);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_getFileLocation(
            SourceLocation location,
            out IntPtr file,
            out uint line,
            out uint column,
            out uint offset);

        /// <summary>
        /// For a token produced by a macro, this reports where the token's text was written, which
        /// can be inside the macro definition.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_getSpellingLocation(
            SourceLocation location,
            out IntPtr file,
            out uint line,
            out uint column,
            out uint offset);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceRange clang_getRange(SourceLocation begin, SourceLocation end);

        /// <summary>
        /// The token array and its count must later be passed together to clang_disposeTokens with
        /// the same translation unit.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_tokenize(
            TranslationUnitHandle translationUnit,
            SourceRange range,
            out TokenArrayHandle tokens,
            out uint numberOfTokens);

        /// <summary>
        /// cursors must point to a caller-allocated buffer with room for numberOfTokens cursor
        /// structs. Native code fills one cursor per token.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_annotateTokens(
            TranslationUnitHandle translationUnit,
            TokenArrayHandle tokens,
            uint numberOfTokens,
            IntPtr cursors);

        /// <summary>
        /// This takes the raw token pointer, so the count must match the one that clang_tokenize
        /// reported.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeTokens(
            TranslationUnitHandle translationUnit,
            IntPtr tokens,
            uint numberOfTokens);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern TokenKind clang_getTokenKind(NativeToken token);

        /// <summary>
        /// The extent can be fed to the location functions above to turn a token into a file, line
        /// and column.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceRange clang_getTokenExtent(TranslationUnitHandle translationUnit, NativeToken token);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getTokenSpelling(TranslationUnitHandle translationUnit, NativeToken token);

        /// <summary>
        /// When no entity covers the location, the result equals clang_getNullCursor under
        /// clang_equalCursors.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getCursor(TranslationUnitHandle translationUnit, SourceLocation location);

        /// <summary>
        /// The root cursor for the whole file. Pass it to clang_visitChildren to walk every
        /// top-level declaration.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getTranslationUnitCursor(TranslationUnitHandle translationUnit);

        /// <summary>
        /// Cursors are structs without a usable null reference, so this value is the comparison
        /// target for checking whether a lookup failed.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getNullCursor();

        /// <summary>
        /// Determine whether two cursors are equal
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_equalCursors(CxCursor c1, CxCursor c2);

        /// <summary>
        /// Retrieve the kind of entity that a cursor refers to
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CursorKind clang_getCursorKind(CxCursor cursor);

        /// <summary>
        /// Returns the type of a cursor.
        /// Returns a type with the kind TypeKind.Invalid if the cursor does not support type queries.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxType clang_getCursorType(CxCursor cursor);

        /// <summary>
        /// Determine whether the given cursor represents a reference
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_isReference(CxCursor cursor);

        /// <summary>
        /// Retrieve the semantic parent of the given cursor.
        /// The semantic parent of a cursor is the cursor that semantically contains the given cursor.
        /// For many declarations, the lexical and semantic parents are equivalent (the lexical parent is returned by clang_getCursorLexicalParent()).
        /// They diverge when declarations or definitions are provided out-of-line.
        /// For example, given the following definition of a class method:
        /// class X { void f(); };
        /// void X::f() { }
        /// There is one parent (in the lexical sense) which is the translation unit, but X is the semantic parent for the definition of f.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getCursorSemanticParent(CxCursor cursor);

        /// <summary>
        /// Retrieve the Cursor referenced by the given cursor.
        /// Returns NullCursor if the cursor does not include a reference
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getCursorReferenced(CxCursor cursor);

        /// <summary>
        /// All redeclarations of one entity share a canonical cursor. For example, a function's
        /// prototype and its definition map to the same result, which makes the result usable as a
        /// key.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getCanonicalCursor(CxCursor cursor);

        /// <summary>
        /// Retrieve the spelling of a given cursor
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getCursorSpelling(CxCursor cursor);

        /// <summary>
        /// Retrieve the cursor describing the definition of the entity the given cursor refers to
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getCursorDefinition(CxCursor cursor);

        /// <summary>
        /// Tells, for instance, whether a function declared static has internal linkage or is
        /// visible to other translation units.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern LinkageKind clang_getCursorLinkage(CxCursor cursor);

        /// <summary>
        /// Retrieve the physical extent of the source construct referenced by a given cursor
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceRange clang_getCursorExtent(CxCursor cursor);

        /// <summary>
        /// Retrieve the range of a piece of the spelling name of a given cursor
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceRange clang_Cursor_getSpellingNameRange(
            CxCursor cursor,
            uint pieceIndex,
            uint options);

        /// <summary>
        /// Retrieve the physical location of the source constructor referenced by a given cursor
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern SourceLocation clang_getCursorLocation(CxCursor cursor);

        /// <summary>
        /// Retrieve the TranslationUnit that a cursor originated from
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern TranslationUnitHandleReference clang_Cursor_getTranslationUnit(CxCursor cursor);

        /// <summary>
        /// Nonzero means true. A null cursor's kind reports as invalid.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_isInvalid(CursorKind kind);

        /// <summary>
        /// Nonzero marks kinds such as function, variable, struct or typedef declarations.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_isDeclaration(CursorKind kind);

        /// <summary>
        /// Returns nonzero only when the visitor stopped the walk early. clientData is handed
        /// unchanged to every visitor call, which lets managed state ride along.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_visitChildren(CxCursor parent, CursorVisitorInternal visitor, IntPtr clientData);

        /// <summary>
        /// Line and column are 1-based and name the position where completion is requested. The
        /// result must be released with clang_disposeCodeCompleteResults.
        /// </summary>
        [DllImport(LibClangDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = false)]
        internal static extern CodeCompleteResultsHandle clang_codeCompleteAt(
            TranslationUnitHandle translationUnit,
            string completeFilename,
            uint completeLine,
            uint completeColumn,
            UnsavedFile[] unsavedFiles,
            uint numberOfUnsavedFiles,
            CodeCompleteFlags options);

        /// <summary>
        /// The completion string pointer comes from the results. Its chunks are indexed from 0 to
        /// this count minus one.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint clang_getNumCompletionChunks(IntPtr completionString);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CompletionChunkKind clang_getCompletionChunkKind(IntPtr completionString, uint chunkNumber);

        /// <summary>
        /// Combined with the chunk kind, this separates typed text from placeholders and
        /// punctuation when a completion item is built.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getCompletionChunkText(IntPtr completionString, uint chunkNumber);

        /// <summary>
        /// Every ClangString obtained from the imports above must be passed here exactly once,
        /// after its text has been copied.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeString(ClangString String);

        /// <summary>
        /// These release functions take raw pointers, so a pointer must not be used or released
        /// again once it has been passed here.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeDiagnostic(IntPtr index);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeDiagnosticSet(IntPtr index);

        /// <summary>
        /// Dispose the translation unit before the index that created it, and only after all tokens
        /// and completion results from it are released.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeTranslationUnit(IntPtr index);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeIndex(IntPtr index);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_disposeCodeCompleteResults(IntPtr results);

        /// <summary>
        /// clientData reaches the visitor unchanged, which carries the caller's managed state
        /// through the native walk.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int clang_getGenericDeclAttributes(CxCursor cursor, AttributeVisitor visitor, IntPtr clientData);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int clang_getGenericTypeDeclAttributes(CxCursor cursor, TypeAttributeVisitor visitor, IntPtr clientData);

        /// <summary>
        /// Returns -1 when the type is not a function type. Check for this before casting to the
        /// uint index of clang_getArgType, because -1 cast to uint becomes 4294967295.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int clang_getNumArgTypes(CxType type);

        /// <summary>
        /// Indices run from 0 to the count from clang_getNumArgTypes minus one.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxType clang_getArgType(CxType type, uint index);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxType clang_getResultType(CxType type);

        /// <summary>
        /// Strips typedefs down to the underlying type. For example, after typedef int myint;, the
        /// canonical type of myint is int.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxType clang_getCanonicalType(CxType type);

        /// <summary>
        /// For int* this yields int. For a type that is not a pointer, the result has an invalid
        /// kind.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxType clang_getPointeeType(CxType type);

        /// <summary>
        /// Gives the declaring cursor of a named type such as a struct or typedef, which can be
        /// followed back into the source.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern CxCursor clang_getTypeDeclaration(CxType type);

        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ClangString clang_getTypeKindSpelling(TypeKind typeKind);

        /// <summary>
        /// The visitor is called for each file that the translation unit includes. The array length
        /// reflects how deeply that file is nested in includes.
        /// </summary>
        [DllImport(LibClangDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void clang_getInclusions(TranslationUnitHandle translationUnit, InclusionVisitorInternal visitor, IntPtr clientData);
    }
}
