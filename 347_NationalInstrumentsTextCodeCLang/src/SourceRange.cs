using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This matches the structure CxSourceRange from Clang's library.  It stays opaque to us, so we should
    /// not access its data members.
    /// </summary>
    internal struct SourceRange
    {
// disable warnings that these variables are unused
// but it is critical that this structure layout match that of the native CxSourceRange
#pragma warning disable 169 // "field never used"
#pragma warning disable 649 // "field never assigned"
        private IntPtr _pointerData1;
        /// <summary>
        /// The field order and types must stay as they are to match the native range layout.
        /// </summary>
        private IntPtr _pointerData2;
        private UInt32 _beginIntData;
        private UInt32 _endIntData;
#pragma warning restore 169
#pragma warning restore 649

        /// <summary>
        /// Get the range description artifact for this location.
        /// This maps to Clang's clang_getExpansionLocation method.
        /// </summary>
		public LocationRange GetTextLocationRange()
		{
            // Both ends are resolved to expansion locations, so a range that touches a macro maps
            // to where the macro was used.
            SourceLocation beginLocation = NativeMethods.clang_getRangeStart(this);
            IntPtr file;
            UInt32 line, column;
            SourceLocation endLocation = NativeMethods.clang_getRangeEnd(this);
            UInt32 charTmp;
            NativeMethods.clang_getExpansionLocation(beginLocation, out file, out line, out column, out charTmp);
            // The file name is taken only from the start; the end is expected to be in the same
            // file.
            string filename = LibClangUtilities.GetClangString(NativeMethods.clang_getFileName, file);
            IntPtr beginFile = file;
            // Keep the start values here, because the second call below overwrites line, column,
            // charTmp and file.
            int beginChar = ((int)charTmp);
            int beginLine = (int)line;
            int beginColumn = (int)column;
            NativeMethods.clang_getExpansionLocation(endLocation, out file, out line, out column, out charTmp);

            // This checks the assumption above; the returned range still uses the start file's
            // name.
            Core.Log.Assert(3848346426u, file == beginFile, "Why are start and end reporting different files?");

            return new LocationRange(
                filename,
                new Core.TextOffsetRange(beginChar, (int)charTmp, false),
                new Core.PositionRange(beginLine, beginColumn, (int)line, (int)column, false));
        }
    }
}
