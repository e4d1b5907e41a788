using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class is meant to be used within the context of a Translation Unit, and represents a full CxCursor
    /// object under the hood.
    /// </summary>
    public struct CxCursor
    {
        /// <summary>
        /// The kind comes first, then an integer, and the pointers after it. Field order and types set the marshalled
        /// layout, so reordering changes what native code reads.
        /// </summary>
        public CursorKind Kind;
        public int Xdata;
        public IntPtr Data1;
        public IntPtr Data2;
        /// <summary>
        /// The three data pointers are opaque to this code and only mean something to libclang
        /// functions that take the cursor back.
        /// </summary>
        public IntPtr Data3;
    }


    /// <summary>
    /// This enumeration tells the severity of an error produced by a translation unit.
    /// </summary>
    public enum ClangErrorLevel
    {
        /// <summary>
        /// An error that prevent translation, like a compile error.
        /// </summary>
        Error,
        /// <summary>
        /// A warning that doesn't necessarily prevent translation, but for which there are no available fixes.
        /// </summary>
        Warning,
        /// <summary>
        /// Information for the user or developer, about an interesting but not prohibited piece of code. Ideally you would get many of these.
        /// </summary>
        Message,
    }

    /// <summary>
    /// These are the flags that control deletion of this structure and other places it may be used.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Just mirroring what LibClang does.")]
    internal enum DiagnosticDisplayOptionsFlags : uint
    {
        /// <summary>
        /// Display the source-location information where the
        /// diagnostic was located.
        /// 
        /// When set, diagnostics will be prefixed by the file, line, and
        /// (optionally) column to which the diagnostic refers. For example,
        /// 
        /// test.c:28: warning: extra tokens at end of #endif directive
        /// 
        /// This option corresponds to the clang flag \c -fno-show-source-location.
        /// </summary>
        Diagnostic_DisplaySourceLocation = 0x01,

        /// <summary>
        /// If displaying the source-location information of the
        /// diagnostic, also include the column number.
        /// 
        /// This option corresponds to the clang flag \c -fshow-column.
        /// </summary>
        Diagnostic_DisplayColumn = 0x02,
        /// <summary>
        /// If displaying the source-location information of the
        /// diagnostic, also include information about source ranges in a
        /// machine-parsable format.
        /// 
        /// This option corresponds to the clang flag
        /// \c -fdiagnostics-print-source-range-info.
        /// </summary>
        Diagnostic_DisplaySourceRanges = 0x04,
        /// <summary>
        /// Display the option name associated with this diagnostic, if any.
        /// 
        /// The option name displayed (e.g., -Wconversion) will be placed in brackets
        /// after the diagnostic text. This option corresponds to the clang flag
        /// \c -fdiagnostics-show-option.
        /// </summary>
        Diagnostic_DisplayOption = 0x08,
        /// <summary>
        /// Display the category number associated with this diagnostic, if any.
        /// 
        /// The category number is displayed within brackets after the diagnostic text.
        /// This option corresponds to the clang flag
        /// \c -fdiagnostics-show-category=id.
        /// </summary>
        Diagnostic_DisplayCategoryId = 0x10,
        /// <summary>
        /// Display the category name associated with this diagnostic, if any.
        /// 
        /// The category name is displayed within brackets after the diagnostic text.
        /// This option corresponds to the clang flag
        /// \c -fdiagnostics-show-category=name.
        /// </summary>
        Diagnostic_DisplayCategoryName = 0x20,
    }

    /// <summary>
    /// This enumeration determines whether to load the file "Options" for this
    /// given translation unit.
    /// </summary>
    [Flags]
    internal enum TranslationUnitFlags : uint
    {
        /// <summary>
        /// Used to indicate that no special translation unit either does not
        /// need to be treated specially, or that clang cannot determine its status.
        /// </summary>
        TranslationUnit_None = 0x0,

        /// <summary>
        /// Used to indicate that the parser should construct a "detailed"
        /// preprocessing record, including all macro definitions and
        /// instantiations. Constructing such a preprocessing record increases
        /// the cost of parsing the translation unit and may still fail if the
        /// file can't be opened, so by default this flag is not set.
        /// </summary>
        TranslationUnit_DetailedPreprocessingRecord = 0x01,
        /// <summary>
        /// Used to indicate that the translation unit is
        /// incomplete. 
        /// 
        /// When a complete translation unit is needed, parsing continues
        /// until the end of the source file is reached; however, when
        /// parsing an incomplete translation unit, parsing stops as soon
        /// as the code necessary to build the AST of the requested code
        /// has been parsed. For example, code completion typically occurs
        /// in an incomplete translation unit, and the code that starts
        /// at the completion point only needs to be partially parsed.
        /// </summary>
        TranslationUnit_Incomplete = 0x02,

        /// <summary>
        /// Used to indicate that the translation unit should be built with an
        /// implicit precompiled header for the preamble.
        /// 
        /// An implicit precompiled header is used as an optimization when a
        /// particular translation unit is likely to be reparsed many times.  When enabled,
        /// the preamble (that is, the portion of the source file before
        /// the declaration of the main file) is built as a precompiled
        /// header and cached, typically in a temporary location. The new
        /// precompiled header will be used on subsequent parses if the
        /// preamble of the translation unit has not changed.
        /// </summary>
        TranslationUnit_PrecompiledPreamble = 0x04,
        /// <summary>
        /// Used to indicate that the translation unit should cache some
        /// code-completion results with each reparse of the source file.
        /// 
        /// Under normal circumstances, the results of code
        /// completion are not cached, but can be extremely expensive to compute
        /// (for example, finding all of the unqualified names within scope).
        /// Due to this expense, a completion query against an unchanged source
        /// file may be answered more quickly with this flag enabled.
        /// </summary>
        TranslationUnit_CacheCompletionResults = 0x08,
        /// <summary>
        /// This corresponds to the 
        /// CXTranslationUnit_CreatePreambleOnFirstParse enum value.
        /// </summary>
        TranslationUnit_XPrecompiledPreamble = 0x100,
        /// <summary>
        /// Deprecated.
        /// </summary>
        TranslationUnit_XChainedPCH = 0x20,

    }

    /// <summary>
    /// The options used when reparsing a translation unit.
    /// </summary>
    [Flags]
    internal enum ReparseFlags : uint
    {
        /// <summary>No special reparse options.</summary>
        Reparse_None = 0x0,
    }


    /// <summary>
    /// This enumeration sets the manner in which libclang's code completion routine will
    /// provide hints.
    /// </summary>
    [Flags]
    internal enum CodeCompleteFlags : uint
    {
        /// <summary>Include macros.</summary>
        CodeComplete_IncludeMacros = 0x01,

        /// <summary>Include code patterns.  "Code patterns" actually do nothing... as of llvm 3.8.</summary>
        CodeComplete_IncludeCodePatterns = 0x02
    }

    /// <summary>
    /// This enumeration provides the native values for the various completion chunk
    /// descriptions.
    /// </summary>
    internal enum CompletionChunkKind : uint
    {
        /// <summary>
        /// These values must equal libclang's chunk kinds, since each native kind is cast directly
        /// to this enum.
        /// </summary>
        CompletionChunk_Optional = 0,
        /// <summary>
        /// This chunk holds the text the user is expected to type; filtering by prefix matches
        /// against it.
        /// </summary>
        CompletionChunk_TypedText = 1,
        CompletionChunk_Text = 2,
        /// <summary>
        /// Placeholder chunks stand for arguments the user has to fill in, not text to insert
        /// literally.
        /// </summary>
        CompletionChunk_Placeholder = 3,
        /// <summary>
        /// Informative chunks are for display only and are not part of the inserted text.
        /// </summary>
        CompletionChunk_Informative = 4,
        /// <summary>
        /// This is the parameter at the cursor position when an overloaded call is being completed.
        /// </summary>
        CompletionChunk_CurrentParameter = 5,
        CompletionChunk_LeftParenthesis = 6,
        CompletionChunk_RightParenthesis = 7,
        CompletionChunk_LeftBracket = 8,
        CompletionChunk_RightBracket = 9,
        CompletionChunk_LeftBrace = 10,
        CompletionChunk_RightBrace = 11,
        CompletionChunk_LeftAngle = 12,
        CompletionChunk_RightAngle = 13,
        CompletionChunk_Comma = 14,
        /// <summary>
        /// The result type is shown to the user and is not inserted.
        /// </summary>
        CompletionChunk_ResultType = 15,
        CompletionChunk_Colon = 16,
        CompletionChunk_SemiColon = 17,
        CompletionChunk_Equal = 18,
        /// <summary>
        /// A horizontal space inside the completion text.
        /// </summary>
        CompletionChunk_HorizontalSpace = 19,
        /// <summary>
        /// A line break inside the completion text.
        /// </summary>
        CompletionChunk_VerticalSpace = 20,
    }

    /// <summary>
    /// This struct describes the translation unit results of code completion in the native Clang
    /// library.  These values are copied into managed copies of Clang's classes so you needn't access
    /// this class unless for debugging purposes.
    /// </summary>
    internal struct CodeCompleteResults
    {
        /// <summary>
        /// Points to NumberOfResults CompletionResult entries placed one after another. The array
        /// is owned by the native results and freed along with them.
        /// </summary>
        public IntPtr ResultsArray;
        /// <summary>
        /// The number of entries at ResultsArray; zero means an empty enumeration.
        /// </summary>
        public UInt32 NumberOfResults;
    }

    /// <summary>
    /// This struct describes how a single code completion routine turned out.
    /// </summary>
    internal struct CompletionResult
    {
        /// <summary>
        /// The kind of cursor this completion would insert, for example a function or variable
        /// declaration.
        /// </summary>
        public CursorKind CursorKind;
        /// <summary>
        /// An opaque native completion string. It is valid only until the owning results are
        /// disposed.
        /// </summary>
        public IntPtr CompletionString;
    }

    /// <summary>
    /// These descriptors describe the severity of code completion that Clang can return.
    /// </summary>
    internal enum DiagnosticSeverity : uint
    {
        /// <summary>A diagnostic that has been suppressed, e.g., by a command-line
        /// option.</summary>
        Diagnostic_Ignored = 0,

        /// <summary>This diagnostic is a note that should be attached to the
        /// previous (non-note) diagnostic.</summary>
        Diagnostic_Note = 1,

        /// <summary>This diagnostic indicates suspicious code that may not be
        /// wrong.</summary>
        Diagnostic_Warning = 2,

        /// <summary>This diagnostic indicates that the code is ill-formed.</summary>
        Diagnostic_Error = 3,

        /// <summary>This diagnostic indicates that the code is ill-formed such that
        /// future parser rec unlikely to produce useful results.</summary>
        Diagnostic_Fatal = 4
    }

    /// <summary>
    /// This structure gets around the not-so-simple issue of marshalling structures that
    /// the .Net marshalling doesn't handle natively. Since we know in this instance that the
    /// structure is going to be three ULONG_64's we can handle the array marshalling in our
    /// managed wrapper struct.
    /// </summary>
    public struct FileUniqueId
    {
        /// <summary>
        /// Arrays can only be put through a native interface field if there's a C#
        /// custom marshaller for them. C#0 doesn't presently have this and .Net 4.0
        /// might not either, so we handle things with ByValArray.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public UInt64[] Data;
    }
    /// <summary>
    /// This enumeration describes the reason that a translation unit failed to load in Clang.
    /// The "Error_None" description is the standard for success.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName", Justification = "We mimic the libClang naming conventions")]
    public enum LoadDiagnosticError : uint
    {
        /// <summary>Indicates no error has occurred.
        /// This is the typical value for successful parsing.</summary>
        Error_None = 0,
        /// <summary>Indicates an unknown error was encountered.  This is
        /// usually only used when no clearer reason could be determined,
        /// or the decoder is out of sync with LibClang's reasons.</summary>
        Error_Unknown = 1,
        /// <summary>Indicates that the file which was passed to libclang
        /// could not be loaded, probably because it or one of its includes
        /// was not accessibile on this machine.</summary>
        Error_CannotLoad = 2,
        /// <summary>Indicates  that invalid translation unit was passed
        /// into libclang.</summary>
        Error_InvalidFile = 3
    }

    /// <summary>
    /// This structure matches the layout of a CxToken in libclang.dll.  It can be used to convert via marshalling
    /// between managed and unmanaged token structures.
    /// </summary>
    internal struct NativeToken
    {
        /// <summary>
        /// arrays can only go through the native manually unless we unleash the
        /// gigantor of C# marshalling code generator
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt32[] IntData;

        /// <summary>
        /// This pointer comes after the four integers. The total marshalled size, 24 bytes on
        /// 64-bit, sets the step the enumerator uses between tokens.
        /// </summary>
        public IntPtr PointerData;
    }

    /// <summary>
    /// This is a struct that holds all of the information about all of the unsaved files used in compiling our files.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification ="Just holding data.")]
    internal struct UnsavedFile
    {
        /// <summary>
        /// This is the full name of the file this struct refers to on the disk.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string Filename;
        /// <summary>
        /// This attribute applies to Contents, not Filename. Both strings are marshalled as ANSI,
        /// so Length should count the bytes produced by that conversion.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        /// <summary>
        /// This is the full, raw contents of the file, as a usable string.
        /// </summary>
        public string Contents;
        /// <summary>
        /// This is the number of characters in the file.
        /// </summary>
        public UInt32 Length;
        /// <summary>
        /// Always zero: libclang's Length is an unsigned long, 64-bit on Linux, whose upper half would otherwise be
        /// the struct's unset padding (on Windows it stays padding).
        /// </summary>
        private UInt32 _lengthHigh;
    }

}
