using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// A wrapper for translation units in libclang (which is a native library).
    /// </summary>
    public class LibClangTranslationUnit : Disposable
    {
        // we need constant file names so we keep include paths constant across multiple
        // translation units for caching reasons
        private const string TempSourceFileName = "__tempSourceFile";
        /// <summary>
        /// Incremented with Interlocked so that concurrent constructions never share a temp file
        /// name.
        /// </summary>
        private static long _uniqueNumberToAppendToFileName = 0L;

        // the following parsing locks are needed because of multithreading issues in LibClang
        // see: http://lists.cs.uiuc.edu/pipermail/cfe-commits/Week-of-Mon-20130909/087327.html
        private static object _parseLock = new object();
        /// <summary>
        /// Kept for the object's lifetime because FileIsUnsaved and CodeCompleteAt read it after
        /// parsing.
        /// </summary>
        private readonly UnsavedFile[] _unsavedFiles;
        
        /// <summary>
        /// Bundles the managed visitor with its data so that a single GCHandle can carry both
        /// through libclang's clientData pointer.
        /// </summary>
        private class VisitorData
        {
            public VisitorData(object clientData, InclusionVisitor visitor)
            {
                ClientData = clientData;
                Visitor = visitor;
            }

            public object ClientData { get; private set; }
            public InclusionVisitor Visitor { get; private set; }
        }

        /// <summary>
        /// Initializes a new instance of the LibClangTranslationUnit class
        /// </summary>
        /// <param name="sourceCode">The source code (i.e. what will become the translation unit) to parse.</param>
        /// <param name="parseOptions">The information required to create a translation unit (i.e. compiler options)</param>
        /// <param name="storagePath">Optional path to save the source code to and use as the storage path of the translation unit</param>
        /// <param name="inSync">Whether or not the source code is already saved at the specified storage path (determines if a temp file needs to be created)</param>
        public LibClangTranslationUnit(string sourceCode, IParseOptions parseOptions, string storagePath, bool inSync)
            : this(sourceCode, parseOptions, storagePath, inSync, Enumerable.Empty<Tuple<string, string>>())
        {
        }

        /// <summary>
        /// Keyed by libclang file pointer. It is a plain Dictionary with no locking, so calls to
        /// FileIsUnsaved on one instance must not overlap.
        /// </summary>
        private readonly Dictionary<IntPtr, bool> _unsavedFileLookupCache = new Dictionary<IntPtr, bool>();

        /// <summary>
        /// Initializes a new instance of the LibClangTranslationUnit class
        /// </summary>
        /// <param name="sourceCode">The source code (i.e. what will become the translation unit) to parse.</param>
        /// <param name="parseOptions">The information required to create a translation unit (i.e. compiler options)</param>
        /// <param name="storagePath">Optional path to save the source code to and use as the storage path of the translation unit</param>
        /// <param name="inSync">Whether or not the source code is already saved at the specified storage path (determines if a temp file needs to be created)</param>
        /// <param name="unsavedFileRecords">A collection of tuples of file name and file contents.</param>
        public LibClangTranslationUnit(string sourceCode, IParseOptions parseOptions, string storagePath, bool inSync, IEnumerable<Tuple<string, string>> unsavedFileRecords)
        {
            var unsavedFiles = new List<UnsavedFile>();
            // With no storage path the name is built from the temp dir, a fixed prefix, this
            // object's hash, the process id and the counter, e.g.
            // "<temp>__tempSourceFile_1234_5678_1.c". This constructor writes nothing to that
            // path; the source reaches libclang only as an unsaved file.
            FilePath = storagePath ?? string.Format(CultureInfo.InvariantCulture, "{0}{1}_{2}_{3}_{4}.c", LongPath.GetTempPath(), TempSourceFileName, RuntimeHelpers.GetHashCode(this), Process.GetCurrentProcess().Id, Interlocked.Increment(ref _uniqueNumberToAppendToFileName));
            // if this was not saved to disk or it is out of sync with its disk image, then we need to create a temp file;
            // we also need to maintain the original file name for the translation unit so that include paths
            // continue to work properly
            if (storagePath == null || !inSync)
            {
                // this is the file that will get parsed;
                // newly created TU's need to contain the unsaved file
                unsavedFiles.Add(GetUnsavedFile(FilePath, sourceCode));
            }

            // Extra records are passed through even when the main file is parsed from disk.
            unsavedFiles.AddRange(unsavedFileRecords.Select(file => GetUnsavedFile(file.Item1, file.Item2)));

            // Stored as an array because the native parse call takes a pointer and a count.
            _unsavedFiles = unsavedFiles.ToArray();
            // build the command line to parse
            var commandLine = GetCommandLineArgs(parseOptions);

            // create the translation unit
            lock (_parseLock)
            {
                // Parsing is serialized across all instances by the static lock.
                TUHandle = NativeMethods.clang_parseTranslationUnit(
                        NativeMethods.clang_createIndex(0, 0), // create index
                        FilePath, // the name of the file to parse
                        commandLine, // the command line arguments to pass to libclang
                        commandLine.Length, // length of commandLine in entries
                        _unsavedFiles, // unsaved files
                        (uint)_unsavedFiles.Length, // length of the number of unsaved files
                        TranslationUnitFlags.TranslationUnit_DetailedPreprocessingRecord);
            }

            // assert that we got something from libclang
            Log.Assert(255896815, TUHandle != null && !TUHandle.IsInvalid, "TU could not be created");

            // call the libclang function to fill in the file
            File = NativeMethods.clang_getFile(TUHandle, FilePath);
        }

        private TranslationUnitHandle TUHandle { get; set; }

        /// <summary>
        /// Gets whether or not the translation unit is valid.
        /// </summary>
        public bool IsValid { get { return TUHandle != null && !TUHandle.IsInvalid; } }

        /// <summary>
        /// Gets the path of the file used to store this translation unit.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Gets the clang file descriptor for this translation unit.
        /// </summary>
        public IntPtr File { get; private set; }

        /// <summary>
        /// Encoding.ASCII turns every non-ASCII character into '?', so after the round trip the
        /// character count equals the byte count given as Length. Null contents become an empty
        /// file.
        /// </summary>
        private UnsavedFile GetUnsavedFile(string filePath, string fileContents)
        {
            // unsaved files in libclang need to have ascii contents
            var asciiFileContents = Encoding.ASCII.GetBytes(fileContents ?? string.Empty);
            var fileContentsString = Encoding.ASCII.GetString(asciiFileContents);
            return new UnsavedFile
            {
                Contents = fileContentsString,
                Filename = filePath,
                Length = (uint)fileContentsString.Length
            };
        }

        /// <summary>
        /// The array is sized up front: 1, plus 2 per include dir, plus 1 per define, plus 1 per
        /// option. For example, 2 dirs, 1 define and no options give 6 slots. Each collection is
        /// enumerated twice and must yield the same items both times.
        /// </summary>
        private string[] GetCommandLineArgs(IParseOptions buildOptions)
        {
            var argsList = new string[1 + // first arg!
                            buildOptions.IncludeDirectories.Count() * 2 +
                            buildOptions.UsersIncludeDirectories.Count() * 2 +
                            buildOptions.CompilerDefines.Count() +
                            buildOptions.UsersCompilerDefinitions.Count() +
                            buildOptions.ParseOptions.Count()];
            // Need to add -Qunused-arguments so that libclang does not choke as if we pass 
            // an argument that is never passed to a part of our library.
            // Ex: We pass -std=c11 when parsing .cpp or .h files. libclang will error
            // because it is not used in the .cpp file, despite the fact that we explicitly 
            // tell it to treat this as a C file using -x c.
            var argPosition = 0;
            // Must stay first; the size formula reserves exactly one leading slot for it.
            argsList[argPosition++] = "-Qunused-arguments";

            // set all the arguments to libclang
            foreach (var includeDir in buildOptions.IncludeDirectories)
            {
                argsList[argPosition++] = "-I";
                argsList[argPosition++] = includeDir;
            }
            foreach (var userIncludeDir in buildOptions.UsersIncludeDirectories)
            {
                argsList[argPosition++] = "-I";
                argsList[argPosition++] = userIncludeDir;
            }
            foreach (var compilerDefinition in buildOptions.CompilerDefines)
            {
                argsList[argPosition++] = "-D" + compilerDefinition;
            }
            foreach (var userCompilerDefinition in buildOptions.UsersCompilerDefinitions)
            {
                argsList[argPosition++] = "-D" + userCompilerDefinition;
            }
            foreach (var parseOption in buildOptions.ParseOptions)
            {
                argsList[argPosition++] = parseOption;
            }

            return argsList;
        }

        /// <summary>
        /// Tokenizes the zero-width range at the location and uses only the first token; returns
        /// TextOffsetRange.Invalid when there is none.
        /// </summary>
        private ITextOffsetRange GetTokenRangeFromLocation(SourceLocation location)
        {
            var sourceRange = NativeMethods.clang_getRange(location, location);
            TokenArrayHandle tokensArray;
            uint numTokens;
            NativeMethods.clang_tokenize(TUHandle, sourceRange, out tokensArray, out numTokens);
            // Count and owning TU are set before the using block so that disposal can release the
            // tokens.
            tokensArray.NumberOfElements = numTokens;
            tokensArray.TranslationUnit = TUHandle;
            using (tokensArray)
            {
                // numTokens is unsigned, so this is true only when it is zero.
                if (numTokens <= 0)
                    return TextOffsetRange.Invalid;

                var tokenRange = NativeMethods.clang_getTokenExtent(TUHandle, tokensArray.ElementAt(0)).GetTextLocationRange();
                return tokenRange.OffsetRange;
            }
        }

        private string GetTokenFromLocation(SourceLocation location)
        {
            var sourceRange = NativeMethods.clang_getRange(location, location);
            TokenArrayHandle tokensArray;
            uint numTokens;
            NativeMethods.clang_tokenize(TUHandle, sourceRange, out tokensArray, out numTokens);
            tokensArray.NumberOfElements = numTokens;
            tokensArray.TranslationUnit = TUHandle;
            using (tokensArray)
            {
                if (numTokens <= 0)
                    return null;

                string tokenString = null;
                using (var clangTokenString = new StringHandle(NativeMethods.clang_getTokenSpelling(TUHandle, tokensArray.ElementAt(0))))
                {
                    tokenString = Marshal.PtrToStringAnsi(NativeMethods.clang_getCString(clangTokenString.TheString));
                }

                return tokenString;
            }
        }

        private SourceLocation FromEditorToClangOffset(ref int offset)
        {
            return AdjustForLineEndingDifference(ref offset, File, false);
        }

        private SourceLocation AdjustForLineEndingDifference(ref int offset, IntPtr file, bool toEditor)
        {
            // For whatever reason we get files back from libclang with LF line endings (instead
            // of the CR-LFs seen in saved files) when using unsaved translation units. Because
            // of this, our offset may or may not be accurate, so we need to find the offset
            // location by line and then add the line number as an augmentation to the offset.
            var isSavedFile = !FileIsUnsaved(file);

            // Get the location of the token
            var tokenLocation = NativeMethods.clang_getLocationForOffset(TUHandle, file, (uint) offset);
            IntPtr foundFile;
            uint line, column, accurateOffset;

            // editor is not in the saved file, so no more work is required
            if (isSavedFile)
            {
                // With toEditor the adjustment is negative, so the loop condition fails after one
                // pass.
                var previousAdjustment = 0;
                var actualAdjustment = 0;
                do
                {
                    previousAdjustment = actualAdjustment;

                    // Get back the line number where the identifier is
                    NativeMethods.clang_getExpansionLocation(tokenLocation, out foundFile, out line, out column, out accurateOffset);

                    Log.Assert(2403295677, foundFile == file, "I think this should always give us location information in the context of the original file.");

                    // Normalize the offset position
                    actualAdjustment = (int) (toEditor ? (uint) -(line - 1) : line - 1);
                    // Re-queries only when the line count changed, since the new offset may have
                    // crossed into another line.
                    if (actualAdjustment != previousAdjustment)
                    {
                        tokenLocation = NativeMethods.clang_getLocationForOffset (TUHandle, file, (uint) (offset + actualAdjustment));
                    }

                // Keep iterating until our location numbers do not change. This is not guaranteed to work, just in practice (gave best performance from tests)
                } while (actualAdjustment > previousAdjustment);

                // Adjust for the accurate offset
                offset += actualAdjustment;
            }

            return tokenLocation;
        }

        /// <summary>
        /// The cache is checked before the null-pointer test, and the null result itself is never
        /// cached.
        /// </summary>
        private bool FileIsUnsaved(IntPtr file)
        {
            bool isUnsaved;
            if (_unsavedFileLookupCache.TryGetValue(file, out isUnsaved))
            {
                return isUnsaved;
            }
            if (file == IntPtr.Zero) return false;

            var fileName = LibClangUtilities.GetClangString(NativeMethods.clang_getFileName, file);
            // File names match case-insensitively against the unsaved file list.
            isUnsaved = _unsavedFiles.Any(uf => string.Equals(uf.Filename, fileName, StringComparison.OrdinalIgnoreCase));

            _unsavedFileLookupCache.Add(file, isUnsaved);
            return isUnsaved;
        }

        /// <summary>
        /// Determines the offset needed to adjust for when a line in
        /// a file is contained within a saved file (CRLF/LF) versus a 
        /// unsaved file (CRLF).
        /// </summary>
        /// <param name="lineOfOffset"></param>
        /// <param name="fileOfOffset"></param>
        /// <returns>The adjustment.</returns>
        public int LineEndingAdjustment(uint lineOfOffset, IntPtr fileOfOffset)
        {
            if (FileIsUnsaved(fileOfOffset))
                return 0;
            return -((int)lineOfOffset - 1);
        }

        /// <summary>
        /// Traverse the include tree.
        /// </summary>
        /// <param name="visitor">The visitor that does something at each inclusion point.</param>
        /// <param name="visitorData">Data passed to the visitor at each inclusion point.</param>
        public void TraverseIncludeTree(InclusionVisitor visitor, object visitorData)
        {
            var wrapper = new VisitorData(visitorData, visitor);
            // The handle keeps the wrapper alive and lets native code carry it as an IntPtr. It is
            // valid only until Free below, so the visitor must not be called after
            // clang_getInclusions returns.
            var handle = GCHandle.Alloc(wrapper);
            try
            {
                NativeMethods.clang_getInclusions(TUHandle, InternalVisitor, (IntPtr)handle);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Static, so no instance is captured; all state comes back through the GCHandle in
        /// clientData.
        /// </summary>
        private static void InternalVisitor(IntPtr includedFile, SourceLocation[] inclusionStack, uint stackLength, IntPtr clientData)
        {
            var handle = (GCHandle)clientData;
            var visitData = (VisitorData)handle.Target;
            visitData.Visitor(includedFile, inclusionStack, visitData.ClientData);
        }

        /// <summary>
        /// Get the diagnostics from the include tree.
        /// </summary>
        /// <returns>An enumerable of the diagnostics.</returns>
        public IEnumerable<Diagnostic> GetDiagnostics()
        {
            // This is a lazy iterator, so the TU is queried only while the sequence is enumerated
            // and must not be disposed before that ends.
            var numberOfDiagnostics = NativeMethods.clang_getNumDiagnostics(TUHandle);
            for (var diagnosticNumber = 0u; diagnosticNumber < numberOfDiagnostics; ++diagnosticNumber)
            {
                yield return NativeMethods.clang_getDiagnostic(TUHandle, diagnosticNumber);
            }
        }

        /// <summary>
        /// Gets the cursor at the location in the saved source file.
        /// </summary>
        /// <param name="offset">The source location in the file.</param>
        /// <returns>A cursor object corresponding to the specified location.</returns>
        public Cursor GetCursorAt (int offset)
        {
            return new Cursor(NativeMethods.clang_getCursor(TUHandle, FromEditorToClangOffset (ref offset)), this);
        }

        /// <summary>
        /// Gets the base cursor for this translation unit.
        /// </summary>
        /// <returns>A cursor object corresponding to this translation unit.</returns>
        public Cursor GetBaseCursor()
        {
            return new Cursor(NativeMethods.clang_getTranslationUnitCursor(TUHandle), this);
        }

        /// <summary>
        /// Finds the extent of the token at the specified line and column and 
        /// returns the start and stop offset of that token.
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="column">Column</param>
        /// <returns>ITextOffsetRange</returns>
        public ITextOffsetRange GetTokenExtentAt(int line, int column)
        {
            var file = NativeMethods.clang_getFile(TUHandle, FilePath);
            // libclang lines and columns are 1-based.
            var sourceLocation = NativeMethods.clang_getLocation(TUHandle, file, (uint)line, (uint)column);
            return GetTokenRangeFromLocation(sourceLocation);
        }

        /// <summary>
        /// Finds the extent of the token at the specified offset and returns the start and stop offset 
        /// of that token 
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <returns>ITextOffsetRange</returns>
        public ITextOffsetRange GetTokenExtentAtOffset(int offset)
        {
            return GetTokenRangeFromLocation(FromEditorToClangOffset(ref offset));
        }

        /// <summary>
        /// Gets the spelling of the token at the specified offset.
        /// </summary>
        /// <param name="offset">The location in the unprocessed editor.</param>
        /// <returns>The text of the token at the offset, or null if there is none.</returns>
        public string GetTokenAtOffset(int offset)
        {
            return GetTokenFromLocation(FromEditorToClangOffset(ref offset));
        }

        /// <summary>
        /// Gets the token at the specified offset.
        /// </summary>
        /// <param name="offset">The location in the unprocessed editor.</param>
        /// <param name="rangeStart">The start range to search within.</param>
        /// <param name="rangeEnd">The end range to search within.</param>
        /// <returns>The token kind of the token at the location.</returns>
        public TokenKind GetTokenKindAtOffset(int offset, int rangeStart, int rangeEnd)
        {
            // Requires rangeStart <= offset <= rangeEnd in editor offsets.
            if (rangeStart > offset) throw new ArgumentOutOfRangeException("rangeStart");
            if (rangeEnd < rangeStart || rangeEnd < offset) throw new ArgumentOutOfRangeException("rangeEnd");

            // Only the adjusted integer is needed, to compare against clang offsets below; the
            // returned location is dropped.
            FromEditorToClangOffset(ref offset);
            var rangeStartLoc = FromEditorToClangOffset(ref rangeStart);
            var rangeEndLoc = FromEditorToClangOffset(ref rangeEnd);

            var sourceRange = NativeMethods.clang_getRange(rangeStartLoc, rangeEndLoc);
            TokenArrayHandle tokensArray;
            uint numTokens;
            NativeMethods.clang_tokenize(TUHandle, sourceRange, out tokensArray, out numTokens);
            tokensArray.NumberOfElements = numTokens;
            tokensArray.TranslationUnit = TUHandle;
            using (tokensArray)
            {
                foreach (var token in tokensArray)
                {
                    var tokenExtent = NativeMethods.clang_getTokenExtent(TUHandle, token);
                    var tokenRangeStart = NativeMethods.clang_getRangeStart(tokenExtent);
                    var tokenRangeEnd = NativeMethods.clang_getRangeEnd(tokenExtent);
                    IntPtr colFile;
                    uint lineHolder, colHolder, tokenStartOffset, tokenEndOffset;
                    NativeMethods.clang_getExpansionLocation(tokenRangeStart, out colFile, out lineHolder, out colHolder, out tokenStartOffset);
                    NativeMethods.clang_getExpansionLocation(tokenRangeEnd, out colFile, out lineHolder, out colHolder, out tokenEndOffset);
                    // The range is half-open, so an offset at a token's end belongs to the next
                    // token. An offset between tokens, such as on whitespace, falls through to the
                    // throw.
                    if (offset >= tokenStartOffset && offset < tokenEndOffset)
                        return NativeMethods.clang_getTokenKind(token);
                }
            }
            throw new ArgumentOutOfRangeException("offset");
        }

        /// <summary>
        /// Code completes at the given line in the source file.
        /// </summary>
        /// <param name="position">The position at the specified line.</param>
        /// <param name="code">The source code to provide auto-completion within.</param>
        /// <returns>An enuerable of clang completion results available at the point of completion.</returns>
        public IEnumerable<ClangCompletionResult> CodeCompleteAt(TextPosition position, string code)
        {
            // unsaved files in libclang need to have ascii contents
            var asciiFileContents = Encoding.ASCII.GetBytes(code ?? string.Empty);
            var fileContentsString = Encoding.ASCII.GetString(asciiFileContents);

            // setup the unsaved files list for the clang_codeComplete function
            var unsavedFiles = new UnsavedFile[_unsavedFiles.Length];
            int i = 0;
            foreach (var unsavedFile in _unsavedFiles)
            {
                // The main file's entry gets the current code and the rest are copied. A main file
                // parsed from disk has no entry, so code is not passed in that case.
                if (string.Equals(unsavedFile.Filename, FilePath, StringComparison.OrdinalIgnoreCase))
                {
                    unsavedFiles[i].Contents = fileContentsString;
                    unsavedFiles[i].Length = (uint) fileContentsString.Length;
                    unsavedFiles[i].Filename = FilePath;
                }
                else
                {
                    unsavedFiles[i] = _unsavedFiles[i];
                }
                i++;
            }


            // take the results we have and set them up for ieev
            using (var resultsHandle = NativeMethods.clang_codeCompleteAt(TUHandle, FilePath, (uint)position.DisplayLine, (uint)position.DisplayColumn, unsavedFiles, (uint)unsavedFiles.Length,
                CodeCompleteFlags.CodeComplete_IncludeMacros | CodeCompleteFlags.CodeComplete_IncludeCodePatterns))
            {
                // this can happen if we are beyond the ends of the file we're typing in
                // or if we do bad stuff with the input to codecomplete at.
                if (resultsHandle == null) yield break;

                // create a map for each identifier in our hash set that is overloaded
                var overloadedIdentifiers = new[] { "__PRETTY_FUNCTION__", "typeof", "include", "include_next", "define", "line" };
                // Parallel to overloadedIdentifiers by index, and reset on every call.
                var foundOverload = new bool[overloadedIdentifiers.Length];

                // transform the complete code results
                resultsHandle.InitializeCompletionResults();
                foreach (var result in resultsHandle)
                {
                    // We want all the typed text IN ORDER for typed text chunks. Clang doesn't support overloading, so we need to manually handle smushing.
                    var typedTextAccumulator = new StringBuilder();
                    // Collects every chunk and puts a space before each typed-text chunk except at
                    // the start: "int", "foo", "(" gives typed text "foo" and get text "int foo(".
                    var getTextAccumulator = new StringBuilder();

                    var hasTypedText = false;
                    var numTextChunks = NativeMethods.clang_getNumCompletionChunks(result.CompletionString);
                    for (uint j = 0; j < numTextChunks; ++j)
                    {
                        var kind = NativeMethods.clang_getCompletionChunkKind(result.CompletionString, j);
                        using (var chunkText = new StringHandle(NativeMethods.clang_getCompletionChunkText(result.CompletionString, j)))
                        {
                            var chunkTextStr = Marshal.PtrToStringAnsi(NativeMethods.clang_getCString(chunkText.TheString));
                            if (kind == CompletionChunkKind.CompletionChunk_TypedText)
                            {
                                typedTextAccumulator.Append(chunkTextStr);
                                if (getTextAccumulator.Length > 0) getTextAccumulator.Append(' ');
                                hasTypedText = true;
                            }
                            getTextAccumulator.Append(chunkTextStr);
                        }
                    }

                    // Results without any typed-text chunk are dropped.
                    if (hasTypedText)
                    {
                        var finalTypedText = typedTextAccumulator.ToString();
                        var finalGetText = getTextAccumulator.ToString();

                        // clang actually provides several results for some, but not all, special functions; we 'exhaust'
                        // the overloaded identifiers similar to how libclang assigns priorities so that it does not flood us with
                        // identical completion results
                        var ignoreOverload = false;
                        var mapIndex = 0;
                        foreach (var overloadedId in overloadedIdentifiers)
                        {
                            if (finalTypedText == overloadedId)
                            {
                                // Only the first result for each listed identifier is yielded;
                                // later ones with the same typed text are skipped.
                                if (foundOverload[mapIndex])
                                {
                                    ignoreOverload = true;
                                    break;
                                }
                                foundOverload[mapIndex] = true;
                                break;
                            }
                            ++mapIndex;
                        }
                        if (!ignoreOverload)
                        {
                            yield return new ClangCompletionResult(result.CursorKind, finalTypedText, finalGetText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up the translation unit handles.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Closing the handle releases the native translation unit; any Cursor made from it
            // must not be used afterwards.
            if (TUHandle != null) TUHandle.Close();
            base.DisposeManagedResources();
        }
    }
}
