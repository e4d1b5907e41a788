using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// An error, warning or note that libclang reports for a translation unit. The diagnostic belongs
    /// to its translation unit or diagnostic set, which frees it, so this handle does not own it and
    /// must not be read after its owner is disposed.
    /// </summary>
    public sealed class Diagnostic : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Used by the marshaller for diagnostics returned from libclang.
        /// </summary>
        public Diagnostic()
            : base(false)
        {
        }

        /// <summary>
        /// Gets the severity: errors and fatal errors are errors, notes and ignored diagnostics are messages.
        /// </summary>
        public ClangErrorLevel Level
        {
            get
            {
                switch (NativeMethods.clang_getDiagnosticSeverity(this))
                {
                    case DiagnosticSeverity.Diagnostic_Error:
                    case DiagnosticSeverity.Diagnostic_Fatal:
                        return ClangErrorLevel.Error;
                    case DiagnosticSeverity.Diagnostic_Warning:
                        return ClangErrorLevel.Warning;
                    default:
                        return ClangErrorLevel.Message;
                }
            }
        }

        /// <summary>
        /// Gets the text of the diagnostic, without its location.
        /// </summary>
        public string Message => LibClangUtilities.GetClangString(NativeMethods.clang_getDiagnosticSpelling, this);

        /// <summary>
        /// Gets the name of the diagnostic's category, such as "Semantic Issue" or "Lexical or Preprocessor Issue".
        /// </summary>
        public string CategoryText => LibClangUtilities.GetClangString(NativeMethods.clang_getDiagnosticCategoryName, NativeMethods.clang_getDiagnosticCategory(this));

        /// <summary>
        /// Gets where the diagnostic is reported.
        /// </summary>
        public LocationRange TextLocation => NativeMethods.clang_getDiagnosticLocation(this).GetTextLocationRange();

        /// <summary>
        /// Gets the name of the file the diagnostic is reported in.
        /// </summary>
        public string FileName => TextLocation.FilePath;

        /// <summary>
        /// Gets the source ranges the diagnostic highlights.
        /// </summary>
        public IEnumerable<LocationRange> TextRanges
        {
            get
            {
                var numberOfRanges = NativeMethods.clang_getDiagnosticNumRanges(this);
                for (var rangeNumber = 0u; rangeNumber < numberOfRanges; ++rangeNumber)
                {
                    yield return NativeMethods.clang_getDiagnosticRange(this, rangeNumber).GetTextLocationRange();
                }
            }
        }

        /// <summary>
        /// Gets the diagnostics attached to this one, such as the notes that tell where something was declared.
        /// </summary>
        public IEnumerable<Diagnostic> ChildDiagnostics
        {
            get
            {
                var children = NativeMethods.clang_getChildDiagnostics(this);
                var numberOfChildren = NativeMethods.clang_getNumDiagnosticsInSet(children);
                for (var childNumber = 0u; childNumber < numberOfChildren; ++childNumber)
                {
                    yield return NativeMethods.clang_getDiagnosticInSet(children, childNumber);
                }
            }
        }

        /// <inheritdoc/>
        protected override bool ReleaseHandle()
        {
            return true;
        }
    }

    /// <summary>
    /// A set of diagnostics, such as one loaded from a serialized diagnostics file; releasing it frees
    /// the diagnostics it holds.
    /// </summary>
    public class DiagnosticSet : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Owns the handle, so the native set is disposed when this handle is released.
        /// </summary>
        public DiagnosticSet()
            : base(true)
        {
        }

        /// <summary>
        /// Lets a subclass wrap a set without owning it.
        /// </summary>
        protected DiagnosticSet(bool ownsHandle)
            : base(ownsHandle)
        {
        }

        /// <inheritdoc/>
        protected override bool ReleaseHandle()
        {
            NativeMethods.clang_disposeDiagnosticSet(handle);
            return true;
        }
    }

    /// <summary>
    /// The child diagnostics of a diagnostic; the parent diagnostic owns them, so releasing this never
    /// disposes the set.
    /// </summary>
    public sealed class ChildDiagnosticSet : DiagnosticSet
    {
        /// <summary>
        /// Used by the marshaller; the set is not owned.
        /// </summary>
        public ChildDiagnosticSet()
            : base(false)
        {
        }
    }
}
